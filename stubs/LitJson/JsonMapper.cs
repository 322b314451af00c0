// Stand-in for LitJson's JsonMapper: ToJson(object) and ToObject<T>(string), handed on to
// Newtonsoft.Json.
using Newtonsoft.Json;

namespace LitJson
{
	public class JsonMapper
	{
		// public fields (and properties), floats, DateTime, enums (as numbers), arrays with nulls;
		// lists and objects that constructors pre-fill are replaced, not appended to
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
		};

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj, settings);
		}

		public static T ToObject<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, settings);
		}
	}
}
