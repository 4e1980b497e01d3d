/*
 * Tests SaveDataCtrl with no scene loaded: Init prepares it, LoadData makes a slot current in
 * SysData.ThisData, and SaveData writes that current data back to the same slot's file. The tests
 * check that slots are kept apart, that a damaged slot line resets the slot, and that the option
 * file round-trips volumes, keys and clear bits.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveDataTests : Scene {
	SaveDataCtrl NewSaveData() {
		SaveDataCtrl sc = new GameObject("TitleCtrl").AddComponent<SaveDataCtrl>();
		sc.Init();
		return sc;
	}

	[Fact]
	public void SlotIsWrittenAndReadBack() {
		SaveDataCtrl sc = NewSaveData();
		sc.LoadData(2);
		SysData.SetTroubleshooter(Option.eTroubleshooter.mayu);
		SysData.ThisData.NewStage = 3;
		SysData.ThisData.NewArea = 4;
		SysData.AddCoins(1, 5);
		sc.SaveData();

		sc.LoadData(0);
		// The fresh slot 0 still has NewStage 1, so writing slot 2 left the other slots unchanged.
		Assert.Equal(1, SysData.ThisData.NewStage);
		sc.LoadData(2);
		Assert.Equal(Option.eTroubleshooter.mayu, SysData.GetTroubleshooter());
		Assert.Equal(3, SysData.ThisData.NewStage);
		Assert.Equal(4, SysData.ThisData.NewArea);
		Assert.True(SysData.ThisData.GetCoins(1, 5));
	}

	[Fact]
	public void CorruptLineResetsTheSlot() {
		SaveDataCtrl sc = NewSaveData();
		sc.LoadData(1);
		SysData.ThisData.NewStage = 5;
		sc.SaveData();
		string path = Path.Combine(sc.GetDirPath(), "12s_GameData1.save");
		string[] lines = File.ReadAllLines(path);
		lines[2] = lines[2].Replace(",", ",x", System.StringComparison.Ordinal);
		File.WriteAllLines(path, lines);

		sc.LoadData(1);
		Assert.Equal(1, SysData.ThisData.NewStage);
		// The slot is reset to new-game values, yet it still counts as loaded.
		Assert.True(sc.FlagLoaded);
	}

	[Fact]
	public void OptionFileKeepsVolumesKeysAndEveryClearBit() {
		SaveDataCtrl sc = NewSaveData();
		Option.VolumeBGM = 3;
		Option.KeyBtnA = KeyCode.Q;
		Option.InfoClear = Option.SET_MASK_CLEAR_ALL;
		sc.SaveOption();
		// Changing every value after the save shows that LoadOption really reads them back from
		// the file.
		Option.VolumeBGM = 9;
		Option.KeyBtnA = KeyCode.V;
		Option.InfoClear = 0;

		sc.LoadOption();
		Assert.Equal(3, (int)Option.VolumeBGM);
		Assert.Equal(KeyCode.Q, Option.KeyBtnA);
		// The all-clear mask is read back as 0b1111_0000.
		Assert.Equal(0b1111_0000, Option.InfoClear);
	}
}
