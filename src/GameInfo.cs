/*
 * Holds the game's shared runtime state in static members: current stage and area, the stage and
 * area picked for selection, the game state, the control target, flags named for FH, and the
 * score. Other code reads the properties and changes them through the setter methods, some of
 * which guard a transition so one state does not overwrite another. Selection cycling is bounded
 * by SysData.ThisData progress (NewStage, NewArea) and by SNUM_MAX and ANUM_MAX. Update must run
 * each frame so a delayed control-target switch completes.
 */
using UnityEngine;
public static class GameInfo
{
	/// <summary>
	/// Values equal stage numbers, so ints and SNum are cast to each other directly; Ending sits at
	/// 999, outside the range 0–7.
	/// </summary>
	public enum SNum
	{
		Home = 0,
		Stage1 = 1,
		Stage2 = 2,
		Stage3 = 3,
		Stage4 = 4,
		Stage5 = 5,
		Stage6 = 6,
		Stage7 = 7,
		Ending = 999
	}

	public enum States
	{
		Game = 0,
		Menu = 1,
		Event = 2,
		Goal = 3,
		Miss = 4,
		HomeBack = 5,
		AreaMove = 6,
		MoveSelect = 7
	}

	public enum StatesPL
	{
		Normal = 0,
		Invincible = 1,
		Down = 2
	}

	public enum CTgt
	{
		Char = 0,
		BefChar = 1,
		FH = 2,
		BefFH = 3
	}

	private static readonly float TIME_WAIT_CHANGE = 0.2f;

	public static readonly SNum SNUM_MAX = SNum.Stage7;

	public static readonly int ANUM_MAX = 9;

	public static readonly int NUM_MUGEN = int.MaxValue;

	public static readonly int SCORE_MAX = 99999999;

	public static readonly int SCORE_P_MIN = 100;

	public static readonly int SCORE_P_MID = 1000;

	public static SNum StageNum { get; private set; } = SNum.Stage1;


	public static int AreaNum { get; private set; } = 0;


	public static SNum StageNumSfaSele { get; private set; } = SNum.Home;


	public static int AreaNumSfaSele { get; private set; } = 0;


	public static bool FlagSetFH { get; private set; } = false;


	public static bool FlagEmptyFH { get; private set; } = false;


	public static bool FlagInRimTopFH { get; private set; } = false;


	public static Transform TfCtrlFH { get; private set; } = null;




	public static States State { get; private set; } = States.Game;


	public static bool PlayerStop { get; private set; } = false;


	public static bool FlagMoveSelect { get; private set; } = false;


	public static CTgt ControlTgt { get; private set; } = CTgt.FH;


	public static bool FlagGroundOff { get; set; }

	public static bool FlagCoinGet { get; private set; }


	public static bool FlagEnding => StageNum == SNum.Ending;


	public static bool FlagTitleBack { get; set; } = false;

	public static int CountFH { get; set; } = 0;


	public static int Score { get; private set; } = 0;


	public static bool FlagGameQuit { get; set; } = false;


	public static bool FlagKuragari { get; set; } = false;


	public static bool FlagFHHack { get; set; } = false;


	/// <summary>
	/// Counts down in Update; starting at TIME_WAIT_CHANGE means the first 0.2 s of updates end
	/// with one SetControlTgt call, which has no effect unless the target is in a Bef state.
	/// </summary>
	private static float timerWaitChange = TIME_WAIT_CHANGE;

	public static StatesPL StatePL { get; set; } = StatesPL.Normal;


	/// <summary>
	/// Must be called once per frame; when the countdown crosses zero it finishes the pending
	/// switch, then stays idle until ChangeControlTgt restarts the timer.
	/// </summary>
	public static void Update()
	{
		if(timerWaitChange > 0f)
		{
			timerWaitChange -= Time.deltaTime;
			if(timerWaitChange <= 0f)
			{
				SetControlTgt();
			}
		}
	}

	/// <summary>
	/// Resets stage, area, selected stage, state and the stop and move-select flags; score, control
	/// target, AreaNumSfaSele and the FH flags keep their values.
	/// </summary>
	public static void ClearStatics()
	{
		StageNum = SNum.Stage1;
		AreaNum = 0;
		StageNumSfaSele = SNum.Home;
		State = States.Game;
		PlayerStop = false;
		FlagMoveSelect = false;
	}

