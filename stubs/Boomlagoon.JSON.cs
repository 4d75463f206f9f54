// Replacement for the Boomlagoon JSON library, which no registry here serves: the members that
// JsonUtil calls, handing the parsing on to System.Text.Json.
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONObject
	{
		JsonElement element;

		public static JSONObject Parse(string jsonString) => new JSONObject { element = JsonDocument.Parse(jsonString).RootElement };

		public JSONArray GetArray(string key) => new JSONArray { element = element.GetProperty(key) };
	}

	public class JSONArray
	{
		internal JsonElement element;

		public int Length => element.GetArrayLength();

		public JSONValue this[int index] => new JSONValue { Str = element[index].GetString() };
	}

	public class JSONValue
	{
		public string Str;
	}
}
