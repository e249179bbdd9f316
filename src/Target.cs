/// <summary>
/// Whom a zombie attacks.
/// </summary>
public enum Target
{
	/// <summary>
	/// The player
	/// </summary>
	PLAYER,
	/// <summary>
	/// The mercenary
	/// </summary>
	MERCENARY
}
