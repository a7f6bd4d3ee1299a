// Stand-in for MiniJSON: outside code; hands on to System.Text.Json, with objects as Dictionary<string, object> and whole numbers as long.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj) { return JsonSerializer.Serialize(obj); }

		public static object Deserialize(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
		}

		static object Read(JsonElement e)
		{
			long l;
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Read).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
