using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// The game scene. The GameController object comes first, since GameProc refreshes InfoKey for
/// the rest; StageCtrl comes before the story scene and the pause menu, so that the heroes that
/// StageProc makes under it take no key that closes either; the pause menu's panels come before
/// the menu, as in the title scene. Sizes come from
/// World and the StageDataNN lines: a screen is World.SIZE_1MAP wide; the ground prefab sits at
/// -4.7 (stage 1 raises it by 0.5) with its top at World.POS_BTM_Y, where the heroes stand 0.3
/// above it at -2.55; stage 1's ground has a one-block hole in its middle (areas 3 and 6, "1マスの穴",
/// put only that ground at 0; area 1 slides two of them to +/-11 to keep the holes off screen);
/// pieces are one block wide and 0.6 high (stage 1 area 2 hands out seven, "ジャングルの設定(７つ)",
/// for the 4.35 from the ground line up to its goal); spikes sit at POS_BTM_Y - 0.25 (-2.0 - 1.1);
/// steps are one unit high (area 9 stands the hero at -2.1 on a step at -2.9); the top rim starts at 2.75,
/// the height that StageProc keeps the hero under, and the bottom one at World.POS_DLINE_Y.
/// Where an area places no ground, the floor is drawn on its backdrop (see Floor), its top
/// HeroH / 2 under where the area stands the hero: stage 2's areas 0-8 and stage 6 area 0 at -2.55
/// (stage 6 area 0 drops her there to its goal, key and coin), stage 5's areas 5-9 at -2.7, stage 6
/// area 1 at -2.38 and area 6 at 1.8 from the left edge (mtr02 -6, coin -5.5) to her; stage 4
/// area 0's boxes stand at -2.83, as on gnd04_01 in its areas 2 and 3.
/// </summary>
public static class GameScene {
	const float GroundY = -4.7f + 0.5f, GroundPrefabY = -4.7f, HeroH = 0.6f, HeroW = 0.5f, RimTopY = 2.75f;
	const float PieceW = 1f, PieceH = 0.6f;
	const float StompPower = 10f;		// the specials hit as hard as a stomp (BaseEnemy.DMG_STAMP_CH)
	static readonly float GroundW = World.SIZE_2MAP, GroundH = 2 * (World.POS_BTM_Y - GroundY);

	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	static readonly Dictionary<Regex, string> specs = new Dictionary<Regex, string>();

