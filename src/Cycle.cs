/*
 * Serializable settings holding a name, an animation curve, two integer fields and paired minimum
 * and maximum values.
 */
using UnityEngine;

[System.Serializable]
public class Cycle
{
    public string name;
    public AnimationCurve CycleCurve;
    
    public int CurveInCyclePos;
    public int CurveInCycleRot;

    public float MinRangeSec;
    public float MaxRangeSec;
    public float MinForcePos;
    public float MaxForcePos;
    public float MinForceRot;
    public float MaxForceRot;
}
