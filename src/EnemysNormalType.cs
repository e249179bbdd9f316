/// <summary>
/// Internal type of enemys in game
/// </summary>
public enum EnemysNormalType
{
    /// <summary>
    /// EnemyT1 to EnemyT9 take values 0 to 8 in order.
    /// </summary>
    EnemyT1,
    EnemyT2,
    EnemyT3,
    EnemyT4,
    EnemyT5,
    EnemyT6,
    EnemyT7,
    EnemyT8,
    EnemyT9,
}
