/*
 * Shifts this object's local x once to fit the device's UI range, then removes the component.
 * Relative mode pushes the object toward its side by the gap between Device.UIRange and the design
 * limit, times the main camera's orthographic size (or 1 without a main camera). Proportional mode
 * rescales x by UIRange over the design limit.
 */
using UnityEngine;

public class UIFloatingElement : MonoBehaviour {

	public UIFloatSide side; 
	public UIFloatType type;
	private float designLimit = 1.3333334f;

	private void Awake ()
	{
		AdjustPosition ();
	}

	public enum UIFloatSide
	{
		Left,
		Right
	}

	public enum UIFloatType
	{
		Relative,
		Proportional
	}

	public void AdjustPosition(){
		Vector3 position = transform.localPosition;
		if (type == UIFloatType.Relative) {
			
			float x = (side == UIFloatSide.Left) ? -1 : 1;

			float devicerange = Device.UIRange * x;
				
				if(Camera.main!=null){

					// Example: Right side, UIRange 1.5, size 5 moves x by (-1.3333 + 1.5) * 5 ≈
					// +0.83; Left side moves it by the same amount the other way.
					position.x = transform.localPosition.x + (-designLimit * x + devicerange)*Camera.main.orthographicSize;	

				}
				else
				{
					position.x = transform.localPosition.x + (-designLimit * x + devicerange)*1;	
				}
		} else {
			position.x = transform.localPosition.x / designLimit * Device.UIRange;
		}
		transform.localPosition = position;
		Destroy (this);
	}


	public static Vector3 AdjustPosition(Vector3 position, UIFloatSide side, UIFloatType type = UIFloatType.Relative){
		float designLimit = 1.3333334f;
		Vector3 local = position;
		if (type == UIFloatType.Relative) {
			float x = (side == UIFloatSide.Left) ? -1 : 1;
			float devicerange = Device.UIRange * x;
			local.x = position.x + (-designLimit * x + devicerange)*Camera.main.orthographicSize;	
		} else {
			local.x = position.x / designLimit * Device.UIRange;
		}
		return local;
	}

}
