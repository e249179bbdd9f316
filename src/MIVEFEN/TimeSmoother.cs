/*
 * Smooths frame time: each LateUpdate, unless a zero time scale has paused the game, stores
 * Time.deltaTime in a 128-slot ring, averages the ring and blends that average half-and-half with
 * the previous result. SmoothDeltaTime returns the blend and DeltaTime the raw Unity value.
 */
using UnityEngine;

namespace MIVEFEN
{
	public class TimeSmoother : MonoBehaviour
	{
	    public static TimeSmoother instance;

	
		const int listLength = 128;

		private float[] timeList;
		private int index;
		private float oldSmoothTime;
		private float smoothDeltaTime;

		protected TimeSmoother()
		{
			timeList = new float[listLength];
			index = 0;
			InitTimeList();
			CalculateSmoothDeltaTime();
			oldSmoothTime = smoothDeltaTime;
		}

	    void Start()
	    {
	        instance = this;
	    }

		void LateUpdate()
		{

			if (Time.timeScale != 0f)
			{
				AddTime();
				CalculateSmoothDeltaTime();
			}
		}

		public float SmoothDeltaTime()
		{
			return smoothDeltaTime;
		}

		public float DeltaTime()
		{
			return Time.deltaTime;
		}

		void InitTimeList()
		{
			for (int i = 0; i < listLength; ++i)
			{
				timeList[i] = 0.016f;
			}
		}

		void AddTime()
		{
			if (index == listLength)
				index = 0;

			timeList[index] = Time.deltaTime;
			index++;
		}

		void CalculateSmoothDeltaTime()
		{
			float sum = 0f;
			for (int i = 0; i < listLength; ++i)
			{
				sum += timeList[i];
			}

			// Worked example: a ring of 0.016 values with one 0.144 frame sums to 2.176, giving
			// 0.017; blended with a previous 0.016 this gives 0.0165.
			smoothDeltaTime = sum / TimeSmoother.listLength;

			smoothDeltaTime = (smoothDeltaTime + oldSmoothTime) * 0.5f;
			oldSmoothTime = smoothDeltaTime;
		}

	}
}
