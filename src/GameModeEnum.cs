using System;

/// <summary>
/// Enum of the modes of game
/// </summary>
public enum GameModeEnum
{
    /// <summary>
    /// Don't exist.
    /// </summary>
    Nope = 0,
    /// <summary>
    /// Kill the number of entity.
    /// </summary>
    KillMode = 1,
    /// <summary>
    /// Survive some minutes
    /// </summary>
    SurviveMode = 2,
    /// <summary>
    /// Kill the special mode.
    /// </summary>
    KillBoss = 3,
}
