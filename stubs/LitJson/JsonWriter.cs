// Stand-in for LitJson's JsonWriter: only the type is named (by the LitJson declarations in
// src/Scripts/Global/MyJson.cs); the writing is done by Newtonsoft.Json in JsonMapper.
namespace LitJson
{
	/// <summary>
	/// Empty here, unlike LitJson's JsonWriter, which has writing methods.
	/// </summary>
	public class JsonWriter
	{
	}
}
