/*
 * Shrinks a sprite along one axis to show a fill fraction while its pinned edge stays put. Init
 * runs once and records the starting scale, the position and the sprite's width or height; for
 * Right and Top the size is negated, so the position shift goes the other way. FillPercent calls
 * Init first and takes a 0–1 fraction, which it stores clamped as 0–100 in Scale.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class UiFill : MonoBehaviour {

	public Side PinSide;
	public float Scale = 100f;

	Vector3 baseScale, newScale;
	Vector3 basePos, newPos;
	float width, height;
	bool initialized;
	// Use this for initialization
	void Awake () {
		Init ();
	}
	
	public void Init(){
		if (!initialized) {
			initialized = true;
			baseScale = transform.localScale;
			basePos = transform.localPosition;
			if (PinSide == Side.Left) {
				width = GetComponent<SpriteRenderer> ().bounds.size.x;
			}
			else if(PinSide == Side.Right)
			{				
				width = GetComponent<SpriteRenderer> ().bounds.size.x * -1;				
			}
			else if(PinSide == Side.Bottom){
				height = GetComponent<SpriteRenderer>().bounds.size.y;
			}
			else if(PinSide == Side.Top){
				height = GetComponent<SpriteRenderer>().bounds.size.y * -1;
			}
		}

	}
	public void FillPercent(float f){
		Init ();
		if (basePos != Vector3.zero && baseScale != Vector3.zero) {
			f *=100;
			Scale = Mathf.Clamp (f, 0, 100);
			newScale = baseScale;
			newPos = basePos;
			// Only Left and Right set width, so Top and Bottom pins fall through to the height
			// branch.
			if(width != 0){
				// Example: width 2, base x 0, f 0.25 gives Scale 25 and x = 0 - 1 + 0.25 = -0.75
				// at a quarter scale, so the left edge stays at -1.
				newPos.x = basePos.x - width / 2 + ((width * Scale / 100) / 2);
				newScale.x = baseScale.x * Scale / 100;
			}
			else if(height != 0){
				newPos.y = basePos.y - height/2 + ((height * Scale / 100)/2);
				newScale.y =  baseScale.y * Scale /100;
			}
			transform.localPosition = newPos;
			transform.localScale = newScale;
		}
	}



	public enum Side{
		Left,
		Right,
		Top,
		Bottom
	}

}
