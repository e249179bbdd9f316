/// <summary>
/// Skill a mercenary brings to the mission.
/// </summary>
public enum MercenaryEnumSkill
{
	/// <summary>
	/// More damage for the player's shots
	/// </summary>
	DAMAGE_BONUS,
	/// <summary>
	/// More cash from kills
	/// </summary>
	EXTRA_CASH,
	/// <summary>
	/// The player's health regenerates
	/// </summary>
	HEALTH_REGENERATION,
	/// <summary>
	/// Less damage taken by the player
	/// </summary>
	REDUCE_DAMAGE
}
