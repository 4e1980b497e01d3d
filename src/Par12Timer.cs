/*
 * Drives a countdown shown by the Animator on go12Timer, in one of two modes chosen by kind. In
 * FHTimeOut mode it waits until the FHCtrl on this object reports FlagSetFH, then plays OFF for
 * TimeOFF plus a short wait, and then calls ClearSelf. In StepBlink mode a Player or PLEX contact
 * while hidden starts OFF. When OFF ends, the sprite and collider are hidden, and ON plays for
 * TimeON. After ON, the step is restored and the state returns to Hidden. Update advances the
 * state and counts timerCommon down only while GameInfo is in the Game state.
 */
using UnityEngine;

public class Par12Timer : MonoBehaviour
{
	////////////////////////////////
	private static readonly int VAL_EVT_HDN = 0;
	private static readonly int VAL_EVT_OFF = 1;
	private static readonly int VAL_EVT_ON = 2;

	/// <summary>
	/// A short gap inserted after the OFF and ON phases before the next step.
	/// </summary>
	private static readonly float TIME_WAIT = 0.1f;

	public enum eKind { FHTimeOut, StepBlink };
	public enum eState { Hidden, Off, OffAftWait, On, OnAftWait }

	////////////////////////////////
	public GameObject go12Timer;

	public eKind kind = eKind.FHTimeOut;    //起動条件

	public float TimeOFF;
	public float TimeON;

	private eState state = eState.Hidden;
	/// <summary>
	/// Counts down in Update only while positive, and each phase tests for &lt;= 0, so it can end
	/// slightly below zero.
	/// </summary>
	private float timerCommon = 0.0f;
	/// <summary>
	/// Set by OnCollisionEnter2D and cleared by WorkStepBlink at the end of a full blink cycle.
	/// </summary>
	private bool flagOnStep = false;

	private Animator animator;
	private FHCtrl myFHCtrl;
	private SpriteRenderer mySpriteRenderer;
	private BoxCollider2D myBoxCollider2D;


	////////////////////////////////
	// Start is called before the first frame update
	private void Start()
	{
		animator = go12Timer.GetComponent<Animator>();

		if (kind == eKind.FHTimeOut)
		{
			myFHCtrl = GetComponent<FHCtrl>();
		}
		else if (kind == eKind.StepBlink)
		{
			mySpriteRenderer = GetComponent<SpriteRenderer>();
			myBoxCollider2D = GetComponent<BoxCollider2D>();
		}

		// Zero means unset and falls back to 12, which gives speed 1. For example, TimeOFF 24
		// plays the OFF animation at half speed.
		if (TimeOFF == 0.0f)
		{
			TimeOFF = 12.0f;
		}
		animator.SetFloat(AnmTrg.SpeedOFF, 12.0f / TimeOFF);

		if (TimeON == 0.0f)
		{
			TimeON = 6.0f;
		}
		// Same scaling for the ON clip against a 6-second default; e.g. TimeON 3 gives speed 2.
		animator.SetFloat(AnmTrg.SpeedON, 6.0f / TimeON);
	}

	// Update is called once per frame
	private void Update()
	{
		if (GameInfo.State == GameInfo.States.Game)
		{
			if (kind == eKind.FHTimeOut)
			{
				WorkFHTimeOut();
			}
			else if (kind == eKind.StepBlink)
			{
				WorkStepBlink();
			}

			// The countdown runs after the state step, so a timer set this frame already starts
			// decreasing in the same frame.
			if (0.0f < timerCommon)
			{
				timerCommon -= Time.deltaTime;
			}
		}
    }

	private void WorkFHTimeOut()
	{
		if (state == eState.Hidden)
		{
			if (myFHCtrl.FlagSetFH)
			{
				animator.SetInteger(AnmTrg.EvtInt, VAL_EVT_OFF);
				animator.SetTrigger(AnmTrg.EvtTrigger);

				timerCommon = TimeOFF;
				state = eState.Off;
            }
        }
		else if (eState.Off == state)
		{
			if (timerCommon <= 0.0f)
			{
				timerCommon = TIME_WAIT;
				state = eState.OffAftWait;
            }
        }
		else if (eState.OffAftWait == state)
		{
			// The state never leaves OffAftWait, so ClearSelf is called on every Game frame once
			// the wait has expired.
			if (timerCommon <= 0.0f)
			{
				myFHCtrl.ClearSelf();
            }
        }
    }

	private void WorkStepBlink()
	{
		if (state == eState.Hidden)
		{
			if (flagOnStep)
			{
				animator.SetInteger(AnmTrg.EvtInt, VAL_EVT_OFF);
				animator.SetTrigger(AnmTrg.EvtTrigger);

				timerCommon = TimeOFF;
				state = eState.Off;
            }
        }
		else if (eState.Off == state)
		{
			if (timerCommon <= 0.0f)
			{
				// The step vanishes as OFF ends. With its collider disabled, no new contact can
				// arrive during the ON phase.
				SetStepOFF();
				timerCommon = TIME_WAIT;
				state = eState.OffAftWait;
			}
		}
		else if (eState.OffAftWait == state)
		{
			if (timerCommon <= 0.0f)
			{
				animator.SetInteger(AnmTrg.EvtInt, VAL_EVT_ON);
				animator.SetTrigger(AnmTrg.EvtTrigger);

				timerCommon = TimeON;
				state = eState.On;
			}
		}
		else if (eState.On == state)
		{
			if (timerCommon <= 0.0f)
			{
				timerCommon = TIME_WAIT;
				state = eState.OnAftWait;
			}
		}
		else if (eState.OnAftWait == state)
		{
			if (timerCommon <= 0.0f)
			{
				// The step is restored and flagOnStep is cleared together with the return to
				// Hidden, so the next contact starts a fresh cycle.
				SetStepON();

				animator.SetInteger(AnmTrg.EvtInt, VAL_EVT_HDN);
				animator.SetTrigger(AnmTrg.EvtTrigger);

				state = eState.Hidden;
				flagOnStep = false;
			}
		}
	}

	private void SetStepOFF()
	{
		mySpriteRenderer.enabled = false;
		myBoxCollider2D.enabled = false;
	}

	private void SetStepON()
	{
		mySpriteRenderer.enabled = true;
		myBoxCollider2D.enabled = true;
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		// Contacts are accepted only while Hidden, so touches during a running cycle are ignored.
		if ((kind == eKind.StepBlink) && (state == eState.Hidden))
		{
			if ((other.gameObject.tag == NameTag.Player) ||
				(other.gameObject.tag == NameTag.PLEX))
			{
				flagOnStep = true;
			}
		}
	}
}