	/// <summary>
	/// Area objects by field name, and the parts that their scripts use by "owner.field": the first
	/// pattern that matches makes the object. A part row with ^ in its spec makes a child of each
	/// owner, any other row one shared prefab; a part with no row reuses a same-named area object,
	/// else it is a sound (se*) or a blank placeholder. O(pattern, spec, scripts) is read by Obj.
	/// </summary>
	static readonly (Regex name, Func<string, GameObject> make)[] kinds = {
		(new Regex(@"^back0(2_0[12]|2_10|6_01)$"), n => Floor(Back(n), 0, World.POS_BTM_Y)),
		(new Regex(@"^back04_01$"), n => Floor(Back(n), 0, GroundPrefabY + GroundH / 2)),
		(new Regex(@"^back05_(03|10)$"), n => Floor(Back(n), 0, -2.7f - HeroH / 2)),
		(new Regex(@"^back06_02$"), n => Floor(Back(n), 0, -2.38f - HeroH / 2)),
		(new Regex(@"^back06_03$"), n => Floor(Back(n), 0, 1.8f - HeroH / 2, -World.SIZE_HALFMAP, HeroW / 2)),
		(new Regex(@"^back\d"), Back),
		O(@"^(kbk01|fh\w+)PA(\d)$", "piece NumPA=No$2", typeof(ObjFHPA)),
		O(@"^blks_\w+$", "piece", typeof(TblkCtrl)),
		O(@"^pBall$", "piece", typeof(ballS06HCtrl)),
		(new Regex(@"^(kbk\d+(y|PA\d)?|dnb0\dy?|wf01y?|tgFh01y?|fh(?!Usi02$)\w+|blks_\w+|bBall|pBall)$"), Piece),
		(new Regex(@"^ground1_0$"), n => Ground(n, 1f)),
		// stage 5 area 1 leaves it in place and stands the hero at -2.6, area 0 puts it at -0.4 and her at -0.47
		(new Regex(@"^gnd05_01$"), n => Floor(Area(n), -2.53f, -0.37f)),
		// stage 6 area 9 puts it at -3.5 and the hero at -2.8 on it: its top is at -3.1
		(new Regex(@"^bGnd_DM$"), n => Solid(n, NameTag.step, GroundW, 0.8f, -3.5f)),
		// the small floor, a column: stage 4 stands the hero 3.46 over it (area 6 at -5.5, 2.36 on the one at -5.8, -1.1;
		// area 7 at 5.8, -1.74 on the one at 5.8, -5.2), its area 7 lays two 1.4 apart and area 9 a block beside it
		(new Regex(@"^bk04_gnd1S$"), n => Solid(n, NameTag.step, 1.4f, 2 * (3.46f - HeroH / 2), 0f)),
		(new Regex(@"(?i)ground|gnd"), n => Ground(n, 0f)),
		O(@"^stepMv\w+_01$", "B:1.6,0.4 #stepMove MoveKind=Local MoveDirec=Hor PosMin=-1.5 PosMax=1.5 PicPerSec=1", typeof(ObjRoundTrip)),
		O(@"^stepMv\w+_02$", "B:1.6,0.4 #stepMove MoveKind=Local MoveDirec=Hor PosMin=-4 PosMax=0 PicPerSec=1", typeof(ObjRoundTrip)),
		// five blocks of 0.8 ("1ブロックkakudai0.8") across or up: stage 5 area 3 stands the hero at 2.8 on one at 2.1,
		// 2.1 left of its middle; the one that area 2 leaves in place is under her start (-3.5) and its units (-4.55, -1.5)
		O(@"^step05X5$", "B:4,0.8 at:-3,-3 #step"),
		O(@"^step05Y5$", "B:0.8,4 #step"),
		// n blocks laid 1 apart (stage 5 area 4), which stands the hero at -2.28 on them at -3
		O(@"^stepBl05X(\d)$", "B:$1,0.84 #step"),
		(new Regex(@"^(step|TreeStep)"), n => Solid(n, NameTag.step, 1.6f, 1f, World.POS_BTM_Y + 0.5f)),
		// stage 6 area 5 stands the hero at 2.3 on it at 1.6; area 3 puts bkstp06_v1 at its right end (4.4 + 0.8)
		(new Regex(@"^bkstp06_h2$"), n => Solid(n, NameTag.step, 1.6f, 0.8f, 0f)),
		(new Regex(@"^toge"), n => With<ObjDanger>(Solid(n, NameTag.Untagged, n == "toge01" ? 1f : 1.6f, 0.5f, World.POS_BTM_Y - 0.25f))),
		// 0.8 across, inside the lock where stage 6 area 8 puts goal08g (5.4, 1.8 in the block at 5.5, 1.98)
		(new Regex(@"^goal"), n => With<GoalProc>(Trigger(Area(n), 0.8f, 0.8f, NameTag.goal))),
		(new Regex(@"^coin"), Coin),
		// home
		O(@"^objSofa01$", "T:1.2,1", typeof(ObjSofaCtrl)),
		O(@"\.goHuki$", "^ at:0,1.5", typeof(Animator), typeof(HukiCtrl)),
		O(@"\.ss_yaz[LRTB]$", "^ MoveKind=Local PosMin=-0.05 PosMax=0.05 PicPerSec=0.2", typeof(ObjRoundTrip), typeof(ObjSetAlpha)),
		O(@"\.(txt_Stage|goHukiArea|coinStar)$", "^"),
		O(@"\.txtNum\d$", ""),
		O(@"^objSuiso01$", "T:1,1.5", typeof(MoveAreaCtrl)),
		O(@"^keyEnd01$", "T:1,1", typeof(KeyEndCtrl)),
		O(@"^objMem00$", "T:1,1 kindMem=mem00None", typeof(ObjMemCtrl)),
		O(@"^(egt01|kmr01)\.goMem$", "^ at:0,1.2 T:1,1 kindMem=${1:egt01=mem02Egt,kmr01=mem01Kmr}", typeof(ObjMemCtrl)),
		O(@"^(czh02|mtr01|Bike01)$", "T:1,1 kindMem=${1:czh02=mem03Czh,mtr01=mem09Mtr,Bike01=mem08Byk} typeSet=StageEnum " +
			"numENStg00=A1_Mtr numENStg02=A3_Czh numENStg03=A6_Bike numENStg04=A0_Mtr numENStg05=${1:czh02=A9_Czh,mtr01=A9_Mtr,Bike01=A9_Bike}",
			typeof(ObjMsgCtrl), typeof(ObjMemCtrl)),
		// residents, boards and signs: messages
		O(@"^obj_board(0\d)?$", "T:1,1 type=objBoard01", typeof(ObjMsgCtrl), typeof(msgObjCtrl)),
		O(@"^(obj_msgObjIV|nonMob|obkNEv|ScoreBd|kmrB01)$", "T:1,1 type=${1:obj_msgObjIV=objIV,nonMob=objNon,obkNEv=objObkN,ScoreBd=objScoreB,kmrB01=objKmrB}",
			typeof(ObjMsgCtrl), typeof(msgObjCtrl)),
		O(@"^(schHm01|khaHm01|myuHm01|rgaHm01|ImtHm01|cpnHm01|aoHm01|ptsrHm01)$", "T:1,1 typeSet=StageEnum numENStg00=${1:schHm01=A0_SchHm_Kha," +
			"khaHm01=A0_KhaHm_Sch,myuHm01=A0_MyuHm_Sch,rgaHm01=A1RgaHm_Sch,ImtHm01=A0_Imt,cpnHm01=A0_Cpn,aoHm01=A0_Ao,ptsrHm01=A1_Ptsr} numENStg05=${1:ImtHm01=A9_Imt}", typeof(ObjMsgCtrl)),
		O(@"^(karihura01|bk_hsk0\d|ao01|bns01|utz|gjm0\d|bk03BTkm)$", "T:1,1 typeSet=StageEnum numENStg01=${1:karihura01=A6_krifura,bk_hsk01=A6_bk_hsk} " +
			"numENStg02=${1:karihura01=A6_krifura,bk_hsk02=A4_bk_hsk,ao01=A0_Ao,bns01=A0_Bns} numENStg03=A4_Tkm numENStg04=A1_bk_hsk numENStg05=A9_Bns " +
			"numENStg06=${1:utz=A0_Utz,gjm01=A7_Gjm,gjm02=A8_Gjm,bk_hsk06=A0_bk_hsk} numENStg07=A7_Gjm", typeof(ObjMsgCtrl)),
		// enemies, bosses and their parts
		O(@"^mau$", "T:1.2,0.8 typeSet=StageEnum numENStg01=A9_Mau", typeof(mauCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjHitStop), typeof(ObjMsgCtrl)),
		O(@"\.AtkEfc$", "^ T:0.9,0.5,0,-0.5 #Efc Kind=AtkE", typeof(ObjEfc)),
		O(@"\.(Sheep|goal09a)$", "T:1,1 #goal", typeof(GoalProc)),
		O(@"\.(goEfcDnf|EfcDnf)$", "", typeof(EfcDnfProc)),
		O(@"\.efcDnfStar$", "", typeof(EfcDnfStarCtrl)),
		O(@"^kurione01$", "T:0.6,0.6 at:0,-2.5", typeof(kurCtrl), typeof(Animator), typeof(Rigidbody2D), typeof(ObjPLSeek)),
		O(@"^kmr01$", "T:0.8,0.6 at:0,-2.5 type=objKmr", typeof(KmrCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjMsgCtrl), typeof(msgObjCtrl)),
		O(@"^Anmr01$", "T:0.8,0.6 type=objAnmr", typeof(AnmrCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjMsgCtrl), typeof(msgObjCtrl)),
		O(@"\.(ObjCharHit|goHit)$", "^ T:0.8,0.2,0,0.4", typeof(ObjCharHitCtrl)),
		O(@"^egt01$", "T:0.6,0.6 type=objWarp", typeof(EgtCtrl), typeof(ObjMsgCtrl), typeof(msgObjCtrl)),
		O(@"^OriSw0\d$", "T:1,0.3 at:0,-2.7", typeof(OriSwCtrl), typeof(Animator)),
		O(@"\.goOri$", "^ B:1,0.5 at:0,2 #step", typeof(Rigidbody2D)),
		O(@"^mtr02$", "T:1,1", typeof(mtr02Ctrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjWStdRun), typeof(Rigidbody2D)),
		O(@"^bln01_\w$", "T:0.6,0.6", typeof(bln01Ctrl), typeof(Animator)),
		O(@"^(oriK|blk01_keys\d+)$", "B:1,1 T:1.2,1.2 #step", typeof(OriKCtrl)),
		O(@"^key01$", "T:0.4,0.4 #Efc Kind=Key", typeof(KeyCtrl), typeof(ObjPLSeek), typeof(ObjEfc)),
		O(@"^okm01$", "T:0.8,0.7 B:0.6,0.6 g:1", typeof(okmCtrl), typeof(Animator), typeof(Rigidbody2D), typeof(ObjPLSeek)),
		O(@"\.goHitJumpEnm$", "^ T:0.5,0.1,0,-0.3", typeof(HitJumpProc)),
		O(@"\.(goSdw|goVisY|goVisR|goEfcObj|mugen|goTxt\w+|blk\d|goMem)$", "^"),
		O(@"^ufo0?2$", "T:0.8,0.6", typeof(ufo02Ctrl), typeof(ObjWStdRun), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^czh01$", "", typeof(CzhCtrl), typeof(Animator)),
		O(@"^(objKbk01|objDnb02)$", "B:1,1 #step"),
		// 0.5 apart in its rows (stage 7 area 5, stage 3 area 9), low enough for stage 7 area 5 to stand the hero
		// at 2.42 on the one at 1.9, as stage 4 area 4 stands objDnb02 0.7 above one
		O(@"^blk01_Non_Obj$", "B:0.5,0.4 #step"),
		// nonBoss's bar, seven blocks between its walls at x +/-1.5, over the pieces that start under it at (0, 3)
		O(@"^blk01_X7$", "B:3.5,0.3 #step"),
		O(@"^(blk01_(X\w*|Ori|ball_\w+))$", "B:0.5,0.5 #step"),
		O(@"^blk01_Wall_\w$", "B:0.5,2 #Wall"),
		O(@"^(objKbk01|bBall01)PA(\d)$", "B:1,1 #step NumPA=No$2", typeof(ObjFHPA)),
		O(@"^bk03_gt_(L|R)$", "T:0.5,3 at:${1:L=-6.3,R=6.3},-1 SetPos=${1:L=5.5,R=-5.5},-1.7 FlagExitLeft=${1:L=true,R=false}", typeof(GateCtrl)),
		O(@"^WarpZone\w+$", "T:1,1", typeof(WarpZoneCtrl)),
		(new Regex(@"\.goWarp(Zone|Exit)$"), n => AreaObj(n.EndsWith("Exit") ? "warpExit" : "WarpZone02")),		// the tank's: the stages' own
		O(@"^objDkE$", "T:0.6,0.6", typeof(DkECtrl), typeof(ObjPLSeek)),
		O(@"^rtgB$", "T:1,1 typeSet=StageEnum numENStg03=A5_RtgB", typeof(rtgBCtrl), typeof(ObjMsgCtrl)),
		O(@"^rtg$", "T:1.5,1", typeof(rtgCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjHitStop)),
		O(@"\.goStep1$", "B:1.6,0.4 #stepMove", typeof(RtgHCtrl), typeof(Rigidbody2D)),
		O(@"\.goSaw$", "T:0.6,0.6 #Efc Kind=AtkE", typeof(rtgSawCtrl), typeof(ObjEfc)),
		O(@"^imt01$", "T:0.8,0.8 typeSet=StageEnum numENStg04=A6_Imt", typeof(Imt01Ctrl), typeof(EfcDown), typeof(ObjMsgCtrl)),
		// the bosses read EfcDown's flag and clear it themselves; ttr01 is downed by mtr02's bite
		O(@"^ttr01$", "T:1.2,1.2 type=Notif NameEfc=efcMtr", typeof(ttrCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjWStdRun), typeof(Rigidbody2D), typeof(EfcDown), typeof(ObjHitStop)),
		O(@"\.goHaigorei$", "^", typeof(Animator)),
		O(@"\.ttrWall$", "B:0.5,6", typeof(ttrWallCtrl), typeof(Rigidbody2D), typeof(ObjWStdRun)),
		O(@"\.nonBWall$", "B:0.5,6", typeof(nonBWallCtrl), typeof(Rigidbody2D), typeof(ObjWStdRun)),
		O(@"\.efcTtrOpt$", "T:0.5,0.5", typeof(EfcTtrOptCtrl), typeof(ObjPLSeek), typeof(Animator), typeof(Rigidbody2D)),
		O(@"^obkN0\d$", "T:0.8,0.8", typeof(obkNCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^obkK0\d$", "T:0.8,0.8", typeof(obkKCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^(ohtz_s|\w+\.goOhtz)$", "T:0.8,2", typeof(ohtz_sCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"\.efcEye$", "^", typeof(Animator)),
		// the ohtz's strike: a trigger hazard, which ends the hero and is what ikaB counts as a hit
		O(@"\.efcAtk$", "T:0.3,0.3 #Efc", typeof(Rigidbody2D), typeof(ObjDangerIsTri), typeof(ObjSelfDest)),
		// the watchers' sight, ahead of one that faces right (they mirror it): 2, as stage 4 area 4 faces its columns
		// at x -4 and 0 across 4, and its areas 2 and 3 start the hero 2 from a watcher that faces her
		O(@"^obk[NK]0\d\.goVisObj$", "^ T:2,1 at:1,0", typeof(ObjChkColl)),
		O(@"\.goVisObj$", "^ T:4,1", typeof(ObjChkColl)),
		O(@"^ikaB$", "T:2,1", typeof(ikaBCtrl), typeof(Rigidbody2D)),
		O(@"\.(goIka|ika02)$", "T:0.6,0.6", typeof(ikaCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^nonBoss$", "T:1.5,1.5", typeof(nonBCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjHitStop)),
		O(@"\.goHeart$", "T:0.6,0.6", typeof(nonBHeartCtrl), typeof(Animator), typeof(ObjPLSeek)),
		O(@"\.efcLsr$", "", typeof(EfcNonBLsrCtrl)),
		O(@"\.goEfc$", "^ T:0.5,8 hitoff #Efc Kind=AtkE off", typeof(ObjEfc)),
		O(@"^stz$", "T:0.8,0.8", typeof(stzCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjWStdRun), typeof(Rigidbody2D)),
		O(@"^flip01(R|L)$", "B:1.2,0.3 FlagLeft=${1:L=true,R=false}", typeof(FlipCtrl), typeof(Rigidbody2D)),
		O(@"^AnmBp01$", "B:0.8,0.8", typeof(ObjBump), typeof(Rigidbody2D)),
		O(@"^BallBd$", "", typeof(BallBdCtrl)),
		O(@"\.keta1$", "^", typeof(SetNumCtrl)),
		O(@"^sheep06Hg$", "T:0.8,0.8", typeof(Sheep06HCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(ObjWStdRun), typeof(Rigidbody2D)),
		O(@"\.goBall$", "T:0.5,0.5", typeof(ballS06HCtrl), typeof(Rigidbody2D)),
		O(@"\.(goObjHitPL|ObjHitPL)$", "^ T:2,1", typeof(HitPLCtrl)),
		O(@"\.goS6Txt$", "^", typeof(S6TxtCtrl)),
		O(@"^dnkLc01$", "T:0.6,0.6", typeof(dnkLcCtrl), typeof(ObjPLSeek)),
		O(@"^tr3w$", "T:1,1 typeSet=StageEnum numENStg06=A7_Tr3w", typeof(tr3wCtrl), typeof(ObjMsgCtrl)),
		// tnk01Ctrl drives it in from off the right edge (POSX_OVER_SCR)
		O(@"^tnk01$", "T:2,2 at:12,0", typeof(tnk01Ctrl), typeof(Rigidbody2D)),
		O(@"\.goHead$", "^ at:0,1", typeof(ObjPLSeek), typeof(Animator)),
		O(@"^tnk02$", "C:0.5", typeof(tnk02UniCtrl), typeof(tnk02CrownCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^demonH$", "T:0.8,0.8 typeSet=StageEnum numENStg06=A9_Dmh", typeof(DemonHCtrl), typeof(ObjPLSeek), typeof(ObjMsgCtrl)),
		O(@"\.goFlip(L|R)$", "^ T:1.2,0.3 FlagLeft=${1:L=true,R=false}", typeof(FlipDCtrl), typeof(Rigidbody2D)),
		O(@"^loopStar$", "T:0.6,0.6", typeof(loopStarCtrl), typeof(ObjPLSeek)),
		O(@"\.goDod$", "", typeof(dodCtrl), typeof(Animator)),
		O(@"\.goFadeObjLS$", ""),
		O(@"^sgr$", "T:1.2,1.2", typeof(sgrCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D)),
		O(@"^cpn01$", "K:0.8,0.8 type=Notif", typeof(cpnCtrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D), typeof(EfcDown), typeof(ObjHitStop)),
		O(@"^ash01$", "T:1,1.2 type=Notif", typeof(Ash01Ctrl), typeof(Animator), typeof(ObjPLSeek), typeof(Rigidbody2D), typeof(ObjWStdRun), typeof(ObjWJmp), typeof(EfcDown), typeof(ObjHitStop)),
		O(@"\.goHitJump$", "^ T:0.5,0.1,0,-0.55", typeof(HitJumpProc)),
		O(@"\.EfcAshHosi$", "T:0.4,0.4 #Efc Kind=AtkE", typeof(AshHosiCtrl), typeof(Rigidbody2D), typeof(ObjEfc)),
		O(@"\.efcBarrier$", "", typeof(BarrierProc), typeof(AudioSource)),
		O(@"\.efc(Mssl|B|Dnk01|OkmAtk|Uni|B_bg|Batu|Kopen|Ngam2?|N_b|LsrH|UnitMT_B)$", "T:0.3,0.3 #Efc Kind=AtkE",
			typeof(Rigidbody2D), typeof(ObjEfc), typeof(ObjSelfDest)),
		// ttr01's attacks, which it makes on itself, last until its attack ends (ttrCtrl's stsAtk01 and stsAtk02)
		O(@"\.efcTtrAtk0(\d)$", "T:0.3,0.3 #Efc Kind=AtkE Kind=Time TimeDest=${1:1=0.35,2=1}", typeof(Rigidbody2D), typeof(ObjEfc), typeof(ObjSelfDest)),
		// mtr02's bite hurts the enemies, as hard as a stomp, for the rest of the bite (mtr02Ctrl.TIME_ANM_ATK - TIME_ATK_EFC)
		O(@"\.efcMtr$", $"T:0.3,0.3 #Efc Kind=AtkP Power={StompPower} Name=efcMtr Kind=Time TimeDest=0.417", typeof(ObjEfc), typeof(ObjSelfDest)),
	};
	static (Regex, Func<string, GameObject>) O(string pattern, string spec, params Type[] scripts) {
		Regex r = new Regex(pattern);
		specs[r] = spec;
		return (r, n => Obj(n, Spec(r, n), scripts));
	}

	public static void Build() {
		made.Clear();
		GameObject gc = Make("GameCtrl", null, typeof(GameProc), typeof(SaveDataCtrl), typeof(FadeCtrl), typeof(GCAreaProc),
			typeof(UIMsgCtrl), typeof(SeCtrlForGP), typeof(MemImgCtrl), typeof(GamePadProc));
		gc.tag = NameTag.GameController;
		GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(CmrCtrl), typeof(ObjShake));
		cam.tag = NameTag.MainCamera;
		cam.transform.position = new Vector3(0, 0, -10);
		cam.GetComponent<Camera>().orthographicSize = CmrCtrl.SIZE_DEFAULT;

		GameObject stage = Make("StageCtrl", null, typeof(StageProc), typeof(ClrCtrl), typeof(StageData00), typeof(StageData01),
			typeof(StageData02), typeof(StageData03), typeof(StageData04), typeof(StageData05), typeof(StageData06), typeof(StageData07));
		foreach (string child in new[] { "Objects", "FHs", "Players" }) Make(child, stage);
		GameObject evGo = Make("EventCtrl", null, typeof(EventProc), typeof(EvAshCtrl));

		GameObject rimTop = Rim("RimTop", true, new Vector3(0, RimTopY + 1), new Vector2(World.SIZE_1MAP, 2));
		Rim("RimBottom", false, new Vector3((World.POS_WALLSD_L + World.POS_WALLSD_R) / 2, World.POS_DLINE_Y - 0.5f),
			new Vector2(World.POS_WALLSD_R - World.POS_WALLSD_L, 1));

		GameObject canvas = Make("Canvas", null);
		GameObject folderSE = Make("FolderSE", null);

		GameProc gp = gc.GetComponent<GameProc>();
		gp.goStageCtrl = stage;
		gp.goEventCtrl = evGo;
		gp.goRimTop = rimTop;
		GameObject bgm = Prefab("BGMPlayer", typeof(BGMPlayerCtrl));
		Fill(bgm.GetComponent<BGMPlayerCtrl>(), n => {
			GameObject t = Prefab(n, typeof(AudioSource), typeof(BGMCtrl));
			t.GetComponent<AudioSource>().loop = true;
			t.GetComponent<BGMCtrl>().timeRoopEnd = 120f;
			return t;
		});
		gp.goBGMPlayer = bgm;
		gc.GetComponent<FadeCtrl>().fade = Prefab("Fade", typeof(SpriteRenderer));
		SeCtrlForGP seGP = gc.GetComponent<SeCtrlForGP>();
		seGP.FolderSE = folderSE;
		Fill(seGP, Se);

		UIMsgCtrl msg = gc.GetComponent<UIMsgCtrl>();
		msg.goImageMsgL = Add<Image>("ImageMsgL", canvas);
		msg.goTextMsgL = Add<Text>("TextMsgL", msg.goImageMsgL.gameObject);
		msg.goImageMsgR = Add<Image>("ImageMsgR", canvas);
		msg.goTextMsgR = Add<Text>("TextMsgR", msg.goImageMsgR.gameObject);
		MemImgCtrl mem = gc.GetComponent<MemImgCtrl>();
		mem.dirCanvas = canvas;
		FillAll<Image>(mem, n => Host.Prefab(Add<Image>(n, null).gameObject).GetComponent<Image>());

		StageProc sp = stage.GetComponent<StageProc>();
		sp.dirCanvas = canvas;
		GameObject next = Prefab("ImgNext", typeof(SpriteRenderer), typeof(NextCtrl));
		Fill(next.GetComponent<NextCtrl>(), n => Prefab(n, typeof(SpriteRenderer)));
		sp.goImgNext = next;
		sp.goDropFHIcon = Prefab("DropFHIcon", typeof(SpriteRenderer));
		sp.goImgEmpty = Prefab("ImgEmptyFH", typeof(SpriteRenderer));
		sp.goObjEnding = Prefab("ObjEnding", typeof(EndingProc));
		Fill(sp.goObjEnding.GetComponent<EndingProc>(), n => Prefab(n, typeof(SpriteRenderer)));
		sp.char_sch = Hero("char_sch", NameTag.Player);
		sp.char_kha = Hero("char_kha", NameTag.Player, typeof(CharKha));
		sp.char_myu = Hero("char_myu", NameTag.Player, typeof(CharMyu));
		sp.char_rga = Hero("char_rga", NameTag.Player, typeof(CharRga));
		Specials(sp);
		foreach (StageDataBase data in stage.GetComponents<StageDataBase>()) Fill(data, AreaObj);

		ClrCtrl clr = stage.GetComponent<ClrCtrl>();
		FillAll<Image>(clr, n => {
			Image img = Add<Image>(n, canvas);
			if (n != "goImageClrText") img.gameObject.AddComponent<Animator>();
			return img;
		});
		clr.goClrRing = Effect("ClearRing");
		clr.goMissRing = Effect("MissRing");

		EventProc ev = evGo.GetComponent<EventProc>();
		ev.goWindow = Make("EventWindow", canvas, typeof(Image));
		ev.goTextName = Add<Text>("TextEvName", ev.goWindow);
		ev.goTextMsg = Add<Text>("TextEvMsg", ev.goWindow);
		foreach (FieldInfo f in typeof(EventProc).GetFields())
			if (f.FieldType == typeof(Image[])) {
				Image[] faces = new Image[4];
				for (int i = 0; i < faces.Length; i++) faces[i] = Face(f.Name + "_" + i);
				f.SetValue(ev, faces);
			}
		FillAll<Image>(evGo.GetComponent<EvAshCtrl>(), Face);

		PauseMenu(gp, canvas, folderSE);
	}

	/// <summary>The pause menu, with blank info and new-game panels that the game scene never opens.</summary>
	static void PauseMenu(GameProc gp, GameObject canvas, GameObject folderSE) {
		GameObject infoGo = Panel("InfoCtrl"), newGameGo = Panel("NewGameCtrl");
		MenuProc menu = Menu("MenuCtrl", false, canvas, folderSE, infoGo, newGameGo);
		menu.infoCtrl = infoGo;
		menu.newGameCtrl = newGameGo;
		gp.menuCtrl = menu.gameObject;
	}

	/// <summary>A hero: run, jump, hit stop and a body with no friction, with the ground sensor on a child.</summary>
	static GameObject Hero(string name, string tag, params Type[] extra) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(CapsuleCollider2D),
			typeof(ObjData), typeof(ObjWStdRun), typeof(ObjWJmp), typeof(ObjHitStop), typeof(CharCtrl));
		foreach (Type t in extra) go.AddComponent(t);
		go.tag = tag;
		go.layer = NameLyr.Char;
		go.GetComponent<Rigidbody2D>().gravityScale = CharCtrl.GRAVI_DEFAULT;
		go.GetComponent<CapsuleCollider2D>().size = new Vector2(HeroW, HeroH);
		go.GetComponent<CapsuleCollider2D>().sharedMaterial = new PhysicsMaterial2D { friction = 0 };		// the run brakes by itself
		GameObject hit = Make("HitJump", go, typeof(HitJumpProc));
		hit.tag = NameTag.hitJump;
		Trigger(hit, HeroW * 0.8f, 0.1f).offset = new Vector2(0, -HeroH / 2);
		ObjWJmp jmp = go.GetComponent<ObjWJmp>();
		jmp.goHitJump = hit;
		jmp.goSdw = Make("Shadow", go, typeof(SpriteRenderer));
		CharCtrl cc = go.GetComponent<CharCtrl>();
		cc.goImt = Prefab("Imt", typeof(SpriteRenderer), typeof(ObjData));
		cc.NonMissPict = Effect("NonMissPict");
		return go;
	}

	/// <summary>The specials: kyoha's net, mayu's Ayu, ringo's box and the ribbon over her.</summary>
	static void Specials(StageProc sp) {
		GameObject net = Prefab("Ngam", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(ngamCtrl), typeof(ObjEfc));
		net.tag = NameTag.Efc;
		net.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		Trigger(net, 0.5f, 0.5f);
		net.GetComponent<ngamCtrl>().pSpeed = 6f;
		net.GetComponent<ngamCtrl>().pTime = 0.5f;
		net.GetComponent<ObjEfc>().Kind = ObjEfc.eKind.AtkP;
		net.GetComponent<ObjEfc>().Power = StompPower;
		sp.char_kha.GetComponent<CharKha>().goNgam = net;

		CharMyu myu = sp.char_myu.GetComponent<CharMyu>();
		myu.goAyu = Hero("Ayu", NameTag.PLEX, typeof(AyuCtrl));
		myu.goMissRing = Effect("AyuMissRing");

		GameObject box = Prefab("RBox", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(RBoxCtrl));
		box.tag = NameTag.rBox;
		box.GetComponent<BoxCollider2D>().size = new Vector2(HeroW, HeroH);		// she rides it: her own size
		GameObject exp = Effect("RBoxExp", typeof(CircleCollider2D), typeof(ObjEfc));
		exp.tag = NameTag.Efc;
		exp.GetComponent<CircleCollider2D>().isTrigger = true;
		exp.GetComponent<ObjEfc>().Power = StompPower;
		box.GetComponent<RBoxCtrl>().goExp = exp;
		CharRga rga = sp.char_rga.GetComponent<CharRga>();
		rga.rBox = box;
		GameObject icon = Make("RBoxIcon", sp.char_rga, typeof(RBoxIconCtrl));
		icon.transform.localPosition = new Vector3(0, HeroH);
		RBoxIconCtrl ribbon = icon.GetComponent<RBoxIconCtrl>();
		Fill(ribbon, n => { GameObject r = Make(n, icon, typeof(SpriteRenderer)); r.SetActive(false); return r; });
		rga.rBoxIcon = icon;
	}

	static GameObject AreaObj(string name) {
		if (made.TryGetValue(name, out GameObject go)) return go;
		foreach (var k in kinds) if (k.name.IsMatch(name)) return made[name] = k.make(name);
		return made[name] = Area(name);
	}

	/// <summary>A public GameObject field of a placed script (see kinds).</summary>
	static GameObject Part(GameObject owner, string field) {
		string key = owner.name + "." + field;
		foreach (var k in kinds)
			if (k.name.ToString().Contains(@"\.") && k.name.IsMatch(key)) {
				if (Array.IndexOf(Spec(k.name, key).Split(' '), "^") >= 0) {
					GameObject child = k.make(key);
					child.transform.SetParent(owner.transform, false);
					return child;
				}
				if (!made.TryGetValue("." + field, out GameObject part)) made["." + field] = part = k.make(key);
				return part;
			}
		foreach (var k in kinds) if (k.name.IsMatch(field)) return AreaObj(field);
		if (Regex.IsMatch(field, "^se[A-Z]")) return Se(field);
		return made.TryGetValue("." + field, out GameObject blank) ? blank
			: made["." + field] = Obj(field, "", new[] { typeof(Rigidbody2D), typeof(ObjSelfDest) });
	}

	static string Spec(Regex pattern, string name) {
		Match m = pattern.Match(name);
		string spec = specs.TryGetValue(pattern, out string s) ? s : "";
		spec = Regex.Replace(spec, @"\$\{(\d):([^}]*)\}", x => {
			foreach (string kv in x.Groups[2].Value.Split(','))
				if (kv.Split('=')[0] == m.Groups[int.Parse(x.Groups[1].Value)].Value) return kv.Split('=')[1];
			return "";
		});
		return Regex.Replace(spec, @"\$(\d)", x => m.Groups[int.Parse(x.Groups[1].Value)].Value);
	}

	/// <summary>
	/// Builds a row of kinds. Spec tokens: piece (a falling piece), T:w,h[,x,y] a trigger box,
	/// B:w,h[,x,y] a solid box, K:w,h a trigger capsule, C:r a trigger circle, #tag, at:x,y its
	/// (local) position, g:s a dynamic body with that gravity (else a kinematic one), off (inactive),
	/// hitoff (its colliders off), ^ (a child of its owner), Field=Value (on each script of it that has that field).
	/// </summary>
	static GameObject Obj(string name, string spec, Type[] scripts) {
		string field = name.Substring(name.LastIndexOf('.') + 1);
		string[] tokens = spec.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject go = Array.IndexOf(tokens, "piece") >= 0 ? Piece(field) : Area(field);
		foreach (Type t in scripts) if (go.GetComponent(t) == null) go.AddComponent(t);
		Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
		if (rb != null && go.GetComponent<FHCtrl>() == null) { rb.bodyType = RigidbodyType2D.Kinematic; rb.gravityScale = 0; }
		foreach (string t in tokens) {
			string[] v = t.Substring(t.IndexOf(':') + 1).Split(',');
			float F(int i) => i < v.Length ? Num(v[i]) : 0;
			if (t.StartsWith("T:") || t.StartsWith("B:")) {
				BoxCollider2D box = Trigger(go, F(0), F(1));
				box.isTrigger = t[0] == 'T';
				box.offset = new Vector2(F(2), F(3));
			}
			else if (t.StartsWith("K:")) { CapsuleCollider2D c = go.AddComponent<CapsuleCollider2D>(); c.size = new Vector2(F(0), F(1)); c.isTrigger = true; }
			else if (t.StartsWith("C:")) { CircleCollider2D c = go.AddComponent<CircleCollider2D>(); c.radius = F(0); c.isTrigger = true; }
			else if (t.StartsWith("#")) go.tag = t.Substring(1);
			else if (t.StartsWith("at:")) go.transform.localPosition = new Vector3(F(0), F(1));
			else if (t.StartsWith("g:")) { rb.bodyType = RigidbodyType2D.Dynamic; rb.gravityScale = F(0); }
			else if (t == "off") go.SetActive(false);
			else if (t == "hitoff") foreach (Collider2D c in go.GetComponents<Collider2D>()) c.enabled = false;
			else if (t.Contains("=")) Set(go, t.Substring(0, t.IndexOf('=')), t.Substring(t.IndexOf('=') + 1));
		}
		foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>()) {
			Fill(c, f => Part(go, f));
			FillAll<Text>(c, f => Add<Text>(f, go));
		}
		return go;
	}

	static float Num(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

	/// <summary>Sets the named public field on each component that has it, when the value parses as its type.</summary>
	static void Set(GameObject go, string name, string value) {
		if (value == "") return;
		foreach (Component c in go.GetComponents<Component>()) {
			FieldInfo f = c.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
			if (f == null) continue;
			Type t = f.FieldType;
			string[] xy = value.Split(',');
			if (t.IsEnum) { if (Enum.TryParse(t, value, out object e)) f.SetValue(c, e); }
			else if (t == typeof(Vector2)) f.SetValue(c, new Vector2(Num(xy[0]), Num(xy[1])));
			else f.SetValue(c, Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	static GameObject Area(string name, params Type[] comps) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(ObjData));
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	/// <summary>A backdrop with its far layers B and C, which BackCtrl slides with the camera.</summary>
	static GameObject Back(string name) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(BackCtrl));
		BackCtrl back = go.GetComponent<BackCtrl>();
		back.goBackB = Make("BackB", go, typeof(SpriteRenderer));
		back.goBackC = Make("BackC", go, typeof(SpriteRenderer));
		return go;
	}

	/// <summary>A falling piece: starts weightless, FHCtrl steers it and gives it gravity once set.</summary>
	static GameObject Piece(string name) {
		GameObject go = Area(name, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(ObjSptStepMove), typeof(FHCtrl));
		go.tag = NameTag.FH;
		go.layer = NameLyr.FH;
		go.GetComponent<Rigidbody2D>().gravityScale = 0;
		go.GetComponent<BoxCollider2D>().size = new Vector2(PieceW, PieceH);
		FHCtrl fh = go.GetComponent<FHCtrl>();
		fh.efcFHStop = Effect("EfcFHStop");
		fh.efcFHBackFlow = Effect("EfcFHBackFlow");
		return go;
	}

	/// <summary>A solid resting on the ground line, where a line that gives only x leaves it.</summary>
	static GameObject Solid(string name, string tag, float w, float h, float y) {
		GameObject go = Area(name, typeof(BoxCollider2D));
		go.transform.position = new Vector3(0, y);
		go.tag = tag;
		go.layer = NameLyr.Ground;
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	/// <summary>
	/// Puts go at y with the floor drawn on it: a box a step deep with its top at y + top, across
	/// the ground's width or from span[0] to span[1].
	/// </summary>
	static GameObject Floor(GameObject go, float y, float top, params float[] span) {
		float x0 = span.Length > 0 ? span[0] : -GroundW / 2, x1 = span.Length > 0 ? span[1] : GroundW / 2;
		go.transform.position = new Vector3(0, y);
		go.tag = NameTag.step;
		go.layer = NameLyr.Ground;
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(x1 - x0, 1);
		box.offset = new Vector2((x0 + x1) / 2, top - 0.5f);
		return go;
	}

	/// <summary>The ground: two slabs either side of the hole, if it has one.</summary>
	static GameObject Ground(string name, float hole) {
		if (hole == 0) return Solid(name, NameTag.step, GroundW, GroundH, GroundPrefabY);
		GameObject go = Solid(name, NameTag.step, (GroundW - hole) / 2, GroundH, GroundPrefabY);
		BoxCollider2D left = go.GetComponent<BoxCollider2D>(), right = go.AddComponent<BoxCollider2D>();
		left.offset = new Vector2(-(GroundW + hole) / 4, 0);
		right.offset = -left.offset;
		right.size = left.size;
		return go;
	}

	static GameObject Coin(string name) {
		GameObject go = Area(name, typeof(Animator), typeof(CoinCtrl));
		Trigger(go, 0.5f, 0.5f);
		go.GetComponent<CoinCtrl>().goClrRing = Effect("CoinRing");
		return go;
	}

	static GameObject Rim(string name, bool top, Vector3 pos, Vector2 size) {
		GameObject go = Make(name, null, typeof(SpriteRenderer), typeof(RimProc));
		go.tag = NameTag.rim;
		go.layer = NameLyr.Rim;
		go.transform.position = pos;
		go.GetComponent<RimProc>().flagTopRim = top;
		Trigger(go, size.x, size.y);
		return go;
	}

	static BoxCollider2D Trigger(GameObject go, float w, float h) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = true;
		return box;
	}
	static GameObject Trigger(GameObject go, float w, float h, string tag) {
		Trigger(go, w, h);
		go.tag = tag;
		return go;
	}
	static GameObject With<T>(GameObject go) where T : Component {
		go.AddComponent<T>();
		return go;
	}

	/// <summary>An effect prefab that removes itself after half a second.</summary>
	static GameObject Effect(string name, params Type[] comps) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(ObjSelfDest));
		foreach (Type t in comps) go.AddComponent(t);
		ObjSelfDest d = go.GetComponent<ObjSelfDest>();
		d.Kind = ObjSelfDest.eKind.Time;
		d.TimeDest = 0.5f;
		return go;
	}

	static Image Face(string name) {
		Image img = Add<Image>(name, null);
		img.gameObject.AddComponent<UICharCtrl>();
		UICharCtrl ui = img.GetComponent<UICharCtrl>();
		ui.PosYOut = 600f;
		ui.PosYSet = 0f;
		Host.Prefab(img.gameObject);
		return img;
	}

	/// <summary>Sets every unset public GameObject field of the script from its name.</summary>
	static void Fill(Component c, Func<string, GameObject> make) => FillAll(c, make);
	static void FillAll<T>(Component c, Func<string, T> make) where T : UnityEngine.Object {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(T) && (f.GetValue(c) as T) == null) f.SetValue(c, make(f.Name));
	}
}
