using UnityEngine;

/// <summary>
/// Tap dispatcher. On release it raycasts up to 2000 units against layerMask and calls Clicked on
/// the hit IClickable.
/// </summary>
public class Clicker : MonoBehaviour
{

    RaycastHit hit;//Using Physics
    Ray ray;//Using Physics

    public Camera cam;//Camera
    public AudioSource ClickAudio;//Audio On Click
    public LayerMask layerMask;//What will we shoot on
    int layerMaskVal;
    public static float lockTime;//Locking other clicks
    public static bool touchLock; //Block clicker

    void Start()
    {
        layerMaskVal = layerMask.value;

        if (!cam)
        {
            cam = (Camera)transform.GetComponent(typeof(Camera));//Setuping camera
        }
    }

    void Update()
    {
        if (lockTime == 0 && !touchLock) // Clocks not lock
        {

            if (Input.GetMouseButtonUp(0))// On Click UP             
            {
                ray = cam.ScreenPointToRay(Input.mousePosition);//Camera -> Screenpoint -> Ray
                if (Physics.Raycast(ray, out hit, 2000, layerMaskVal)     //Using physics
                    && (hit.transform.GetComponent(typeof(IClickable)) is IClickable))
                    {
                    IClickable ic = (IClickable)hit.transform.GetComponent(typeof(IClickable));//Get Clickable interface
                    if (ic != null)
                    {
                        if (ClickAudio != null)
                        {
                            ClickAudio.Play();
                        }
                        // The value Clicked returns becomes a lock in seconds; no taps are handled
                        // until it runs out. 0 means no lock.
                        lockTime = ic.Clicked();//Setup lockTime value
                    }
                }
            }
        }
        else
        {
            // Drains the lock even while touchLock is set. Clamping at 0 lets the equality check
            // above unlock.
            lockTime -= Time.deltaTime;
            if (lockTime < 0)
            {
                lockTime = 0;
            }
        }
    }
}
