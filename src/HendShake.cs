/*
 * Shakes this object around its starting pose by playing animation curves from a list of Cycle
 * settings in turn, wrapping after the last. Each cycle rolls a duration plus position and
 * rotation forces. Within a cycle the curve is replayed CurveInCyclePos times for position and
 * CurveInCycleRot times for rotation, each replay in a freshly chosen direction. When the cycle
 * time runs out, NextCycle moves to the next entry and rolls new values.
 */
using UnityEngine;

public class HendShake : MonoBehaviour 
{
	public Cycle[] Cycles;
	private int index = 0;
	/// <summary>
	/// Time left in the current cycle; going below zero triggers NextCycle.
	/// </summary>
	private float time;
	/// <summary>
	/// Length of one curve replay: the cycle time divided by its replay count.
	/// </summary>
	private float timeoncurvepos;
	private float timeoncurverot;
	private float temptimeoncurvepos;
	private float temptimeoncurverot;

	private float forcepos;
	private float forcerot;
    private Direction positiondirectionpos;
    private Direction positiondirectionrot;

	private Vector3 temppos;
	private Vector3 temprot;
	// Use this for initialization
	void Start () 
	{
		temppos = transform.position;
		temprot = transform.eulerAngles;
		StartCyles();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// All three timers count down first, so the curve is sampled at the time already elapsed
		// this frame.
		time -= Time.deltaTime;
		temptimeoncurvepos -= Time.deltaTime;
        temptimeoncurverot -= Time.deltaTime;

		if(time>=0)
		{
            switch (positiondirectionpos)
            {
                case Direction.UP:
			
                    // Curve input is 1 - remaining / length, running 0 to 1 over each replay. With
                    // a 2 s cycle and CurveInCyclePos 4, each replay lasts 0.5 s, and 0.2 s left
                    // gives an input of 0.6.
                    transform.position = new Vector3(temppos.x
                        , temppos.y + Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurvepos / timeoncurvepos )) * forcepos,
                            temppos.z);
                    break;
                case Direction.DOWN:
			
                    transform.position = new Vector3(temppos.x
                        , temppos.y - Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurvepos / timeoncurvepos )) * forcepos,
                            temppos.z);
                    break;
                case Direction.LEFT:
			
                    transform.position = new Vector3(temppos.x - Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurvepos / timeoncurvepos )) * forcepos
                        , temppos.y
                        , temppos.z);
                    break;
                case Direction.RIGHT:
			
                    transform.position = new Vector3(temppos.x + Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurvepos / timeoncurvepos )) * forcepos
                        , temppos.y,  
                            temppos.z);
                    break;
            }

            // UP and DOWN tilt around x, LEFT and RIGHT turn around y; a direction without a case
            // leaves that part of the pose as it was.
            switch (positiondirectionrot)
            {
                case Direction.UP:
                    transform.eulerAngles = new Vector3(temprot.x - Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurverot / timeoncurverot )) * forcerot,
                        temprot.y, temprot.z);
                    break;
                case Direction.DOWN:

                    transform.eulerAngles = new Vector3(temprot.x + Cycles[index].CycleCurve.Evaluate( 1 - ( temptimeoncurverot / timeoncurverot ) ) * forcerot,
                        temprot.y, temprot.z);
                    break;
                case Direction.LEFT:
				
                    transform.eulerAngles = new Vector3(temprot.x,
                        temprot.y - Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurverot / timeoncurverot )) * forcerot, temprot.z);
                    break;
                case Direction.RIGHT:
				
                    transform.eulerAngles = new Vector3(temprot.x,
                        temprot.y + Cycles[index].CycleCurve.Evaluate(1 - ( temptimeoncurverot / timeoncurverot ) ) * forcerot,
                        temprot.z
                    );
                    break;
            }
		

            // Replay timers reset only after this frame's pose is written, then pick a new
            // direction from the values 0 to 3.
            if ( temptimeoncurvepos <= 0 )
            {
                temptimeoncurvepos = timeoncurvepos;
                positiondirectionpos = (Direction)Random.Range(0, 4);
            }
            if (temptimeoncurverot <= 0)
            {
                temptimeoncurverot = timeoncurverot;
                positiondirectionrot = (Direction)Random.Range(0, 4);
            }

        }
        else
            NextCycle();
    }

    void StartCyles()
    {
        // Rolls force and duration for the entry at index, all from that Cycle's ranges, and
        // restarts both replay timers full.
        forcepos = Random.Range(Cycles[index].MinForcePos,Cycles[index].MaxForcePos);
        forcerot = Random.Range(Cycles[index].MinForceRot,Cycles[index].MaxForceRot);

        time = Random.Range(Cycles[index].MinRangeSec, Cycles[index].MaxRangeSec);
        timeoncurvepos = time / Cycles[index].CurveInCyclePos;
        timeoncurverot = time / Cycles[index].CurveInCycleRot;

        temptimeoncurvepos = timeoncurvepos;
        temptimeoncurverot = timeoncurverot;
        positiondirectionpos = (Direction)Random.Range(0, 4);
        positiondirectionrot = (Direction)Random.Range(0, 4);
    }

    void NextCycle()
    {
        // Wraps to the first entry after the last, so the list loops.
        index++;
        if(index>=Cycles.Length)
            index=0;
        StartCyles();
    }
}
