using System.Collections.Generic;
using System.Text.Json;

namespace MIVEFEN.LitJson
{
	/// <summary>
	/// One parsed JSON value: an object read by key, or a scalar read back as JSON text.
	/// </summary>
	public class JsonData
	{
		private readonly JsonElement element;

		internal JsonData(JsonElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// The member under key. A missing key throws KeyNotFoundException, and a value that is not
		/// an object throws InvalidOperationException.
		/// </summary>
		public JsonData this[string key]
		{
			get
			{
				if (element.ValueKind != JsonValueKind.Object)
				{
					throw new System.InvalidOperationException("Instance of JsonData is not a dictionary");
				}
				JsonElement value;
				if (!element.TryGetProperty(key, out value))
				{
					throw new KeyNotFoundException("The given key '" + key + "' was not present in the JsonData.");
				}
				return new JsonData(value);
			}
		}

		/// <summary>
		/// The value written back as compact JSON: true gives "true", 5 gives "5", and a string keeps
		/// its quotes.
		/// </summary>
		public string ToJson()
		{
			return JsonSerializer.Serialize(element);
		}

		/// <summary>
		/// A string value without its quotes; anything else as its JSON.
		/// </summary>
		public override string ToString()
		{
			if (element.ValueKind == JsonValueKind.String)
			{
				return element.GetString();
			}
			return ToJson();
		}
	}
}
