// Stand-in for Boomlagoon JSON, outside code that can't be had here: an object of named values and
// an array of objects; reading text hands on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONObject : Dictionary<string, object>
	{
		public JSONObject() { }
		public JSONObject(IDictionary<string, object> values) : base(values) { }

		public string GetString(string key) { return TryGetValue(key, out object v) ? v?.ToString() : null; }
		public double GetNumber(string key) { return TryGetValue(key, out object v) ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : 0; }

		public static JSONObject Parse(string text)
		{
			return (JSONObject)Read(JsonDocument.Parse(text).RootElement);
		}

		private static object Read(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				JSONObject obj = new JSONObject();
				foreach (JsonProperty p in e.EnumerateObject()) {
					obj[p.Name] = Read(p.Value);
				}
				return obj;
			case JsonValueKind.Array:
				JSONArray array = new JSONArray();
				array.AddRange(e.EnumerateArray().Select(Read).OfType<JSONObject>());
				return array;
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.String:
				return e.GetString();
			default:
				return null;
			}
		}
	}

	public class JSONArray : List<JSONObject>
	{
	}
}
