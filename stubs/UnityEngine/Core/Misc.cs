// Stands in for UnityEngine.ScriptableObject, JsonUtility, AndroidJavaObject and AndroidJavaClass.
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>A data asset that is not part of a GameObject.</summary>
	public class ScriptableObject : Object
	{
	}

	/// <summary>JSON of an object's public fields.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
	}

	/// <summary>A Java object: there is no Java here, so calls do nothing and return default values.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => default;
	}

	/// <summary>A Java class (see AndroidJavaObject).</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
