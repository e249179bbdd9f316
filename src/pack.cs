/*
 * Serializable pair of a GameObject and an int ID, editable in the Unity inspector.
 */
using UnityEngine;
[System.Serializable]
public class pack
{
	public GameObject go;
	public int ID;
}
