/*
 * Serializable pair linking an audio clip to a scene, editable in the Unity Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundOnScene {
	public AudioClip Audio;
	public ScenesEnum scene;
}
