/// <summary>
/// Kinds of reward a supply crate or a slot-machine tile gives.
/// </summary>
public enum ItemEnum
{
	/// <summary>
	/// Silver coins
	/// </summary>
	CASH,
	/// <summary>
	/// Gold coins
	/// </summary>
	GOLD,
	/// <summary>
	/// Grenades
	/// </summary>
	GRANADE,
	/// <summary>
	/// Medkits
	/// </summary>
	MEDKIT,
	/// <summary>
	/// Boost: infinite bullets
	/// </summary>
	INFINITE_BULLETS,
	/// <summary>
	/// Boost: no reload
	/// </summary>
	NO_RELOAD,
	/// <summary>
	/// Boost: armor piercing bullets
	/// </summary>
	ARMOR_PIERCING_BULLET,
	/// <summary>
	/// Boost: 50% power up
	/// </summary>
	POWER_UP,
	/// <summary>
	/// Boost: 30% fire rate up
	/// </summary>
	FIRE_RATE_UP,
	/// <summary>
	/// Boost: double cash
	/// </summary>
	DOUBLE_CASH,
	/// <summary>
	/// Boost: double experience
	/// </summary>
	DOUBLE_EXPERIENCE,
	/// <summary>
	/// Boost: double fatal
	/// </summary>
	DOUBLE_FATAL
}
