using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        // The ray is built once from Input.mousePosition and shared by every touch in the loop.
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        foreach (var touch in Input.touches)
        {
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
