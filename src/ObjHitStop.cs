using UnityEngine;

/// <summary>
/// Pauses world time and resumes it after the given seconds of real time.
/// </summary>
public class ObjHitStop : MonoBehaviour
{
	float timerHitStop = 0;


	// Update is called once per frame
	void Update()
	{
		if (timerHitStop > 0)
		{
			// Unscaled time is used so the countdown still runs while the world is paused.
			timerHitStop -= Time.unscaledDeltaTime;
			if (timerHitStop <= 0)
			{
				World.SetPoseL(false);		// 時間を再開させる
			}
		}
	}


	// ヒットストップを開始する
	public void SetHitStop(float time)
	{
		timerHitStop = time;
		World.SetPoseL(true);		// 時間を止める
	}
}
