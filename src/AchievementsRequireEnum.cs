/// <summary>
/// Enum of the parts of achievements.
/// </summary>
public enum AchievementsRequireEnum
{
    /// <summary>
    /// Full Upgrade Weapon [Gun21]
    /// </summary>
    FullUpgrade,
    /// <summary>
    /// Kill number [200] of something [Entity | Weapon] [Pistol]
    /// </summary>
    Kill,
    /// <summary>
    /// Unlock a weapon [Assault Rifle]
    /// </summary>
    Unlock,
    /// <summary>
    /// Use number of boosts [150]
    /// </summary>
    Use,
}
