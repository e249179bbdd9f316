/*
 * Pairs a box prefab with its drop probability for inspector editing.
 */
using UnityEngine;
[System.Serializable]
public class BoxesToDrop {
	public GameObject Box;
	public float Probability;
}
