using UnityEngine;

/// <summary>
/// One tile on a slot-machine reel. DrumController fills it from its SLOTS row (ID).
/// </summary>
public class RewardItem : MonoBehaviour
{
	/// <summary>
	/// Row of the SLOTS sheet this tile shows.
	/// </summary>
	public int ID;
	public TextMesh Amount;
	/// <summary>
	/// Line between two tiles; the reel re-parents it to itself.
	/// </summary>
	public GameObject Separator;
	/// <summary>
	/// Infinity sign shown instead of Amount when the quantity is -1.
	/// </summary>
	public GameObject Infini;
	public SpriteRenderer texture;
}
