/*
 * Flies an object along a chain of scene points and drops weighted random boxes on the way. Start
 * records the start position and rotation and turns the Points array into keyframed curves, with
 * one key per point at the running sum of TimeToPoint. StartPlane resets the flight clock and
 * schedules a DropBox call for each flagged point. Update then evaluates the curves each frame
 * while flying. DropBox picks one box type by weight, using the total summed in BoxesInit.
 */
using UnityEngine;
using System;

public class Plane : MonoBehaviour
{
    public AnimationCurve PlaneX;
    public AnimationCurve PlaneY;
    public AnimationCurve PlaneZ;
    public AnimationCurve PlaneXR;
    public AnimationCurve PlaneYR;
    public AnimationCurve PlaneZR;
    public PointsToPlane[] Points;
    public BoxesToDrop[] Boxes;
    [SerializeField]
    public float Speed = 10;

    float TotalBoxesProbability = 0;
    float TimeInAir = 0;
    bool Flying = false;

    Vector3 original;
    Quaternion originalQ;

    void Start()
    {
        BoxesInit();
        original = gameObject.transform.position;
        originalQ = gameObject.transform.localRotation;
        float TimeCount = 0;
        for (int key = 0; key < Points.Length; key++)
        {
            Keyframe NewKeyX;
            NewKeyX = new Keyframe();
            // Key times accumulate: TimeToPoint values of 2, 3 and 4 give keys at 2, 5 and 9
            // seconds.
            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            // The position curves hold start minus point, so Update's original minus the curve
            // value puts the object on each point at its key time.
            NewKeyX.value = gameObject.transform.position.x - Points[key].Point.transform.position.x;
            PlaneX.AddKey(NewKeyX);
            PlaneX.SmoothTangents(key, 0f);


            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            NewKeyX.value = gameObject.transform.position.y - Points[key].Point.transform.position.y;
            PlaneY.AddKey(NewKeyX);
            PlaneY.SmoothTangents(key, 0f);

            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            NewKeyX.value = gameObject.transform.position.z - Points[key].Point.transform.position.z;
            PlaneZ.AddKey(NewKeyX);
            PlaneZ.SmoothTangents(key, 0f);

            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            // The rotation curves hold the step from this point to the next one; the last point
            // has no next point and gets 0.
            if (key + 1 != Points.Length)
                NewKeyX.value = Points[key].Point.transform.position.x - Points[key + 1].Point.transform.position.x;
            else
                NewKeyX.value = 0;
            PlaneXR.AddKey(NewKeyX);
            PlaneXR.SmoothTangents(key, 0f);

            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            if (key + 1 != Points.Length)
                NewKeyX.value = Points[key].Point.transform.position.y - Points[key + 1].Point.transform.position.y;
            else
                NewKeyX.value = 0;
            PlaneYR.AddKey(NewKeyX);
            PlaneYR.SmoothTangents(key, 0f);

            NewKeyX.time = TimeCount + Points[key].TimeToPoint;
            if (key + 1 != Points.Length)
                NewKeyX.value = Points[key].Point.transform.position.z - Points[key + 1].Point.transform.position.z;
            else
                NewKeyX.value = 0;
            PlaneZR.AddKey(NewKeyX);
            PlaneZR.SmoothTangents(key, 0f);
            TimeCount += Points[key].TimeToPoint;
        }
    }

    public void StartPlane()
    {
        TimeInAir = 0;
        Flying = true;
        float TimeCount = 0;
        for (int key = 0; key < Points.Length; key++)
        {
            // Uses the same running times as the curve keys, so each box drops as the object
            // reaches its flagged point.
            if(Points[key].DropBox==true)
            Invoke("DropBox", TimeCount + Points[key].TimeToPoint);
            TimeCount += Points[key].TimeToPoint;
        }
    }

    void Update()
    {
        if (Flying == true)
        {
            TimeInAir += Time.deltaTime;
            gameObject.transform.position = new Vector3(original.x - PlaneX.Evaluate(TimeInAir), original.y - PlaneY.Evaluate(TimeInAir), original.z - PlaneZ.Evaluate(TimeInAir));
            // Only the Y step curve drives the rotation: it is scaled by 1/100 and added to the
            // raw x component of the start rotation.
            gameObject.transform.localRotation = new Quaternion(originalQ.x + PlaneYR.Evaluate(TimeInAir) / 100, originalQ.y, originalQ.z, originalQ.w);
        }
    }

    void BoxesInit()
    {
        for (int i = 0; i < Boxes.Length; i++)
        {
            TotalBoxesProbability += Boxes[i].Probability;
        }
    }

    void DropBox()
    {
        // Weighted pick: with weights 1 and 3 (total 4), a roll of 2.5 is not below 1, so it drops
        // to 1.5, which is below 3, and the second box spawns. With no boxes, or all weights at 0,
        // the roll is 0, no test passes and nothing spawns.
        float RandomBox = UnityEngine.Random.Range(0, (float)TotalBoxesProbability);
        for (int i = 0; i < Boxes.Length; i++)
        {
            if (RandomBox < Boxes[i].Probability)
            {
                Instantiate(Boxes[i].Box, gameObject.transform.position, Quaternion.identity);
                return;
            }
            else
            {
                RandomBox -= Boxes[i].Probability;
            }
        }
    }
}
