// Stand-in for SimpleJSON (the JSON parser for Unity that the game's Json class wraps): only
// JSONNode.Parse, the indexer by key, Value and AsInt, handed on to System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		JsonElement e;

		JSONNode(JsonElement e)
		{
			this.e = e;
		}

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(doc.RootElement.Clone());
			}
		}

		// a missing key gives an empty node (Value "", AsInt 0), as in SimpleJSON
		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement v;
				if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(aKey, out v))
				{
					return new JSONNode(v);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public string Value
		{
			get
			{
				if (e.ValueKind == JsonValueKind.Undefined) return string.Empty;
				return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
			}
		}

		public int AsInt
		{
			get
			{
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
			}
		}
	}
}
