using System.Text.Json;

namespace MIVEFEN.LitJson
{
	/// <summary>
	/// Reads JSON text into JsonData. The parsing itself is System.Text.Json's.
	/// </summary>
	public static class JsonMapper
	{
		/// <summary>
		/// Parses json. Text that is not JSON throws System.Text.Json.JsonException.
		/// </summary>
		public static JsonData ToObject(string json)
		{
			return new JsonData(JsonSerializer.Deserialize<JsonElement>(json));
		}
	}
}
