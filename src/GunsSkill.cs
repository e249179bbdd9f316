/// <summary>
/// Special abilities of the guns [Bullets Entity]
/// </summary>
public enum GunsSkill
{
    /// <summary>
    /// Normal
    /// </summary>
    NORMAL,
    /// <summary>
    /// Shotgun
    /// </summary>
    SHOTGUN,
    /// <summary>
    /// Mass destruction
    /// </summary>
    MASSDESTRUCTION,
    /// <summary>
    /// Autoaim
    /// </summary>
    AUTOAIM
}
