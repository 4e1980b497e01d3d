/*
 * Plays the game the way a player does, by holding keys on the title scene and then the game scene
 * while Host steps one frame at a time. NewGame and Continue both go through the title: NewGame
 * picks a hero and plays through the opening story, while Continue first writes the first slot's
 * save file with a chosen stage, area and progress and then continues it. Until, Hold and HoldFor
 * are the frame loops the tests build on. GameTests covers the start of stage 1, the goal, a fall,
 * the pause menu and the falling pieces.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

/// <summary>Plays from the start: the title scene, a new game on slot 1, the game scene as the example builds them.</summary>
public abstract class Play : Scene {
	/// <summary>
	/// The hero is looked up by tag on every read, so it follows the rebuilt hero after a miss or
	/// an area change; tests wait for Player != null wherever there may be no hero yet.
	/// </summary>
	protected static GameObject Player => GameObject.FindGameObjectWithTag(NameTag.Player);
	protected static float PosX => Player.transform.position.x;
	protected static float PosY => Player.transform.position.y;

	/// <summary>A new game with the hero that the keys in `pick` choose from sachi, past its story scene.</summary>
	protected static void NewGame(params KeyCode[] pick) {
		Scenes.Register();
		Host.LoadScene(Scenes.Title);
		Frames(3);
		Press(V);
		Press(V);
		// Each pick key moves the hero choice away from sachi: one RightArrow gives kyoha, two
		// give mayu, one LeftArrow gives ringo, as SpecialTests checks.
		foreach (KeyCode k in pick) Press(k);
		Press(DownArrow);
		Press(DownArrow);
		Press(V);
		Until(() => Host.ActiveScene == Scenes.Game && GameInfo.State == GameInfo.States.Event, 300);
		// Each try presses V, which takes two frames, until the opening story gives way to play;
		// the 20 tries are up to 40 frames.
		Until(() => { Press(V); return GameInfo.State == GameInfo.States.Game; }, 20);
		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.Char, 60);
	}

	/// <summary>Continues slot 1 saved at the given place and progress, past any story scene.</summary>
	protected void Continue(int stage, int area, int newStage, int evNum, int homeArea = 0, MemImgCtrl.EnMem mem = 0, Option.GemeModes mode = Option.GemeModes.Sheep,
		Option.eTroubleshooter hero = Option.eTroubleshooter.sachi) {
		// A throwaway SaveDataCtrl writes the save; index 0 is the first slot, stored as
		// 12s_GameData0.save, the file SaveLine reads.
		SaveDataCtrl sc = new GameObject("Save").AddComponent<SaveDataCtrl>();
		sc.Init();
		// Loading first makes that slot's data current, so the setters below change it and
		// SaveData writes it back with the new values.
		sc.LoadData(0);
		SysData.ThisData.NewStage = newStage;
		SysData.SetMemory(mem);
		SysData.SetGameMode(mode);
		SysData.SetTroubleshooter(hero);
		SysData.SetFlags(SysData.eFlags.mainScEvNum, evNum);
		SysData.SetFlags(SysData.eFlags.HomeArea, homeArea);
		GameInfo.SetStageNum(stage);
		GameInfo.SetAreaNum(area);
		sc.SaveData();
		Scenes.Register();
		Host.LoadScene(Scenes.Title);
		Frames(3);
		Press(V);
		// Two V presses continue the saved slot, where NewGame goes on to the hero pick and the
		// new-game choice.
		Press(V);
		Until(() => Host.ActiveScene == Scenes.Game && Player != null, 300);
		// For up to 60 tries a story scene gets a V press and anything else gets a plain frame,
		// until the state is Game.
		Until(() => { if (GameInfo.State == GameInfo.States.Event) Press(V); else Host.Step(); return GameInfo.State == GameInfo.States.Game; }, 60);
		Frames(5);
	}

	/// <summary>
	/// Line index of the first slot's save file in this test's own data folder; tests split it on
	/// commas to read single fields.
	/// </summary>
	protected string SaveLine(int index) => File.ReadAllLines(Path.Combine(dataDir, "Resources", "svdat", "12s_GameData0.save"))[index];

	/// <summary>Runs frames until the condition holds; fails after `max`.</summary>
	protected static void Until(Func<bool> done, int max) {
		// The condition is checked before each frame, so one that already holds costs no frame;
		// after max frames it is checked once more, and the assert message gives the count.
		for (int i = 0; i < max; i++) {
			if (done()) return;
			Host.Step();
		}
		Assert.True(done(), "not reached in " + max + " frames");
	}

	/// <summary>Holds the keys until the condition holds, then lets go.</summary>
	protected static void Hold(Func<bool> done, int max, params KeyCode[] keys) {
		Host.Hold(keys);
		// The keys are let go, with one frame to register that, even when the wait fails.
		try { Until(done, max); } finally { Host.Hold(); Host.Step(); }
	}

	protected static void HoldFor(int frames, params KeyCode[] keys) {
		Host.Hold(keys);
		Frames(frames);
		Host.Hold();
		Host.Step();
	}

	/// <summary>Area 0 of stage 1: runs to the hole, jumps it and runs on to the goal.</summary>
	protected static void ClearArea0() {
		// Runs right to just short of the hole, jumps with C while still running, then keeps
		// running until area 1 is built and playable.
		Hold(() => PosX > -0.6f, 200, RightArrow);
		HoldFor(20, RightArrow, C);
		Hold(() => GameInfo.AreaNum == 1 && GameInfo.State == GameInfo.States.Game && Player != null, 400, RightArrow);
	}
}

public class GameTests : Play {
	[Fact]
	public void NewGamePlaysTheStoryThenAreaZero() {
		NewGame();
		Assert.Equal(GameInfo.SNum.Stage1, GameInfo.StageNum);
		Assert.Equal(0, GameInfo.AreaNum);
		// A new game starts the hero at about (-4.5, -2.55); -2.55 is the ground height the other
		// tests check landing against.
		Assert.Equal(-4.5f, PosX, 2);
		Assert.Equal(-2.55f, PosY, 1);
	}

	[Fact]
	public void HeroRunsJumpsAndLandsOnTheGround() {
		NewGame();
		HoldFor(30, RightArrow);
		Assert.True(PosX > -4f);
		HoldFor(10, C);
		Assert.True(PosY > -2.3f);
		Frames(60);
		Assert.Equal(-2.55f, PosY, 1);
	}

	[Fact]
	public void GoalSavesAndBuildsTheNextArea() {
		NewGame();
		ClearArea0();
		Assert.Equal(4.5f, PosX, 1);
		Assert.Equal(1, SysData.ThisData.FrontArea);
		Assert.Equal("1", SaveLine(2).Split(',')[4]);
	}

	[Fact]
	public void EveryAreaStandsTheHeroWithNoKeyHeld() {
		// Seven stages of ten areas give 70 continues, each watched for 240 frames with no key
		// held; the message names the stage, area and frame where the state first leaves Game.
		for (int stage = 1; stage <= 7; stage++)
			for (int area = 0; area < 10; area++) {
				Continue(stage, area, 7, 7);
				for (int i = 0; i < 240; i++) {
					Host.Step();
					Assert.True(GameInfo.State == GameInfo.States.Game, $"stage {stage} area {area}: {GameInfo.State} after {i} frames");
				}
			}
	}

	[Fact]
	public void FallingIntoTheHoleIsAMissThatRebuildsTheArea() {
		NewGame();
		// Holding right from the start runs into the hole, which ends play; the area is then
		// rebuilt with the hero back at the start.
		Hold(() => GameInfo.State != GameInfo.States.Game, 400, RightArrow);
		Until(() => GameInfo.State == GameInfo.States.Game && Player != null, 400);
		Assert.Equal(0, GameInfo.AreaNum);
		Assert.Equal(-4.5f, PosX, 1);
	}

	/// <summary>
	/// Gives an empty string when no object has that name, so DoesNotContain also passes when the
	/// menu text is absent.
	/// </summary>
	static string Shown(string name) => GameObject.Find(name)?.GetComponent<UnityEngine.UI.Text>().text ?? "";

	[Fact]
	public void PauseMenuRetriesOpensOptionsAndGoesBackToTheTitle() {
		NewGame();
		HoldFor(30, RightArrow);
		Press(Z);
		Assert.Equal(GameInfo.States.Menu, GameInfo.State);
		// A new game shows no entry with this text; the next test shows it appears once the save
		// has reached stage two.
		Assert.DoesNotContain("きょてん", Shown("TextMenu"));
		// The first entry retries the area, putting the hero back near her start at x = -4.5.
		Press(V);
		Until(() => GameInfo.State == GameInfo.States.Game && Player != null && PosX < -4.4f, 400);

		Press(Z);
		Press(DownArrow);
		Press(V);
		Assert.Contains("Settings", Shown("TextOpt"));
		Press(C);
		Press(C);
		Frames(10);
		Assert.Equal(-2.55f, PosY, 1);		// the key that closed the menu made no jump
		Press(Z);
		Press(DownArrow);
		Press(DownArrow);
		Press(V);
		Until(() => Host.ActiveScene == Scenes.Title, 300);
	}

	[Fact]
	public void PauseMenuTakesAHeroWhoReachedStageTwoBackHome() {
		Continue(1, 0, 2, 2);
		Press(Z);
		Assert.Contains("きょてんへもどる", Shown("TextMenu"));
		Press(DownArrow);
		Press(DownArrow);
		Press(V);
		// The same two downs that lead to the title in the menu above lead home here, since the
		// menu now has the extra home entry.
		Until(() => GameInfo.StageNum == GameInfo.SNum.Home && GameInfo.State == GameInfo.States.Game && Player != null, 400);
	}

	[Fact]
	public void CoinIsSavedAtTheGoalThenPiecesFallWithNextAndASwap() {
		NewGame();
		ClearArea0();
		// After area 0, the hero goes back left and jumps to take the coin before finishing area
		// 1.
		Hold(() => PosX < -1.9f, 300, LeftArrow);
		HoldFor(20, C);
		Until(() => GameInfo.AreaNum == 2 && GameInfo.State == GameInfo.States.Game, 400);
		// Area 2 exists only after area 1's goal, and that goal saved the coin.
		Assert.True(SysData.ThisData.GetCoins(1, 1));

		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.FH, 200);
		Assert.NotEmpty(InStage<FHCtrl>());
		Assert.NotEmpty(InStage<NextCtrl>());
		// V swaps control from the falling piece to the hero and back, each within 30 frames.
		Press(V);
		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.Char, 30);
		Press(V);
		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.FH, 30);
	}
}
