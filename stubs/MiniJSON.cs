// Stand-in for MiniJSON, not the library: Json.Deserialize hands on to System.Text.Json and gives objects
// as Dictionary<string,object>, arrays as List<object>, whole numbers as long, other numbers as double,
// and null for text that is not JSON.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON {

	public static class Json {

		public static object Deserialize(string json) {
			try {
				using(JsonDocument d = JsonDocument.Parse(json))
					return Value(d.RootElement);
			} catch(JsonException) {
				return null;
			}
		}

		static object Value(JsonElement e) {
			switch(e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> o = new Dictionary<string, object>();
				foreach(JsonProperty p in e.EnumerateObject())
					o[p.Name] = Value(p.Value);
				return o;
			case JsonValueKind.Array:
				List<object> a = new List<object>();
				foreach(JsonElement i in e.EnumerateArray())
					a.Add(Value(i));
				return a;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
