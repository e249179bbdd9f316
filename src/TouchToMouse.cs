using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        foreach (var touch in Input.touches)
        {
            // Each touch casts from its own position.
            var ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit;
            // Only touches in the Began phase send the message.
            if (Physics.Raycast(ray, out hit) && touch.phase == TouchPhase.Began)
            {
                // OK you can now use the hit data, you've either hit the object,
                // should be symantically identical to onMouseDown
                hit.transform.gameObject.SendMessage("OnMouseDown");
            }
        }
    }
}
