using System;

/// <summary>
/// Enum of colors of enemies
/// </summary>
public enum EnemyColorEnum
{
    /// <summary>
    /// Default color
    /// </summary>
    Normal = 0,
    /// <summary>
    /// Light resistent
    /// </summary>
    Green,
    /// <summary>
    /// Fire resistent
    /// </summary>
    Yellow,
    /// <summary>
    /// Electricity resistent
    /// </summary>
    Violet,
    /// <summary>
    /// Toxic resistent
    /// </summary>
    Red,
}
