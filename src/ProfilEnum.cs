/// <summary>
/// Tabs of the profile pane.
/// </summary>
public enum ProfilEnum
{
	/// <summary>
	/// Profile stats tab
	/// </summary>
	PROFIL,
	/// <summary>
	/// Achievements tab
	/// </summary>
	ACHIEVEMENTS
}
