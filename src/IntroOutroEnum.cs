/// <summary>
/// State of the mission's intro/outro cut-scene.
/// </summary>
public enum IntroOutroEnum
{
	/// <summary>
	/// No cut-scene playing
	/// </summary>
	NOPE
}
