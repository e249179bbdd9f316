/*
 * Turns the object it sits on from touch drags and, each frame, adds the size of its rotation
 * change to the player controller's Aim value. Input counts only after a one-second start delay
 * and a first touch. The drag direction comes from a TouchScreenVal covering all but the rightmost
 * 200 pixels. It is scaled by a smoothed delta time and the global sensitivity, added to the
 * angles kept from the last frame, clamped, and applied as yaw then pitch on top of the rotation
 * held at Start. It also advances a tutorial page once enough turning is seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseLooking : MonoBehaviour {

    public GameController gameController;
    public Vector3 rot;
    public float sensitivityX = 5F;
    public float sensitivityY = 5F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationX = 0F;
    float rotationY = 0F;

    float rotationXtemp = 0F;
    float rotationYtemp = 0F;

    Quaternion originalRotation;
    public float delayMouse = 1f;

    public GameObject cotrollerbg;
    public GameObject cotrollertop;

    float stunY;
    Vector2 controllerPositionTemp;
    Vector2 controllerPositionNext;

    public bool screenTouched;

    public bool startCheck;
    bool moving;

    Vector2 movingCenterPosition;
    bool CanGoNextTutorial = true;

    Vector3 rotnormalized;

    public GrenadeButton GrenadeGO;
    public MedkitButton MedkitGO;
    public Camera cameragui;
    Vector2 temppos;
    float posforgrenadex;
    float posforgrenadey;
    float posformedkitx;
    float posformedkity;
    TouchScreenVal touchScreenVal;

    void Awake()
    {
        startCheck = false;
        screenTouched = false;

    }
    // Use this for initialization
    void Start()
    {
        touchScreenVal = new TouchScreenVal(new Rect(0,0,Screen.width - 200, Screen.height), Camera.main);
        rot = transform.eulerAngles;
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
        originalRotation = transform.localRotation;
        rotationX = 0f;

        // StartCheck is invoked by name one second after Start, and screenTouched can latch only
        // after that, so touches in the first second are ignored.
        Invoke("StartCheck", 1f);
    }

    void Update()
    {
		if (GameController.isPause)
		{
			return;
		}

        //大于180变为负数  40-360
        rotnormalized = transform.eulerAngles;
        if (rotnormalized.x > 180)
            rotnormalized.x -= 360;
        // Each axis adds a tenth of its change in degrees to Aim, so pitching 5 degrees in one
        // frame adds 0.5. Pitch is compared in the signed form made just above, so crossing 0
        // counts as a small step.
        gameController.playercontroller.Aim += Mathf.Abs((rot.x - rotnormalized.x) / 10);
        // Yaw turns freely, so its change is taken the short way round: 359 to 1 is 2 degrees.
        gameController.playercontroller.Aim += Mathf.Abs(((rot.y - rotnormalized.y + 540) % 360 - 180) / 10);
        gameController.playercontroller.Aim += Mathf.Abs((rot.z - rotnormalized.z) / 10);

        rot = rotnormalized;
        if (Input.anyKey && startCheck)
        {
            // Once set, screenTouched stays true; nothing in this class resets it.
            screenTouched = true;
        }

        if (screenTouched)
        {
            // stunY eases toward zero by a twentieth of its value per frame, so 20 becomes 19,
            // then 18.05.
            stunY += (0 - stunY) / 20;
            // Each pass overwrites the offsets, so the button checks below use the last touch in
            // the list. With no touches, the values kept from an earlier frame are used.
            for(var i = 0 ; i < Input.touchCount ; ++i) {
                temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
                posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
                posforgrenadey = Input.GetTouch(i).position.y - temppos.y;
                temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
                posformedkitx = Input.GetTouch(i).position.x - temppos.x;
                posformedkity = Input.GetTouch(i).position.y - temppos.y;
            }
            // A touch strictly within 70 pixels of the grenade button on both axes, a 140-pixel
            // square, returns before rotating, so pressing the button doesn't turn the view.
            if (posforgrenadex < 70 && posforgrenadex > -70 && posforgrenadey < 70 && posforgrenadey > -70)
            {
                return;
            }
            if (posformedkitx < 70 && posformedkitx > -70 && posformedkity < 70 && posformedkity > -70)
            {
                return;
            }
            // With time stopped, the angles are not recomputed, but the stored ones are still
            // reapplied below.
            if (Time.timeScale > 0)
            {
                // sense is this frame's delta on top of the previous angles. For example, a drag
                // of (10, 0) with a smoothed delta of 0.016 and sensitivity 1 adds 10 × 0.016 × 1
                // × 5 = 0.8 degrees of yaw.
                Vector2 sense = touchScreenVal.OnDragDirection() * MIVEFEN.TimeSmoother.instance.SmoothDeltaTime() * Global.Sensitivity * 5f;
                rotationX = sense.x + rotationXtemp;
                rotationY = sense.y + rotationYtemp;
            }

            // A full turn either way resets yaw and its stored copy to 0, so the next frame builds
            // from zero.
            if (rotationX >= 360 || rotationX <= -360)
            {
                rotationX = 0;
                rotationXtemp = 0;
            }
            // On tutorial page 14, more than 2 degrees of combined turning moves to page 15 two
            // seconds later. The flag keeps this from being scheduled again.
            if(CanGoNextTutorial && MenuController.IsTutorial && MenuController.TutorialPage == 14 && (Mathf.Abs(rotationX) + Mathf.Abs(rotationY)) > 2)
            {
                Invoke("NextTutorial", 2f);
                CanGoNextTutorial = false;
            }

            // Clamp variables
            rotationX = ClampAngle(rotationX, minimumX, maximumX);
            rotationY = ClampAngle(rotationY, minimumY, maximumY);

            // Use Quaternion.AngleAxis to rotate in local space.
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);
            // Multiply pre-existing local rotation by our new local rotation on x and y axes
            transform.localRotation = originalRotation * xQuaternion * yQuaternion;

            // These stored angles are the base the next frame's drag is added to.
            rotationXtemp = rotationX;
            rotationYtemp = rotationY;
        }
    }

    public void NextTutorial()
    {
        MenuController.TutorialPage = 15;
    }

    public void StartCheck()
    {
        startCheck = true;
    }

    public void Stun(float val)
    {
        stunY = val;
    }

    public void Grenade()
    {
    }

    /// <summary>
    /// Wraps an angle by at most one turn and then clamps it. With the defaults, yaw 400 becomes 40
    /// and pitch 75 becomes 60.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
        {
            angle += 360F;
        }
        if (angle > 360F)
        {
            angle -= 360F;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
