using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

/// <summary>Enemies, bosses and gimmicks on their prefabs, as the game scene places them.</summary>
public class EnemyTests : Play {

	[Fact]
	public void BallBoardCountsThePieces() {
		Continue(6, 2, 7, 7);
		SetNumCtrl board = InStage<SetNumCtrl>()[0];
		Assert.Equal((GameInfo.CountFH % 10).ToString(), board.txtNum.text);
		int before = GameInfo.CountFH;
		Hold(() => GameInfo.CountFH != before, 600, DownArrow);
		Frames(2);
		Assert.Equal((GameInfo.CountFH % 10).ToString(), board.txtNum.text);
	}

	[Fact]
	public void StompedEnemyLosesItsHpAndIsDefeated() {
		Continue(5, 4, 6, 6, mode: Option.GemeModes.Goat);
		int enemies = InStage<ikaCtrl>().Length;
		for (int i = 0; i < 15; i++) { Press(C); Frames(4); }
		HoldFor(1, LeftArrow, C);
		HoldFor(12, LeftArrow);
		Until(() => InStage<ikaCtrl>().Length < enemies, 300);
		Assert.NotEmpty(InStage<EfcDnfProc>());
	}
}
