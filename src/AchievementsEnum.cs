/// <summary>
/// Enum of Achievements
/// </summary>
public enum AchievementsEnum
{
    /// <summary>
    /// Achievement of Kills
    /// </summary>
    KILLS,
    /// <summary>
    /// Achievement of Weapons
    /// </summary>
    WEAPONS,
    /// <summary>
    /// Achievement of Boosts
    /// </summary>
    BOOSTS,
}
