/*
 * Shakes this object around its starting pose with two independent loops, one on position and one
 * on Euler angles, both run every frame from Update. Each loop splits time into cycles of random
 * length between mincykltime and maxcykltime. It plays one sine half-wave per cycle and weights it
 * per axis with random factors drawn when the cycle starts. Every CykleDoDuzego-th cycle is
 * multiplied by the large-cycle multiplier.
 */
using UnityEngine;

public class HandShakev2 : MonoBehaviour {

	public float mincykltime = 0.3f;
	public float maxcykltime = 0.7f;	
	private int IloscCykli = 20;

	/// <summary>
	/// Zero means no large cycles.
	/// </summary>
	[Range(0, 10)]
	public int IloscCykliDuzychPos;
	/// <summary>
	/// Number of small cycles per large one, derived in Start from the fixed 20; zero disables
	/// large cycles.
	/// </summary>
	private int CykleDoDuzegoPos;
	[Range(0, 10)]
	public float WychylenieMinPos;
	[Range(0, 10)]
	public float WychylenieMaxPos;
	private float WychyleniePos;
	public float MnoznikPos;
	public float MnoznikDuzegoCykluPos;


	[Range(0, 10)]
	public int IloscCykliDuzychRot;
	private int CykleDoDuzegoRot;
	[Range(0, 10)]
	public float WychylenieMinRot;
	[Range(0, 10)]
	public float WychylenieMaxRot;
	private float WychylenieRot;
	public float MnoznikRot;
	public float MnoznikDuzegoCykluRot;
	private float timepos = 0;
	private float czascyklupos;
	private float timerot = 0;
	private float czascyklurot;
	private float wychyleniepos = 0;
	private float wychylenierot = 0;	
	private float mnozniksinusapos = 0;
	private float mnozniksinusarot = 0;
	private Direction positiondirectionpos;
	private Direction positiondirectionrot;
	
	private int licznikcyklimalychpos = 0;
	private int licznikcyklimalychrot = 0;
	
	private Vector3 temppos;
	private Vector3 temprot;

	private Vector3 przesunieciepos;
	private Vector3 przesuniecierot;
	// Use this for initialization
	void Start () {
	
		// The base pose is captured once; every frame writes pose = base + offset, replacing any
		// other movement of the transform.
		temppos = transform.position;
		temprot = transform.eulerAngles;
		// Example: 20/3 gives 6, so small cycles 6, 12, 18 and so on are large.
		CykleDoDuzegoPos = IloscCykliDuzychPos > 0 ? IloscCykli/IloscCykliDuzychPos : 0;
		CykleDoDuzegoRot = IloscCykliDuzychRot > 0 ? IloscCykli/IloscCykliDuzychRot : 0;
		positiondirectionpos = (Direction)Random.Range(0, 6); 
		positiondirectionrot = (Direction)Random.Range(0, 6);
		czascyklupos = Random.Range(mincykltime,maxcykltime);
		czascyklurot = Random.Range(mincykltime,maxcykltime);

		przesunieciepos = new Vector3(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f));
		przesuniecierot = new Vector3(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f));
	}
	
	// Update is called once per frame
	void Update () {
		Position();
		Rotation();
	}

	void Position()
	{
		// Until the first cycle ends the sine multiplier is 0, so the offset stays zero for that
		// first stretch.
		timepos += Time.deltaTime;
		if(timepos>=czascyklupos)
		{
			timepos = 0;
			czascyklupos =  Random.Range(mincykltime,maxcykltime);
			// Computed for the new cycle length: a 0.5 s cycle gives 2π, so at 0.25 s the sine
			// peaks at 1 and the offset reaches MnoznikPos times each axis weight.
			mnozniksinusapos = Mathf.PI/czascyklupos;	
			licznikcyklimalychpos++;
            positiondirectionpos = (Direction)Random.Range(0, 6); 

			// Axis weights lie in -1..1, so position can swing either way along each axis.
			przesunieciepos = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
		}
		 
		// sin(t·π/T): one half-wave over the cycle, so the cycle ends back at zero.
		wychyleniepos = Mathf.Sin(timepos * mnozniksinusapos)*MnoznikPos;
		// With IloscCykliDuzychPos = 10 the divisor is 2, so every second cycle uses
		// MnoznikDuzegoCykluPos as an extra factor.
		if(licznikcyklimalychpos>0 && CykleDoDuzegoPos>0 && licznikcyklimalychpos % CykleDoDuzegoPos == 0)
		{
            transform.position = new Vector3(temppos.x + wychyleniepos * przesunieciepos.x * MnoznikDuzegoCykluPos 
                                             , temppos.y + wychyleniepos * przesunieciepos.y * MnoznikDuzegoCykluPos,
                                                    temppos.z + wychyleniepos * przesunieciepos.z * MnoznikDuzegoCykluPos);
		}
		else
            transform.position = new Vector3(temppos.x + wychyleniepos * przesunieciepos.x, 
				temppos.y + wychyleniepos * przesunieciepos.y, 
				temppos.z + wychyleniepos * przesunieciepos.z);
	}

	void Rotation()
	{
		timerot += Time.deltaTime;
		if(timerot>=czascyklurot)
		{
			timerot = 0;
			czascyklurot =  Random.Range(mincykltime,maxcykltime);
			mnozniksinusarot = Mathf.PI/czascyklurot;	
			licznikcyklimalychrot++;
            positiondirectionrot = (Direction)Random.Range(0, 6);
			// Rotation weights are drawn from 0..1, and the half-wave sine is never negative, so
			// each axis offset keeps the sign of MnoznikRot.
			przesuniecierot = new Vector3(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f));
		}

		wychylenierot = Mathf.Sin(timerot * mnozniksinusarot)*MnoznikRot;


		// Same large-cycle test as Position, using its own counter and divisor.
		if(licznikcyklimalychrot>0 && CykleDoDuzegoRot>0 && licznikcyklimalychrot%CykleDoDuzegoRot == 0)
		{
			transform.eulerAngles = new Vector3(temprot.x + wychylenierot * przesuniecierot.x * MnoznikDuzegoCykluRot, 
				temprot.y + wychylenierot * przesuniecierot.y * MnoznikDuzegoCykluRot,
				temprot.z + wychylenierot * przesuniecierot.z * MnoznikDuzegoCykluRot);			
		}
		else
			transform.eulerAngles = new Vector3(temprot.x + wychylenierot * przesuniecierot.x, 
				temprot.y + wychylenierot * przesuniecierot.y, 
				temprot.z + wychylenierot * przesuniecierot.z);

	}
}
