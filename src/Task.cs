/*
 * Holds inspector references for a task entry: a name label, a fill bar and a button.
 */
using UnityEngine;

public class Task : MonoBehaviour {
    public TextMesh Name;
    public UiFill Fill;
    public GameObject Button;

}
