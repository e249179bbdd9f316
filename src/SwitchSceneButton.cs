/*
 * Clickable component holding a SceneNumber; Clicked returns zero and does nothing else.
 */
using UnityEngine;

public class SwitchSceneButton : MonoBehaviour, IClickable {
    public int SceneNumber;

    public float Clicked() {
        return 0;
    }

}
