/*
 * Drives the title scene through simulated key presses and checks the results. Each test checks
 * the menu text on screen, the active scene, values in SysData and Option, or the save files under
 * Resources/svdat. Title registers and loads the scene, then runs three frames before any key is
 * pressed. SaveSlot writes a slot file through SaveDataCtrl ahead of time, so a test can start
 * with existing data.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.KeyCode;

public class TitleTests : Scene {
	string SaveFile(string name) => Path.Combine(dataDir, "Resources", "svdat", "12s_" + name + ".save");

	static void Title() {
		Scenes.Register();
		Host.LoadScene(Scenes.Title);
		Frames(3);
	}

	/// <summary>
	/// Returns an empty string when the object is absent, so Assert.Contains fails on the text
	/// instead of throwing.
	/// </summary>
	static string Shown(string name) => GameObject.Find(name)?.GetComponent<Text>().text ?? "";

	static void Keys(params KeyCode[] keys) { foreach (KeyCode k in keys) Press(k); }

	/// <summary>
	/// Loads the slot, changes only NewStage and writes it back, leaving the rest of the loaded
	/// data as it was.
	/// </summary>
	void SaveSlot(int index, int newStage) {
		SaveDataCtrl sc = new GameObject("Save").AddComponent<SaveDataCtrl>();
		sc.Init();
		sc.LoadData(index);
		SysData.ThisData.NewStage = newStage;
		sc.SaveData();
	}

	[Fact]
	public void NewGameOnAnEmptySlotTakesCharacterAndModeIntoTheGameScene() {
		Title();
		Assert.Contains("ゲームをはじめる", Shown("TextMenu"));
		Press(V);
		Assert.Contains("DATA1", Shown("TextOpt"));
		Press(V);
		Assert.Contains("Gmae Setting", Shown("TextOpt"));
		Keys(RightArrow, DownArrow, RightArrow, DownArrow, V);
		Frames(60);
		Assert.Equal(Scenes.Game, Host.ActiveScene);
		Assert.Equal(Option.eTroubleshooter.kyoha, SysData.GetTroubleshooter());
		Assert.Equal(Option.GemeModes.Goat, SysData.GetGameMode());
	}

	[Fact]
	public void ContinuingASlotLoadsItIntoTheGameScene() {
		SaveSlot(1, 3);
		// NewStage is reset in memory, so the 3 asserted after continuing can only come from the
		// slot file.
		SysData.ThisData.NewStage = 1;
		Title();
		Keys(V, DownArrow, V);
		Frames(60);
		Assert.Equal(Scenes.Game, Host.ActiveScene);
		Assert.Equal(1, SysData.NumLoadFile);
		Assert.Equal(3, SysData.ThisData.NewStage);
	}

	[Fact]
	public void DeletingASlotAsksYesOrNo() {
		SaveSlot(0, 2);
		Title();
		Keys(V, Z);
		// A second V alone does not delete the slot; deletion needs Z, LeftArrow, then V, and it
		// leaves a DelData file behind.
		Keys(V);
		Assert.True(File.Exists(SaveFile("GameData0")));
		Keys(Z, LeftArrow, V);
		Assert.False(File.Exists(SaveFile("GameData0")));
		Assert.True(File.Exists(SaveFile("DelData")));
	}

	[Fact]
	public void OptionsAreSavedAndReadOnTheNextStart() {
		Title();
		Keys(DownArrow, V, DownArrow, RightArrow, RightArrow, C);
		// OptionData is comma separated; two RightArrow presses leave 10 in its fourth field.
		Assert.Equal("10", File.ReadAllText(SaveFile("OptionData")).Split(',')[3]);
		// Zeroing the volume in memory proves that the next Title reads 10 back from the file.
		Option.VolumeBGM = 0;
		Title();
		Assert.Equal(10, (int)Option.VolumeBGM);
	}

	[Fact]
	public void KeyConfigSwapsOnAClashAndRestoresTheDefaults() {
		Title();
		Keys(DownArrow, V);
		Frames(3);
		Keys(DownArrow, DownArrow, DownArrow, DownArrow, V);
		Frames(3);
		// Assigning Z to B clashes with D, so the two buttons trade keys instead of sharing one.
		Keys(DownArrow, Z);
		Assert.Equal(Z, Option.KeyBtnB);
		Assert.Equal(C, Option.KeyBtnD);
		// The lower menu entry restores the defaults, which swaps B and D back.
		Keys(DownArrow, DownArrow, DownArrow, DownArrow, DownArrow, DownArrow, DownArrow, V);
		Assert.Equal(C, Option.KeyBtnB);
		Assert.Equal(Z, Option.KeyBtnD);
		Keys(DownArrow, V);
		Assert.Equal("99", File.ReadAllText(SaveFile("OptionData")).Split(',')[6]);
	}

	[Fact]
	public void CreditsOpenAndCloseThenQuitEndsTheRun() {
		Title();
		Keys(DownArrow, DownArrow, V);
		Assert.Contains("フォント", Shown("TextOpt"));
		Keys(C, DownArrow, V);
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void PluggingAPadShowsItsButtonNames() {
		Title();
		Keys(DownArrow, V, DownArrow, DownArrow, DownArrow, RightArrow, C);
		// The pad is toggled while the menu is open; after the next V the guide shows either pad
		// button names or keyboard keys.
		Host.SetPad(true);
		Keys(V);
		Assert.Contains("(A)", Shown("TextGuide"));
		Keys(C);
		Host.SetPad(false);
		Keys(V);
		Assert.Contains("もどる：C", Shown("TextGuide"));
	}
}
