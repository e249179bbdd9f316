/*
 * Serializable waypoint entry: target point, travel time, easing, drop flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PointsToPlane
{
	public GameObject Point;
	
	public float TimeToPoint;
	
	public iTween.EaseType EaseType;

    public bool DropBox;
}
