/*
 * Keeps the particle renderer's mesh facing the rendering camera. Awake swaps the renderer's mesh
 * for a private copy and saves the original vertices. Before each render, every saved vertex is
 * rotated by the camera's orientation and then by the inverse of the object's rotation, so the
 * object's own rotation cancels out.
 */
using UnityEngine;

[RequireComponent (typeof (ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour {
    private Mesh mesh;
    private Vector3[] vertices;
    private Vector3[] rvertices;

    void Awake () {
        // Vertex edits go to this instantiated copy, so the mesh asset itself stays unchanged.
        mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;
        vertices = new Vector3[mesh.vertices.Length];
        rvertices = new Vector3[vertices.Length];
        for (int i=0; i<vertices.Length; i++){
            vertices[i] = mesh.vertices[i];
        }
    }

    void OnWillRenderObject () {
        if (mesh==null || Camera.current==null) return;

        Quaternion current = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion local = Quaternion.Inverse(transform.rotation);
        for (int i=0; i<rvertices.Length; i++){
            // Each vertex is rebuilt from the saved originals rather than from last frame's
            // result, so rotations do not build up across frames.
            rvertices[i] = current * vertices[i];
            rvertices[i] = local * rvertices[i];
        }
        mesh.vertices = rvertices;
    }
}
