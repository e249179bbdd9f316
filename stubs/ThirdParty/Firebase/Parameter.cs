// Stands in for Firebase.Analytics.Parameter (Firebase SDK): a named event parameter.
namespace Firebase.Analytics
{
	/// <summary>A name and value for an analytics event; no event is sent here, so neither is kept.</summary>
	public class Parameter
	{
		public Parameter(string parameterName, long parameterValue)
		{
		}

		public Parameter(string parameterName, string parameterValue)
		{
		}
	}
}
