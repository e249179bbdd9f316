/*
 * Pairs a GameObject with a time so arrays of them can be edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class GameObjectWithTime {
	public GameObject gameObject;
	public float time;
}
