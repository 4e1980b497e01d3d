/*
 * Plays the attached AudioSource from timeBgmStart and fades its volume in from zero to the
 * inspector volume over 2.5 seconds. After the fade it loops by jumping back to timeRoopStart
 * whenever playback reaches timeRoopEnd. While a fade runs, Update hands control to WorkFade
 * instead of checking the loop. SetFadeOutDelete starts a 1.5-second fade to silence, and when
 * that fade ends the game object is destroyed.
 */
using UnityEngine;

public class BGMCtrl : MonoBehaviour
{
	private enum states
	{
		none,
		fadeIn,
		fadeOut,
		delete
	}

	private const float TIME_FADEIN = 2.5f;
	private const float TIME_FADEOUT = 1.5f;

	public float timeBgmStart;
	public float timeRoopStart;
	public float timeRoopEnd;

	private AudioSource source;
	private states state = states.none;
	private float fadetimer = 0.0f;
	/// <summary>
	/// Holds the volume set on the AudioSource, captured in Start; each fade scales this value
	/// instead of 1.0.
	/// </summary>
	private float baseVolume = 1.0f;

	//----------------
	/// <summary> 開始時処理 </summary>
	private void Start()
	{
		source = GetComponent<AudioSource>();

		if (source != null)
		{
			baseVolume = source.volume;
			source.volume = 0.0f;
			source.time = timeBgmStart;
			source.Play();
			state = states.fadeIn;
			fadetimer = TIME_FADEIN;
		}
	}

	/// <summary> 更新処理 </summary>
	private void Update()
	{
		if (state == states.none)
		{
			if (source.time >= timeRoopEnd)
			{
				source.time = timeRoopStart;
			}
		}
		else
		{
			WorkFade();
		}
	}

	private void WorkFade()
	{
		float baseRate = 0.0f;

		if (state == states.fadeIn)
		{
			// The rate rises from 0 to 1 as the timer counts down: a timer of 1.25 out of 2.5
			// gives 0.5. It reaches exactly 1 because the timer is clamped to 0 below.
			baseRate = 1.0f - (fadetimer / TIME_FADEIN);
			if (baseRate == 1.0f)
			{
				state = states.none;
			}
		}
		else if (state == states.fadeOut)
		{
			baseRate = fadetimer / TIME_FADEOUT;
			if (baseRate == 0.0f)
			{
				state = states.delete;
				// State is set to delete first, so the volume update below is skipped for the
				// destroyed object.
				DestroyImmediate(this.gameObject);
			}
		}

		if (state != states.delete)
		{
			source.volume = baseVolume * baseRate;
			// Unscaled time is used so a timeScale of zero does not stall the fade.
			fadetimer -= Time.unscaledDeltaTime;
			if (fadetimer < 0.0f)
			{
				fadetimer = 0.0f;
			}
		}
	}

	/// <summary> FadeOutしてからDestroyする指示を受ける </summary>
	public void SetFadeOutDelete()
	{
		state = states.fadeOut;
		fadetimer = TIME_FADEOUT;
	}
}