	public static void SetState(States _state)
	{
		State = _state;

	}


	public static void SetStateAreaMove(bool flag)
	{
		if(flag)
		{
			State = States.AreaMove;
		}
		else
		{
			// Only leaves AreaMove, so clearing the flag while in Menu, Event or another state
			// does not force Game.
			if(State == States.AreaMove)
			{
				State = States.Game;
			}
		}
	}

	public static void SetStateGoal()
	{
		State = States.Goal;
	}

	public static void SetStateMiss()
	{
		State = States.Miss;
	}

	public static void SetStateHomeBack()
	{
		State = States.HomeBack;
	}

	public static void SetPlayerStop(bool stop)
	{
		PlayerStop = stop;
	}

	public static void SetFlagMoveSelect(bool flag)
	{
		FlagMoveSelect = flag;
	}

	public static void SetStateMenu(bool flag)
	{
		if(flag)
		{
			SetState(States.Menu);
			World.SetPose(true);
		}
		else
		{
			SetState(States.Game);
			World.SetPose(false);
		}
	}

	public static void SetStateMoveSelect(bool flag)
	{
		if(flag)
		{
			SetState(States.MoveSelect);
			SetPlayerStop(true);
		}
		else
		{
			// Closing move select during an Event keeps the Event state and leaves PlayerStop set.
			if(State != States.Event)
			{
				SetState(States.Game);
				SetPlayerStop(false);
			}
		}
	}

	public static void SetStateEvent(bool flag)
	{
		if(flag)
		{
			SetState(States.Event);
			World.SetPose(true);
		}
		else
		{
			SetState(States.Game);
			World.SetPose(false);
		}
	}


	public static void SetStageNum(int num)
	{
		SetStageNum(GetSNum(num));
	}

	public static void SetStageNum(SNum num)
	{
		StageNum = num;
	}

	public static void SetAreaNum(int num)
	{
		AreaNum = num;
	}

	public static void SetStageNumSfaSele(int num)
	{
		SetStageNumSfaSele(GetSNum(num));
	}

	public static void SetStageNumSfaSele(SNum num)
	{
		StageNumSfaSele = num;
	}

	public static void SetStageNumSfaSele()
	{
		// Starts at the newest unlocked stage capped at SNUM_MAX: NewStage 3 gives Stage3,
		// NewStage 9 gives Stage7, NewStage 0 gives Home.
		int set = (int)SNUM_MAX;
		if(SysData.ThisData.NewStage < set)
		{
			set = SysData.ThisData.NewStage;
		}
		SetStageNumSfaSele(set);
	}

	public static void SetStageNumSfaSelePls()
	{
		if(StageNumSfaSele != SNum.Home && StageNumSfaSele != SNum.Ending)
		{
			// Wraps forward: with NewStage 3, Stage2 becomes Stage3 and Stage3 becomes Stage1.
			// Home and Ending are left unchanged.
			if( (StageNumSfaSele >= (SNum)SysData.ThisData.NewStage) || 
				(StageNumSfaSele >= SNUM_MAX) )
			{
				StageNumSfaSele = SNum.Stage1;
			}
			else
			{
				StageNumSfaSele = StageNumSfaSele + 1;
			}
		}
	}

	public static void SetStageNumSfaSeleMns()
	{
		if(StageNumSfaSele != SNum.Home && StageNumSfaSele != SNum.Ending)
		{
			if(StageNumSfaSele == SNum.Stage1)
			{
				// Wraps backward from Stage1 to the newest stage, cast directly rather than
				// through GetSNum, then capped at Stage7.
				StageNumSfaSele = (SNum)SysData.ThisData.NewStage;
				if(StageNumSfaSele > SNUM_MAX)
				{
					StageNumSfaSele = SNUM_MAX;
				}
			}
			else
			{
				StageNumSfaSele = StageNumSfaSele - 1;
			}
		}
	}

	public static void SetAreaNumSfaSele(int num)
	{
		AreaNumSfaSele = num;
	}

