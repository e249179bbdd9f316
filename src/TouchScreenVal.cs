/*
 * Turns touches into a smoothed drag vector for one tracked finger. OnDragDirection claims a
 * finger whose touch begins inside AreaTouch while no finger is tracked, as long as it is not the
 * zoom finger. It follows that finger through Moved and Stationary phases and frees the slot when
 * the touch ends or is canceled. OnTouchPress only reports whether any touch is down.
 */
using UnityEngine;

public class TouchScreenVal
{
    private Vector2 delta = Vector2.zero;
    public Rect AreaTouch;
    private Vector2 controllerPositionTemp;

    private Vector2 controllerPositionNext;
    /// <summary>
    /// -1 means no finger is tracked, and a new finger is claimed only while it is -1.
    /// </summary>
    public int rotationFingerId = -1;
    public int zoomFingerID = -1;
    private Camera GUICamera;
    private bool firstRotationEnded = false;
    private Vector3 lastPos = Vector3.zero;
    private float aimDamp = 0.3f;

    private bool isDragging = false;
    internal int frameDelay = 0;
    private int delayedFrames = 0;
    private float mod;
    private int Direction = 0;

    public TouchScreenVal(Rect position, Camera camera)
    {
        AreaTouch = position;
        GUICamera = camera;
        mod = 8/(Screen.width/DisplayMetricsAndroid.DPI);
        RaycastHit2D test = Physics2D.Raycast(GUICamera.ScreenToWorldPoint(Vector2.zero), Vector2.zero, 20, 545288192);
    }

   


    /// <summary>
    /// True whenever Input.touchCount is at least one.
    /// </summary>
    public bool OnTouchPress()
    {
        bool Pressed = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Pressed = true;
        }
        return Pressed;
    }

    public Vector2 OnDragDirection()
    {
        Vector2 dir = Vector2.zero;
        foreach (var TouchTemp in Input.touches)
        {
            var touch = new MyTouch(TouchTemp.phase, TouchTemp.position, TouchTemp.deltaPosition, TouchTemp.fingerId,
                TouchTemp.deltaTime);
            if (touch.phase == TouchPhase.Began)
            {
                if (AreaTouch.Contains(touch.touchPosition))
                {
                    RaycastHit2D hitinfo = Physics2D.Raycast(GUICamera.ScreenToWorldPoint(touch.touchPosition),
                        Vector2.zero, 20, 545288192);
                    if (rotationFingerId == -1 && zoomFingerID != touch.fingerID)
                    {
                        firstRotationEnded = false;
                        // Both points start at the new touch, so the first movement is measured
                        // from here rather than from an earlier finger's position.
                        controllerPositionNext = new Vector2(touch.touchPosition.x, touch.touchPosition.y);
                        controllerPositionTemp = controllerPositionNext;
                        delayedFrames = 0;
                        rotationFingerId = touch.fingerID;
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                if (touch.fingerID == rotationFingerId)
                {
                    rotationFingerId = -1;
                   
                }
            }
            else if (touch.phase == TouchPhase.Stationary)
            {
                if (touch.fingerID == rotationFingerId)
                {
                    controllerPositionNext = new Vector2(touch.touchPosition.x, touch.touchPosition.y);
                    // Temp moves halfway toward the finger and dir receives the remaining gap, so
                    // the output decays while the finger rests. For example, temp (100,100) and
                    // finger (140,100) give temp (120,100) and a gap of (20,0), then (10,0) on the
                    // next still frame.
                    controllerPositionTemp = Vector2.Lerp(controllerPositionTemp, controllerPositionNext, 0.5f);
                    dir += controllerPositionNext - controllerPositionTemp;
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
               
                    if (touch.fingerID == rotationFingerId)
                    {
                        controllerPositionNext = new Vector2(touch.touchPosition.x, touch.touchPosition.y);
                        controllerPositionTemp = Vector2.Lerp(controllerPositionTemp, controllerPositionNext, 0.5f);
                        dir += controllerPositionNext - controllerPositionTemp;
                    }
               
            }
        }
        
        // That gap of (20,0) comes out as about (0.0083,0); fingers other than the tracked one add
        // nothing.
        return dir*0.1f/240f;
    }

    public struct MyTouch
    {
        public TouchPhase phase;
        public Vector3 touchPosition;
        public Vector3 deltaMove;
        public int fingerID;
        public float deltaTime;

        public MyTouch(TouchPhase _phase, Vector3 _positon, Vector3 _move, int _finger, float _deltaTime)
        {
            phase = _phase;
            touchPosition = _positon;
            deltaMove = _move;
            fingerID = _finger;
            deltaTime = _deltaTime;
            // A zero deltaTime is stored as 1, so the field is never zero.
            if (_deltaTime == 0)
            {
                deltaTime = 1;
            }
        }
    }


    /// <summary>
    /// Pairs an IClickable with an int layer.
    /// </summary>
    public struct TouchData
    {
        public IClickable script;
        public int layer;

        public TouchData(IClickable s, int l)
        {
            script = s;
            layer = l;
        }
    }
}
