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

	/// <summary>Puts the hero at rest at the position.</summary>
	static void Place(Vector3 pos) {
		Player.transform.position = pos;
		Player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}

	/// <summary>Drops the hero from just above the object, onto it.</summary>
	static void DropOnto(Component target) => Place(target.transform.position + new Vector3(0, 1f));

	[Fact]
	public void StompedEnemyLosesItsHpAndIsDefeated() {
		Continue(5, 4, 6, 6);
		int enemies = InStage<ikaCtrl>().Length;
		DropOnto(InStage<ikaCtrl>()[0]);
		Until(() => InStage<ikaCtrl>().Length < enemies, 120);
		Assert.NotEmpty(InStage<EfcDnfProc>());
	}

	[Fact]
	public void IkaBOnceItsIkaAreGoneIsBeatenByTheOhtzsStrike() {
		Continue(5, 4, 6, 6);
		foreach (ikaCtrl ika in InStage<ikaCtrl>()) {
			DropOnto(ika);
			Until(() => ika == null, 120);
		}
		ikaBCtrl boss = InStage<ikaBCtrl>()[0];
		Until(() => boss.transform.position.y == -3.7f, 60);
		// the hero stands over the boss, in the ohtz's sight, until it aims, then steps away from under the strike
		Until(() => {
			Place(new Vector3(0, 0.3f));
			return GameObject.Find("efcPre(Clone)") != null;
		}, 1200);
		Place(new Vector3(-4, -2.28f));
		Until(() => boss == null, 300);
		Assert.NotEmpty(InStage<GoalProc>());
	}

	[Fact]
	public void TurretStoppedBesideTheHeroBurstsOnceSheIsOverIt() {
		Continue(6, 3, 7, 7);
		Transform turret = InStage<dnkLcCtrl>()[0].transform;
		int Shots() => System.Array.FindAll(InStage<ObjEfc>(), e => e.name.Contains("efcDnk01") && e.transform.position.x == turret.position.x).Length;
		// beside it, the turret stops; over it, a burst starts at once
		for (int i = 0; i < 10; i++) { Place(turret.position + new Vector3(-1, 1)); Host.Step(); }
		int before = Shots();
		Until(() => { Place(turret.position + new Vector3(-1, 3)); return Shots() > before; }, 20);
	}

	[Fact]
	public void BossStruckInItsDamageWaitKeepsItsPhase() {
		Continue(3, 9, 4, 4, hero: Option.eTroubleshooter.kyoha);
		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.Char, 120);
		Frames(100);		// its opening wait
		Transform boss = InStage<rtgCtrl>()[0].transform;
		// the first net costs it a phase and puts its helmet on; the second falls in the wait after it
		for (int n = 0; n < 2; n++) {
			Place(boss.position - new Vector3(1.5f, 0));
			Press(X);
			Frames(30);
		}
		Assert.NotNull(GameObject.Find("goMet(Clone)"));
		Frames(60);
		Assert.Null(GameObject.Find("goCarMD(Clone)"));
	}

	[Fact]
	public void KyohasNetDefeatsAnEnemy() {
		Continue(5, 4, 6, 6, hero: Option.eTroubleshooter.kyoha);
		Until(() => GameInfo.ControlTgt == GameInfo.CTgt.Char, 120);
		int enemies = InStage<ikaCtrl>().Length;
		Place(InStage<ikaCtrl>()[0].transform.position - new Vector3(1.5f, 0));
		Press(X);
		Until(() => InStage<ikaCtrl>().Length < enemies, 60);
	}

	[Fact]
	public void WarpZoneTakesTheHeroToHerAreasExit() {
		Continue(6, 2, 7, 7);
		Player.transform.position = InStage<WarpZoneCtrl>()[0].transform.position + new Vector3(0, 1f);
		Until(() => PosY > 0, 60);
		Assert.Equal(WarpZoneCtrl.POS_6_2.x, PosX, 1);
		Frames(60);
		Assert.Equal(GameInfo.States.Game, GameInfo.State);
	}

	[Fact]
	public void StageOneBossAttacksAndBeatenLeavesTheGoal() {
		Continue(1, 9, 1, 1);
		Until(() => InStage<mauCtrl>().Length > 0, 300);
		// stomped once, it comes at the hero, who is missed and starts the area again
		DropOnto(InStage<mauCtrl>()[0]);
		Until(() => GameInfo.State != GameInfo.States.Game, 600);
		Until(() => GameInfo.State == GameInfo.States.Game && Player != null && InStage<mauCtrl>().Length > 0, 600);
		Assert.Equal(9, GameInfo.AreaNum);
		for (int i = 0; i < 40 && InStage<mauCtrl>().Length > 0; i++) {
			Until(() => Player != null, 600);
			DropOnto(InStage<mauCtrl>()[0]);
			Frames(40);
		}
		Assert.Empty(InStage<mauCtrl>());
		DropOnto(InStage<GoalProc>()[0]);
		Until(() => GameInfo.StageNum == GameInfo.SNum.Home, 600);
	}
}