	public static void SetAreaNumSfaSelePls(bool flagNewStage)
	{
		// Areas cycle 0..ANUM_MAX (9); for the newest stage, flagNewStage cuts the cycle after
		// NewArea, so with NewArea 4 area 4 moves to 0.
		if(AreaNumSfaSele == ANUM_MAX)
		{
			AreaNumSfaSele = 0;
		}
		else
		{
			if( (flagNewStage) && 
				(AreaNumSfaSele >= SysData.ThisData.NewArea) )
			{
				AreaNumSfaSele = 0;
			}
			else
			{
				AreaNumSfaSele = AreaNumSfaSele + 1;
			}


		}
	}

	public static void SetAreaNumSfaSeleMns(bool flagNewStage)
	{
		// Backward wrap mirrors the forward one: from 0 to NewArea for the newest stage, otherwise
		// to 9.
		if(AreaNumSfaSele == 0)
		{
			if(flagNewStage)
			{
				AreaNumSfaSele = SysData.ThisData.NewArea;
			}
			else
			{
				AreaNumSfaSele = ANUM_MAX;
			}
		}
		else
		{
			AreaNumSfaSele = AreaNumSfaSele - 1;
		}
	}

	public static void SetAreaNumSfaNow()
	{
		// Pulls the selected area back to NewArea when the selected stage is the newest one, e.g.
		// area 7 becomes 4 when NewArea is 4.
		if(StageNumSfaSele == (SNum)SysData.ThisData.NewStage)
		{
			if(AreaNumSfaSele > SysData.ThisData.NewArea)
			{
				AreaNumSfaSele = SysData.ThisData.NewArea;
			}
		}
	}

	/// <summary>
	/// Numbers other than 0–7 and 999 fall through and return Home.
	/// </summary>
	public static SNum GetSNum(int num)
	{
		SNum set = SNum.Home;
		if(num == 0)
		{
			set = SNum.Home;
		}
		else if(num == 1)
		{
			set = SNum.Stage1;
		}
		else if(num == 2)
		{
			set = SNum.Stage2;
		}
		else if(num == 3)
		{
			set = SNum.Stage3;
		}
		else if(num == 4)
		{
			set = SNum.Stage4;
		}
		else if(num == 5)
		{
			set = SNum.Stage5;
		}
		else if(num == 6)
		{
			set = SNum.Stage6;
		}
		else if(num == 7)
		{
			set = SNum.Stage7;
		}
		else if(num == 999)
		{
			set = SNum.Ending;
		}
		return set;
	}





	/// <summary>
	/// Switches only from a settled target: Char goes to BefFH, FH to BefChar, and the timer
	/// restarts so Update settles it 0.2 s later; calls during a Bef state are ignored.
	/// </summary>
	public static void ChangeControlTgt()
	{
		if(ControlTgt == CTgt.Char)
		{
			ControlTgt = CTgt.BefFH;
			timerWaitChange = TIME_WAIT_CHANGE;
		}
		else if(ControlTgt == CTgt.FH)
		{
			ControlTgt = CTgt.BefChar;
			timerWaitChange = TIME_WAIT_CHANGE;
		}
	}

	public static void SetControlTgt()
	{
		if(ControlTgt == CTgt.BefChar)
		{
			ControlTgt = CTgt.Char;
		}
		else if(ControlTgt == CTgt.BefFH)
		{
			ControlTgt = CTgt.FH;
		}
	}

	public static void SetFlagSetFH(bool flag)
	{
		FlagSetFH = flag;
	}

	public static void SetFlagEmptyFH(bool flag)
	{
		FlagEmptyFH = flag;
	}

	public static void SetFlagInRimTopFH(bool flag)
	{
		FlagInRimTopFH = flag;
	}

	public static void SetTfCtrlFH(Transform tf)
	{
		TfCtrlFH = tf;
	}

	public static void SetFlagCoinGet(bool flag)
	{
		FlagCoinGet = flag;
	}

	public static void SetGameClear()
	{
		StageNum = SNum.Ending;
		SetAreaNum(0);
	}

	public static void AddScore(int num)
	{
		// Adds then clamps: Score 99999950 plus 100 gives 100000050, stored as 99999999; once at
		// the maximum, further calls change nothing.
		if(Score < SCORE_MAX)
		{
			Score = Score + num;
			if(Score > SCORE_MAX)
			{
				Score = SCORE_MAX;
			}
		}
	}

	public static void ClearScore()
	{
		Score = 0;
	}
}
