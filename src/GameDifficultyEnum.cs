/// <summary>
/// Enum of difficulty levels
/// </summary>
public enum GameDifficultyEnum
{
    /// <summary>
    /// Only for selecting.
    /// </summary>
    Nope = 0,
    /// <summary>
    /// Easy
    /// </summary>
    Easy = 1,
    /// <summary>
    /// Normal
    /// </summary>
    Medium = 2,
    /// <summary>
    /// Hard
    /// </summary>
    Hard = 3,
}
