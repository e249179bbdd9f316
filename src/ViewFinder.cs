/*
 * Start records each target's world position. Shot then multiplies those saved positions by aim,
 * so 1 restores them and 2 doubles their offset from the world origin.
 */
using UnityEngine;

public class ViewFinder : MonoBehaviour {

	public GameObject[] ObjectToScale;
	Vector3[] PosObjectToScale;
	// Use this for initialization
	void Start () {
		PosObjectToScale = new Vector3[ObjectToScale.Length];
		for(int i=0;i<ObjectToScale.Length;i++){
			PosObjectToScale[i] = ObjectToScale[i].transform.position;
		}
	}
	
	public void Shot(float aim){
		if (PosObjectToScale != null) {
			for(int i=0;i<ObjectToScale.Length;i++){
				ObjectToScale[i].transform.position =  PosObjectToScale[i] * aim;
			}
		}
	}
}
