/*
 * While enabled, keeps every object in objects at a fixed depth, z −900 when
 * GameController.instance is null and −40 otherwise, leaving x and y alone. OnEnable records
 * positions first, and OnDisable puts each surviving object back at its recorded local position.
 */
using UnityEngine;




public class TutorialButtonController : MonoBehaviour
{


    public GameObject[] objects;
    private Vector3[] vectors;
    private Vector3[] vectorslocal;

    void Start()
    {

    }

    void OnEnable()
    {
        vectors = new Vector3[objects.Length];
        vectorslocal = new Vector3[objects.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            vectorslocal[i] = objects[i].transform.localPosition;
            vectors[i] = objects[i].transform.position;
            if (GameController.instance == null)
            {
                objects[i].transform.position = new Vector3(objects[i].transform.position.x, objects[i].transform.position.y, -900);
            }
            else
            {
                objects[i].transform.position = new Vector3(objects[i].transform.position.x, objects[i].transform.position.y, -40);
            }
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            // Destroyed objects compare equal to null in Unity and are skipped here.
            if (objects[i] != null)
            {
                objects[i].transform.localPosition = vectorslocal[i];
            }
        }
    }

    void Update()
    {
        // The depth is reapplied each frame, so other code moving these objects cannot change
        // their z while this is enabled. Entries must be non-null here and in OnEnable.
        for (int i = 0; i < objects.Length; i++)
        {
            if (GameController.instance == null)
            {
                objects[i].transform.position = new Vector3(objects[i].transform.position.x, objects[i].transform.position.y, -900);
            }
            else
            {
                objects[i].transform.position = new Vector3(objects[i].transform.position.x, objects[i].transform.position.y, -40);
            }


        }
    }
}
