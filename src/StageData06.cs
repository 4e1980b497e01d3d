/*
 * Builds the ten screens (areas 0 to 9) of one stage as AreaInfo records, using GameObject
 * references assigned on the component. InitArea stores the player object, then calls the ten
 * builder methods in order, so each area's index in AreaDataList matches its screen number. Each
 * builder creates an AreaInfo with an area kind and an FH type, adds a background, places area
 * objects at given coordinates, queues FH items, and positions the player. Areas 0, 1, 6 and 9 add
 * mtr02 only when a memory and a clear check both pass. UpdateAreaInfo rebuilds just those four
 * areas so that the check is run again.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageData06 : StageDataBase
{
	// Canvas背景			
	public GameObject back06_01;
	public GameObject back06_02;
	public GameObject back06_10;
	public GameObject back06_03;
	public GameObject back06_20;

	//シーン解放用
	public GameObject bk06_cc;
	public GameObject bk06_shoka;
	public GameObject bk_hsk06;

	public GameObject bk06_02_ana;
	public GameObject bk06_02_annA1;
	public GameObject bk06_02_pst1;
	public GameObject bk06_02_pst2;
	public GameObject bk06_02_pst3;

	public GameObject bk06_02guide;

	// 背景用
	public GameObject bk06_LnA;
	public GameObject bk06_LnAL;
	public GameObject bk06_LnAX;
	public GameObject bk06_LnB;
	public GameObject bk06_LnBL;
	public GameObject bk06_LnC;
	public GameObject bk06_LnCL;
	public GameObject bk06_LnD;
	public GameObject bkstp06_wl;
	public GameObject bkstp06_h1;
	public GameObject bkstp06_h1L;
	public GameObject bkstp06_h2;
	public GameObject bkstp06_h3;
	public GameObject bkstp06_h4;
	public GameObject bkstp06_v1;
	public GameObject flip01R;
	public GameObject flip01L;
	public GameObject AnmBp01;
	public GameObject WarpZone01_A;
	public GameObject WarpZone01_B;
	public GameObject WarpZone02;
	public GameObject ScoreBd;
	public GameObject BallBd;

	public GameObject warpExit;

	// 背景
	public GameObject bk06_07Gnd;
	public GameObject bk06_07GndS;
	public GameObject bk06_07Erv;
	public GameObject bk06dntu;
	public GameObject bk06Isu;
	public GameObject bk06knbn;

	//フォア
	public GameObject bk_train;
	public GameObject bGnd_DM;
	public GameObject togeLongD;
	public GameObject bk06E1Wp1;
	public GameObject bk06E1Wp2;

	public GameObject objDkE;

	public GameObject demonH;


	// オブジェクト  Board●
	public GameObject pBall;
	public GameObject fhBlk01X_3;
	public GameObject coin01;

	/// <summary>
	/// goal08 is placed in areas 0, 2, 3, 6 and 7, and goal08g in areas 4, 5 and 8. Areas 1 and 9
	/// have neither.
	/// </summary>
	public GameObject goal08;	//ゴール
	public GameObject goal08g;	//ゴール

	public GameObject obj_board06;
	public GameObject obj_msgObjIV;
	public GameObject blk01_Non_Obj;
	public GameObject blk01_X;
	public GameObject key01;
	public GameObject blk01_keys01;
	public GameObject blk01_keys03;
	public GameObject blk01_ball_h4;
	public GameObject blk01_ball_h10;
	public GameObject blk01_ball_v3;

	public GameObject kmr01;
	public GameObject utz;


	// ● 実際に触れるオブジェクト
	public GameObject Anmr01;
	public GameObject sheep06Hg;
	public GameObject gjm01;
	public GameObject gjm02;
	//  EnMem.mem09Mtrあり
	public GameObject mtr02;
	public GameObject stz;

	public GameObject dnkLc01;

	public GameObject tr3w;

	public GameObject tnk01;
	public GameObject tnk02;

	/// <summary>
	/// Player object received by InitArea and reused by every builder's SetPlayer call. It is unset
	/// until InitArea runs, so builders, including those called from UpdateAreaInfo, depend on
	/// InitArea having run first.
	/// </summary>
	GameObject char_go;

	/// <summary>
	/// Indexed by area number. That works only because InitArea appends the areas in order 0 to 9,
	/// and UpdateAreaInfo writes back by that same index.
	/// </summary>
	public List<AreaInfo> AreaDataList = new List<AreaInfo>();

	/// <summary>
	/// Equals the number of builders InitArea adds, so valid area indices run from 0 to CountArea -
	/// 1.
	/// </summary>
	public static readonly int CountArea = 10;

	// --------------------------------------------------------------------
	protected override void InitArea(GameObject goChar)
	{

		// Stored before any builder runs, because every builder reads char_go when it calls
		// SetPlayer.
		char_go = goChar;
		ThisStabeNum = 0;

		// The order of these Add calls is what makes AreaDataList[n] the nth screen. Reordering
		// them would break UpdateAreaInfo, which replaces entries by index.
		AreaDataList.Add(GetAreaInfo00());
		AreaDataList.Add(GetAreaInfo01());
		AreaDataList.Add(GetAreaInfo02());
		AreaDataList.Add(GetAreaInfo03());
		AreaDataList.Add(GetAreaInfo04());
		AreaDataList.Add(GetAreaInfo05());
		AreaDataList.Add(GetAreaInfo06());
		AreaDataList.Add(GetAreaInfo07());
		AreaDataList.Add(GetAreaInfo08());
		AreaDataList.Add(GetAreaInfo09());
	}
	// --------------------------------------------------------------------
	// 0画面目
	AreaInfo GetAreaInfo00()
	{
		// Area 0 is an OnlyChar area with no FH items, so nothing is queued with AddListFH here.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		//BG
		areaInfo.AddListBack(back06_01);
		areaInfo.AddListAreaObj(bk06_shoka, 2.54f, 0.239f);
		areaInfo.AddListAreaObj(bk06_cc, 4.1f, 0.200f);
		areaInfo.AddListAreaObj(bk_hsk06);
		// The same prefab can be listed more than once with different coordinates. Here blk01_X is
		// placed at x = 8 and at x = -8 at the same height.
		areaInfo.AddListAreaObj(blk01_X, 8.0f, -2.4f);
		areaInfo.AddListAreaObj(blk01_X, -8.0f, -2.4f);
		areaInfo.AddListAreaObj(key01, -5.95f, -3.0f);
		areaInfo.AddListAreaObj(blk01_keys01, 6.3f, -2.4f);

		areaInfo.AddListAreaObj(utz, -3.0f, 0.48f, false, true);
		//     EnMem.mem09Mtrあり
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(6, 0)) {
			areaInfo.AddListAreaObj(mtr02, 6.0f, 0.46f, false, true);
		}
		areaInfo.AddListAreaObj(stz, -5.0f, -2.40f);
		areaInfo.AddListAreaObj(coin01, 6.1f, -2.5f);
		areaInfo.AddListAreaObj(goal08, -1.8f, -2.86f, false, true);

		areaInfo.SetPlayer(char_go, -6f, 0.5f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 1画面目
	AreaInfo GetAreaInfo01()
	{

		// Like area 0, area 1 is OnlyChar with no FH list. Its only conditional content is the
		// mtr02 check below.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);

		// 背景
		areaInfo.AddListBack(back06_02);

		areaInfo.AddListAreaObj(bk06_02_ana);

		areaInfo.AddListAreaObj(bk06_02_annA1);

		areaInfo.AddListAreaObj(bk06_02_pst1);

		areaInfo.AddListAreaObj(bk06_02_pst2);

		areaInfo.AddListAreaObj(bk06_02_pst3);

		areaInfo.AddListAreaObj(togeLongD);
		areaInfo.AddListAreaObj(bk06E1Wp1);
		areaInfo.AddListAreaObj(bk06E1Wp2);
		areaInfo.AddListAreaObj(blk01_Non_Obj, -5.50f, 1.7f);
		areaInfo.AddListAreaObj(blk01_Non_Obj, -5.50f, -1.57f);

		areaInfo.AddListAreaObj(objDkE, 2.68f, 1f);
		areaInfo.AddListAreaObj(obj_board06, 3.60f, -2.30f);
		//   EnMem.mem09Mtrあり

		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(6, 1)) {
			areaInfo.AddListAreaObj(mtr02, -6f, 0.9f, false, false);
		}

		areaInfo.AddListAreaObj(stz, -1.5f, 1.05f);


		areaInfo.SetPlayer(char_go, -6f, -2.38f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 2画面目
	AreaInfo GetAreaInfo02()
	{

		// First StartFH area. It uses the Single FH type and, unlike areas 3, 4, 5 and 8, sets no
		// FH start position with SetPosStartFH.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);

		// 背景
		areaInfo.AddListBack(back06_10);

		areaInfo.AddListAreaObj(bk06_LnA);
		areaInfo.AddListAreaObj(bk06_LnAL, 1.75f, false, true);
		areaInfo.AddListAreaObj(bk06_LnB);
		areaInfo.AddListAreaObj(bk06_LnBL, 3.2f, false, true);
		areaInfo.AddListAreaObj(bk06_LnC);
		areaInfo.AddListAreaObj(bk06_LnCL, 1.75f, false, true);
		areaInfo.AddListAreaObj(bkstp06_wl);
		areaInfo.AddListAreaObj(bkstp06_wl, 6.2f, 0.0f);
		areaInfo.AddListAreaObj(bkstp06_v1);
		areaInfo.AddListAreaObj(bkstp06_h1);
		areaInfo.AddListAreaObj(bkstp06_h1, 5.4f, -2.0f);
		areaInfo.AddListAreaObj(flip01R);
		areaInfo.AddListAreaObj(flip01L);
		areaInfo.AddListAreaObj(bk06_02guide);

		areaInfo.AddListAreaObj(AnmBp01, 0.02f, 1f);

		areaInfo.AddListAreaObj(WarpZone01_A, -3f, -3f);
		areaInfo.AddListAreaObj(WarpZone01_A, 3f, -3f);

		areaInfo.AddListAreaObj(WarpZone01_B, 6f, -1.8f);
		// The exit coordinates come from WarpZoneCtrl.POS_6_2, whose suffix matches this area's
		// number. Areas 3, 4, 6 and 7 use POS_6_3, POS_6_4, POS_6_6 and POS_6_7 in the same way.
		areaInfo.AddListAreaObj(warpExit, WarpZoneCtrl.POS_6_2.x, WarpZoneCtrl.POS_6_2.y);

		areaInfo.AddListAreaObj(ScoreBd, 0f, -1.0f);

		areaInfo.AddListAreaObj(BallBd, 0f, -0.5f);

		areaInfo.AddListAreaObj(obj_msgObjIV, -5.5f, -0.3f);

		areaInfo.AddListAreaObj(blk01_ball_h4, -5.0f, 1.1f);
		areaInfo.AddListAreaObj(Anmr01, -5f, -0.6f);
		areaInfo.AddListAreaObj(goal08, 5f, -1.6f, false, true);

		// Three pBall entries are queued one by one. The count equals the number of AddListFH
		// calls.
		areaInfo.AddListFH(pBall);
		areaInfo.AddListFH(pBall);
		areaInfo.AddListFH(pBall);

		// The player starts at (-5.5, -0.3), the same coordinates given to obj_msgObjIV above.
		areaInfo.SetPlayer(char_go, -5.5f, -0.3f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 3画面目
	AreaInfo GetAreaInfo03()
	{

		// Uses the Loop FH type with a single pBall, and sets an FH start position of 5.6 with
		// SetPosStartFH.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);
		areaInfo.SetPosStartFH(5.6f);

		// 背景
		areaInfo.AddListBack(back06_10);

		areaInfo.AddListAreaObj(bk06_LnA, -3.5f, 1.6f);
		areaInfo.AddListAreaObj(bk06_LnBL, 3.2f, -1.55f);
		areaInfo.AddListAreaObj(bk06_LnBL, -3.8f, -3.00f);
		areaInfo.AddListAreaObj(bk06_LnD, 5.6f);
		areaInfo.AddListAreaObj(bk06_LnD, 1.4f, -2.3f);
		areaInfo.AddListAreaObj(bk06_LnD, -1.4f, -3.9f);
		areaInfo.AddListAreaObj(bkstp06_wl);
		areaInfo.AddListAreaObj(bkstp06_wl, 6.2f, 0f);
		areaInfo.AddListAreaObj(bkstp06_v1, 5.2f);
		areaInfo.AddListAreaObj(bkstp06_v1, 5.2f, 2f);
		areaInfo.AddListAreaObj(bkstp06_v1, -3.9f, 3.5f);
		areaInfo.AddListAreaObj(bkstp06_h2, -4.65f, 1.5f);
		areaInfo.AddListAreaObj(bkstp06_h2, 4.4f, 2f);
		areaInfo.AddListAreaObj(flip01L, 5.05f, -0.82f);
		areaInfo.AddListAreaObj(flip01L, 0.845f, -1.28f);
		areaInfo.AddListAreaObj(flip01L, -1.94f, -2.8f);
		areaInfo.AddListAreaObj(flip01L, -4.6f, -2.8f);

		areaInfo.AddListAreaObj(AnmBp01, 0.8f, 2f);

		areaInfo.AddListAreaObj(AnmBp01, -1.25f, 1.5f);

		areaInfo.AddListAreaObj(AnmBp01, -2.5f, -0.5f);

		areaInfo.AddListAreaObj(WarpZone01_A, 3.6f, -3f);

		areaInfo.AddListAreaObj(WarpZone01_A, -5.5f, -3f);

		areaInfo.AddListAreaObj(warpExit, WarpZoneCtrl.POS_6_3.x, WarpZoneCtrl.POS_6_3.y);

		areaInfo.AddListAreaObj(ScoreBd, 0f, -1.0f);

		areaInfo.AddListAreaObj(BallBd, 0f, -0.5f);

		areaInfo.AddListAreaObj(obj_msgObjIV, -5.5f, -0.3f);

		areaInfo.AddListAreaObj(blk01_ball_h4, -5.08f, 1.5f);
		// dnkLc01 appears here with one coordinate and again below at (-0.35, -6).
		areaInfo.AddListAreaObj(dnkLc01, 2.17f);

		areaInfo.AddListAreaObj(dnkLc01, -0.35f, -6f);

		areaInfo.AddListAreaObj(goal08, 4.23f, 2.37f, false, true);

		// Only one pBall is queued in this Loop area, compared with three in the Single areas 2
		// and 4.
		areaInfo.AddListFH(pBall);

		areaInfo.SetPlayer(char_go, -4.8f, 2.35f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 4画面目
	AreaInfo GetAreaInfo04()
	{

		// Single FH area with three pBall entries and an FH start position of -3.1.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		areaInfo.SetPosStartFH(-3.1f);

		// 背景
		areaInfo.AddListBack(back06_10);

		areaInfo.AddListAreaObj(bk06_LnA, -5.7f, -0.3f);

		areaInfo.AddListAreaObj(bk06_LnA, -5.7f, 1.25f);

		areaInfo.AddListAreaObj(bk06_LnAL, -0.45f, -0.3f, false, true);

		areaInfo.AddListAreaObj(bk06_LnAL, -0.45f, 2.5f, false, true);

		areaInfo.AddListAreaObj(bkstp06_wl);
		areaInfo.AddListAreaObj(bkstp06_wl, 6.2f, 0f);
		areaInfo.AddListAreaObj(bkstp06_wl, 0.8f, 6.5f);
		areaInfo.AddListAreaObj(bkstp06_v1, 0f, 0f);
		areaInfo.AddListAreaObj(bkstp06_h3, -5.38f, -0.95f);
		areaInfo.AddListAreaObj(bkstp06_h4, -1.57f, -1.1f);
		areaInfo.AddListAreaObj(bkstp06_h1, -0.7f, -2.55f);
		areaInfo.AddListAreaObj(bkstp06_h1, -3.68f, -2.38f);
		areaInfo.AddListAreaObj(bkstp06_h2, 5.4f, -1f);
		areaInfo.AddListAreaObj(flip01R, -3.8f, -1.32f);
		areaInfo.AddListAreaObj(flip01L, -2.4f, -1.32f);
		areaInfo.AddListAreaObj(AnmBp01, -1.8f, 1.2f);

		areaInfo.AddListAreaObj(AnmBp01, -4.6f, 1.5f);

		areaInfo.AddListAreaObj(AnmBp01, 2.6f, 1.3f);

		// Four WarpZone01_A instances are placed in two vertical pairs, at x = -5.65 and x = 0.4,
		// each pair 0.9 or 1 unit apart.
		areaInfo.AddListAreaObj(WarpZone01_A, -5.65f, -2.1f);

		areaInfo.AddListAreaObj(WarpZone01_A, -5.65f, -3f);

		areaInfo.AddListAreaObj(WarpZone01_A, 0.4f, -2f);

		areaInfo.AddListAreaObj(WarpZone01_A, 0.4f, -1f);
		areaInfo.AddListAreaObj(warpExit, WarpZoneCtrl.POS_6_4.x, WarpZoneCtrl.POS_6_4.y);

		areaInfo.AddListAreaObj(ScoreBd, 2f, -1.0f);

		areaInfo.AddListAreaObj(BallBd, 2f, -0.5f);

		// Two blk01_ball_h10 rows at y = -2.3 and y = -3.5 bracket one blk01_ball_h4 at y = -2.9.
		areaInfo.AddListAreaObj(blk01_ball_h10, 3.5f, -2.3f);

		areaInfo.AddListAreaObj(blk01_ball_h4, 2f, -2.9f);

		areaInfo.AddListAreaObj(blk01_ball_h10, 3.5f, -3.5f);

		areaInfo.AddListAreaObj(Anmr01, 5.3f, -0.9f);

		areaInfo.AddListAreaObj(sheep06Hg, 5f, -1.5f, false, true);

		areaInfo.AddListAreaObj(goal08g, 5.5f, -2.8f, false, true);

		areaInfo.AddListFH(pBall);
		areaInfo.AddListFH(pBall);
		areaInfo.AddListFH(pBall);

		// Areas 4 and 5 are the only ones that pass a fifth argument, true, to SetPlayer.
		areaInfo.SetPlayer(char_go, 3.5f, -1.4f, FlagCharAsym, true);

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 5画面目
	AreaInfo GetAreaInfo05()
	{

		// Loop FH area with one pBall and an FH start position of -5.7.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);
		areaInfo.SetPosStartFH(-5.7f);

		// 背景
		areaInfo.AddListBack(back06_10);

		areaInfo.AddListAreaObj(bkstp06_wl);
		areaInfo.AddListAreaObj(bkstp06_wl, 6.2f, 0f);
		areaInfo.AddListAreaObj(bkstp06_wl, -5.25f, 8.4f);
		areaInfo.AddListAreaObj(bkstp06_wl, -3f, 10f);
		areaInfo.AddListAreaObj(bkstp06_h2, -3.7f, 1.6f);
		areaInfo.AddListAreaObj(bkstp06_h3, -5.18f, -0.95f);
		areaInfo.AddListAreaObj(flip01R, -3.6f, -1.3f);
		areaInfo.AddListAreaObj(flip01R, -3f, -2f);
		areaInfo.AddListAreaObj(flip01R, -2.4f, -2.7f);
		areaInfo.AddListAreaObj(flip01R, -1.8f, -3.4f);
		areaInfo.AddListAreaObj(ScoreBd, -2f, -1.0f);

		areaInfo.AddListAreaObj(BallBd, -2f, -0.5f);

		// Builds two staggered columns of six blocks each. Column x = -0.5 gets y = -4.25, -2.75,
		// -1.25, 0.25, 1.75, 3.25. Column x = 0 gets y = -3.75, -2.25, -0.75, 0.75, 2.25, 3.75, so
		// each block sits 0.5 above its neighbour in the other column.
		for (int n = 0; n < 6; ++n) {
			areaInfo.AddListAreaObj(blk01_ball_v3, -0.5f, -4.25f + (n * 1.5f));

			areaInfo.AddListAreaObj(blk01_ball_v3, 0f, -3.75f + (n * 1.5f));
		}

		// Eight more blk01_ball_v3 blocks are placed by hand at x = 1.5, 3 and 3.5, outside the
		// loop's pattern.
		areaInfo.AddListAreaObj(blk01_ball_v3, 1.5f, 1.75f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 1.5f, 0.25f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 1.5f, -1.25f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 3f, 2.5f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 3f, -0.5f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 3f, -3.5f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 3.5f, -2.5f);

		areaInfo.AddListAreaObj(blk01_ball_v3, 3.5f, 0.5f);

		areaInfo.AddListAreaObj(blk01_ball_h4, 5f, 1.5f);

		areaInfo.AddListAreaObj(blk01_ball_h4, 5f, -3.2f);

		areaInfo.AddListAreaObj(dnkLc01, 2.17f);

		areaInfo.AddListAreaObj(dnkLc01, 0.75f, -7f);

		areaInfo.AddListAreaObj(goal08g, 5.5f, -2.6f, false, true);

		areaInfo.AddListFH(pBall);

		areaInfo.SetPlayer(char_go, -4f, 2.3f, FlagCharAsym, true);

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 6画面目
	AreaInfo GetAreaInfo06()
	{

		// StartChar area with no FH list. It carries a memory gate like areas 0, 1 and 9.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.None);

		// 背景
		areaInfo.AddListBack(back06_03);

		areaInfo.AddListAreaObj(obj_board06, -3, -2.6f);
		areaInfo.AddListAreaObj(kmr01, 3, -2.9f);

		areaInfo.AddListAreaObj(WarpZone02, 4.2f, -2.7f);

		areaInfo.AddListAreaObj(WarpZone02, 4.2f, -1.7f);

		areaInfo.AddListAreaObj(warpExit, WarpZoneCtrl.POS_6_6.x, WarpZoneCtrl.POS_6_6.y);

		//   EnMem.mem09Mtrあり
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(6, 6)) {
			areaInfo.AddListAreaObj(mtr02, -6f, 1.9f, false, false);
		}

		areaInfo.AddListAreaObj(stz, -4.7f, 1.8f);

		areaInfo.AddListAreaObj(dnkLc01, -5.3f, -8.2f);

		areaInfo.AddListAreaObj(coin01, -5.5f, 2f);

		areaInfo.AddListAreaObj(goal08, 5.5f, -2.95f, false, true);

		areaInfo.SetPlayer(char_go, 0f, 1.8f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 7画面目
	AreaInfo GetAreaInfo07()
	{

		// Single FH area whose FH items are three fhBlk01X_3 entries instead of pBall. It sets no
		// FH start position.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);

		// 背景
		areaInfo.AddListBack(back06_20);
		areaInfo.AddListAreaObj(bk06_LnAX);
		areaInfo.AddListAreaObj(bk06_07Gnd);
		areaInfo.AddListAreaObj(bk06_07Erv);
		areaInfo.AddListAreaObj(bk06dntu);

		areaInfo.AddListAreaObj(WarpZone02, -3.75f, -2f);
		areaInfo.AddListAreaObj(warpExit, WarpZoneCtrl.POS_6_7.x, WarpZoneCtrl.POS_6_7.y);

		areaInfo.AddListAreaObj(gjm01);

		areaInfo.AddListAreaObj(tr3w);

		areaInfo.AddListAreaObj(coin01, 5, 3);

		areaInfo.AddListAreaObj(goal08, 5.5f, -2.25f, false, true);

		areaInfo.AddListFH(fhBlk01X_3);
		areaInfo.AddListFH(fhBlk01X_3);
		areaInfo.AddListFH(fhBlk01X_3);

		areaInfo.SetPlayer(char_go, -5.1f, 0.1f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 8画面目
	AreaInfo GetAreaInfo08()
	{

		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// The FH start position is 0.4 here. The eight fhBlk01X_3 entries below share this area.
		areaInfo.SetPosStartFH(0.4f);

		// 背景
		areaInfo.AddListBack(back06_20);
		// bk06_07Gnd is reused from area 7 and given a single coordinate of -8, while area 7 adds
		// it without coordinates.
		areaInfo.AddListAreaObj(bk06_07Gnd, -8f);
		areaInfo.AddListAreaObj(bk06_07GndS);
		areaInfo.AddListAreaObj(bk06knbn);
		areaInfo.AddListAreaObj(bk06Isu);
		areaInfo.AddListAreaObj(obj_board06, -1.2f, -1.9f);
		areaInfo.AddListAreaObj(blk01_keys03, 5.50f, 1.98f);

		areaInfo.AddListAreaObj(key01, -5f, 3f);

		areaInfo.AddListAreaObj(blk01_Non_Obj, 1.25f, -3.55f);

		areaInfo.AddListAreaObj(blk01_Non_Obj, 6.05f, -3.55f);

		// The top row at y = 2.02 gets seven blocks spaced 1.525 apart, at x = -5, -3.475, -1.95,
		// -0.425, 1.1, 2.625 and 4.15. The n < 6 test gives the lower row at y = -1.22 only six,
		// stopping at x = 2.625.
		for (int n = 0; n < 7; ++n) {
			areaInfo.AddListAreaObj(blk01_Non_Obj, -5f + (n * 1.525f), 2.02f);
			if (n < 6) {
				areaInfo.AddListAreaObj(blk01_Non_Obj, -5f + (n * 1.525f), -1.22f);
			}
		}

		areaInfo.AddListAreaObj(gjm02);

		areaInfo.AddListAreaObj(tnk01);


		areaInfo.AddListAreaObj(coin01, 0, 0.5f);

		areaInfo.AddListAreaObj(goal08g, 5.4f, 1.8f, false, true);


		// Queues eight identical FH entries, the largest FH list in this stage.
		for (int n = 0; n < 8; ++n) {
			areaInfo.AddListFH(fhBlk01X_3);
		}


		areaInfo.SetPlayer(char_go, -5f, -2.7f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	// 9画面目
	AreaInfo GetAreaInfo09()
	{

		// StartChar area with no goal object. Its only conditional content is the mtr02 gate.
		AreaInfo areaInfo = new AreaInfo(AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.None);

		// 背景
		areaInfo.AddListBack(back06_20);

		areaInfo.AddListAreaObj(bk_train);
		areaInfo.AddListAreaObj(bGnd_DM, 0, -3.5f);
		areaInfo.AddListAreaObj(demonH);

		//   EnMem.mem09Mtrあり

		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(6, 9)) {
			areaInfo.AddListAreaObj(mtr02, 0, -3.2f, false, true);
		}

		areaInfo.AddListAreaObj(tnk02);

		areaInfo.AddListAreaObj(coin01, 4.8f, 2.3f);

		areaInfo.SetPlayer(char_go, -2f, -2.8f, FlagCharAsym );

		return areaInfo;
	}
	// --------------------------------------------------------------------
	public void UpdateAreaInfo(int area)
	{
		switch (area) {
			// Indexing AreaDataList[area] assumes InitArea has filled the list. Called before
			// that, the assignment would throw ArgumentOutOfRangeException.
			case 0: AreaDataList[area] = GetAreaInfo00(); break;
			case 1: AreaDataList[area] = GetAreaInfo01(); break;
			case 6: AreaDataList[area] = GetAreaInfo06(); break;
			case 9: AreaDataList[area] = GetAreaInfo09(); break;
			default: break;
		}
	}
	// --------------------------------------------------------------------
}
