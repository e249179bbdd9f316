/*
 * When the wall's collider is clicked, casts a ray from the main camera through the mouse
 * position. On a hit, it gets a particle object from the demo, places it at the hit point and
 * turns it so its forward axis lies along the surface normal.
 */
using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour {
    public WFX_Demo demo;

    void OnMouseDown() {
        RaycastHit hit = new RaycastHit();
        if (GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999f)) {
            GameObject prefab = demo.spawnParticle();
            prefab.transform.position = hit.point;
            prefab.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
        }
    }
}
