/*
 * Inspector references for one boost entry's icon, amount label and infinity marker.
 */
using UnityEngine;

public class SpecialOfferBoostItem : MonoBehaviour {
	public SpriteRenderer Icon;
	public TextMesh Amount;
	public GameObject Infinity;
}
