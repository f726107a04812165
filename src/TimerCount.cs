using UnityEngine;

/// <summary>
/// The seconds of play since the level loaded, read when the object is made.
/// </summary>
public class TimerCount {

	public float myTimer = Time.timeSinceLevelLoad;
	public float max_time = Time.timeSinceLevelLoad;
}
