/*
 * Sets the assigned camera's aspect ratio to width / height once at start, 800/480 by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraAspect : MonoBehaviour {

    public Camera camera;
    public float width = 800;
    public float height = 480;
	// Use this for initialization
	void Start () {
        camera.aspect = width / height;	
	}
}
