/*
 * This raises the public static iterate flag for one frame at a time, about every 0.2 seconds,
 * giving a shared periodic tick.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
	public float executeTime;
	
	public float period;
	
	[NonSerialized]
	public static bool iterate;
	
	public Timer()
	{
	}
	
	public virtual void Start()
	{
		period = 0.2f;
	}

	public virtual void Update()
	{
		if (Time.time > executeTime)
		{
			iterate = true;
			// executeTime moves forward by only one period per frame. After a long stall, it
			// catches up over several frames, flagging each of them.
			executeTime = executeTime + period;
		}
		else
		{
			iterate = false;
		}
	}
}
