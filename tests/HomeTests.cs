/*
 * Continues a slot saved at home, stage 0, then walks the hero with the arrow keys to the door,
 * the sofa, the memory spot and the ending key, pressing Up to use each one. The save's new stage,
 * story progress and home area choose what home offers. The tests check the game state, the stage
 * numbers and the fields written to the save file.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

/// <summary>Home: the door between its two areas, the sofa's stage select, a memory, the ending key.</summary>
public class HomeTests : Play {
	/// <summary>
	/// Play is possible only in the Game state with a hero present, which excludes area changes and
	/// story scenes.
	/// </summary>
	static bool Playing => GameInfo.State == GameInfo.States.Game && Player != null;

	[Fact]
	public void DoorLeadsBetweenTheTwoHomeAreas() {
		Continue(0, 0, 5, 6);
		Hold(() => PosX > 5.6f, 400, RightArrow);
		Press(UpArrow);
		Until(() => GameInfo.AreaNum == 1 && Playing, 300);
		Assert.Equal(GameInfo.SNum.Home, GameInfo.StageNum);
		// Entering area 1 can start a story scene, so V is pressed through it before the walk
		// back.
		Until(() => { if (GameInfo.State == GameInfo.States.Event) Press(V); else Host.Step(); return Playing; }, 60);
		Hold(() => PosX < -5.6f, 200, LeftArrow);
		Press(UpArrow);
		Until(() => GameInfo.AreaNum == 0 && Playing, 300);
	}

	/// <summary>
	/// Gives an empty string when no object named TextMsgL exists, so DoesNotContain also passes
	/// then.
	/// </summary>
	static string MsgL => GameObject.Find("TextMsgL")?.GetComponent<UnityEngine.UI.Text>().text ?? "";

	[Fact]
	public void SofaPromptShowsWhileTheHeroIsInItsTriggerOnly() {
		Continue(0, 0, 2, 2);
		Frames(30);
		// The hero starts at x = -4.5 inside the sofa's trigger, so the prompt shows with no key
		// pressed.
		Assert.Contains("ソファー", MsgL);
		Hold(() => PosX > -3.2f, 200, RightArrow);
		Frames(30);
		Assert.DoesNotContain("ソファー", MsgL);
		Hold(() => PosX < -4.4f, 200, LeftArrow);
		Frames(30);
		Assert.Contains("ソファー", MsgL);
	}

	[Fact]
	public void SofaSelectsAReachedStageOrStandsUpAgain() {
		Continue(0, 0, 2, 2);
		Press(UpArrow);
		// Sitting down opens the stage choice on the furthest stage the save reached, here Stage2.
		Assert.Equal(GameInfo.States.MoveSelect, GameInfo.State);
		Assert.Equal(GameInfo.SNum.Stage2, GameInfo.StageNumSfaSele);
		Frames(40);
		Press(C);
		Assert.Equal(GameInfo.States.Game, GameInfo.State);
		// C stands her up again at the sofa, back at x = -4.5.
		Assert.Equal(-4.5f, PosX, 1);

		Press(UpArrow);
		Frames(40);
		// With stages 1 and 2 reached, RightArrow goes from Stage2 to Stage1 and then back to
		// Stage2.
		Press(RightArrow);
		Assert.Equal(GameInfo.SNum.Stage1, GameInfo.StageNumSfaSele);
		Press(RightArrow);
		Assert.Equal(GameInfo.SNum.Stage2, GameInfo.StageNumSfaSele);
		Press(V);
		Until(() => GameInfo.StageNum == GameInfo.SNum.Stage2 && GameInfo.AreaNum == 0 && Player != null, 300);
		Assert.Equal("2", SaveLine(2).Split(',')[3]);
	}

	[Fact]
	public void MemoryChosenAtHomeIsSaved() {
		Continue(0, 0, 2, 2, 0, MemImgCtrl.EnMem.mem09Mtr);
		Hold(() => PosX > 2.4f, 300, RightArrow);
		Press(UpArrow);
		Assert.Equal(MemImgCtrl.EnMem.mem00None, SysData.GetMemory());
		Assert.Equal("0", SaveLine(2).Split(',')[7]);
	}

	[Fact]
	public void EndingKeyEndsTheGameAndTheSlotShowsCleared() {
		// Home area 1 with new stage 6 and story progress 7 gives a save that can reach the ending
		// key at x > 4.3.
		Continue(0, 1, 6, 7, 1);
		Hold(() => PosX > 4.3f, 400, RightArrow);
		Press(UpArrow);
		Until(() => GameInfo.StageNum == GameInfo.SNum.Ending, 200);
		// V is pressed through the ending until the title scene is back, then a V on the title
		// shows the slot with its cleared mark.
		Until(() => { Press(V); return Host.ActiveScene == Scenes.Title; }, 400);
		Frames(3);
		Press(V);
		Assert.Contains("クリアデータ", GameObject.Find("TextOpt").GetComponent<UnityEngine.UI.Text>().text);
	}
}
