/// <summary>
/// Enum of the boosts in game, every boost have this internal value.
/// </summary>
public enum BoostEnum
{
    /// <summary>
    /// Only for the boosts' alert, no boost associated with this.
    /// </summary>
    NOPE = 0,
    /// <summary>
    /// this boost 1
    /// </summary>
    INFINITE_BULLETS = 1,
    /// <summary>
    /// this boost 2
    /// </summary>
    NO_RELOAD = 2,
    /// <summary>
    /// this boost 3
    /// </summary>
    ARMOR_PIERCING_BULLET = 3,
    /// <summary>
    /// this boost 4
    /// </summary>
    POWER_UP = 4,
    /// <summary>
    /// this boost 5
    /// </summary>
    FIRE_RATE_UP = 5,
    /// <summary>
    /// this boost 6
    /// </summary>
    DOUBLE_CASH = 6,
    /// <summary>
    /// this boost 7
    /// </summary>
    DOUBLE_EXPERIENCE = 7,
    /// <summary>
    /// this boost 8
    /// </summary>
    DOUBLE_FATAL = 8,
    /// <summary>
    /// this boost 9
    /// </summary>
    LOCK = 9,
}
