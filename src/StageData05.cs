/*
 * Builds the layout of a ten-area stage as a list of AreaInfo records. InitArea stores the
 * character object, then calls GetAreaInfo00 through GetAreaInfo09 in order, so each record's list
 * index equals its area number. Each builder creates an AreaInfo with an area kind and an FH type,
 * then adds a background, placed prefabs, queued functional footholds and the player's start.
 * Areas 4, 5, 8 and 9 read SysData.GetMemory() and, for 4 and 8, CheckClearArea, so UpdateAreaInfo
 * rebuilds those entries in place once that state may have changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stage-specific subclass of StageDataBase; its public GameObject fields hold the prefabs that the
/// area builders place.
/// </summary>
public class StageData05 : StageDataBase
{
    /// <summary>
    /// Equals the ten AreaInfo entries that InitArea adds, indices 0 to 9.
    /// </summary>
    public readonly static int CountArea = 10;

    /// <summary>
    /// Filled only by InitArea, and UpdateAreaInfo overwrites entries by index, so the Add order in
    /// InitArea fixes which index holds which area.
    /// </summary>
    public List<AreaInfo> AreaDataList = new List<AreaInfo>();	//!< ステージのエリア毎データ配列

    // 背景
    public GameObject back05_01;
    public GameObject back05_02;
    public GameObject back05_03;
    public GameObject back05_10;
    public GameObject back05_11;

    // 施設
    public GameObject bk05_Home;     //!< 背景05 住居
    public GameObject bk05_Hsr1;     //!< 背景05 火災看板台
    public GameObject bk05_Hsr2;     //!< 背景05 火災看板（木組合せ）
    public GameObject bkFish;        //!< 背景05 転がる魚
    public GameObject bk05UnderStg;  //!< 背景05 地下の階の背景、後ろに電線
    public GameObject bk05Tori;      //!< 背景05 地下の階の背景、トリイの回廊

    // 後ろの遠景
    public GameObject bkClock;  //!< 背景04 時計塔

    // 地面床一般
    public GameObject gnd05_01;  //!< 地上床1

    // 足場一般
    public GameObject step05X5;   //!< ブロック足場X5（1ブロックkakudai0.8）
    public GameObject step05Y5;   //!< ブロック足場Y5（1ブロックkakudai0.8）
    public GameObject stepBl05X1; //!< ブロック足場X1
    public GameObject stepBl05X2; //!< ブロック足場X2
    public GameObject stepBl05X8; //!< ブロック足場X8

    // ギミック関連
    public GameObject blk01_X;       //!< Xブロックprefab
    public GameObject blk01_keys03;  //!< 鍵系ブロックの置いた鍵（Xブロック）
    public GameObject key01;         //!< 個別の鍵

    // トゲ
    public GameObject togeLong;   //!< 上下トゲのある床
    public GameObject togeLongB;  //!< 上下トゲ

    // エフェクト系
    public GameObject efcUni;  //!< ユニット出現エフェクト

    // 機能要素：足場
    public GameObject kbk01y;    //!< 機能足場 尺取り虫足場（エリア開始位置の左端から、右下、右上、左上に戻る、x間隔1.0）
    public GameObject kbk02y;    //!< 機能足場 尺取り虫足場（エリア開始位置の左端から、右下、右上、左上に戻る、x間隔1.2）
    public GameObject dnb02y;    //!< 機能足場 固定穴グループ（エリア内調整1.44）
    public GameObject wf01y;     //!< 機能足場 崩れる足場単体（エリア内調整1.44）
    public GameObject tgFh01y;   //!< 機能足場 滞在1秒後に落下する足場（エリア内調整1.44）
    public GameObject fhUsi01y;  //!< 機能足場 速度をジュースで操作する飲み物単体（エリア内調整1.44、実機配置1.12）
    public GameObject fhSkbn_y;  //!< 機能足場 通過で足場出現/状態変更1.部分ブロック→足場（エリア内調整1.44、実機配置1.12）
    public GameObject fhOtto_y;  //!< 機能足場 ボタンで足場出現/状態変更1.部分ブロック→足場（エリア内調整1.44、実機配置1.12）
    public GameObject fhTogeLong;//!< 機能足場 動く床（トゲのあるコンベア）
    public GameObject bBall;     //!< 機能足場 巨大赤井の珠（赤ボールx15→白ボールx20）

    // 奇石と花君
    public GameObject coin01;     //!< 機能アイテム 奇石（エフェクトあり）
    public GameObject coin03;     //!< 機能アイテム 奇石（エフェクトなし、継続化するとlag出る）

    // 接触目標
    public GameObject goal06;    //!< 手紙
    public GameObject goal06s;   //!< 手紙（エフェクトなし、継続化するとlag出る）
    public GameObject goal07;    //!< 赤いボール
    public GameObject goal07s;   //!< 赤いボール（エフェクトなし、継続化するとlag出る）

    // 設置物
    public GameObject obj_board05;  //!< 操作案内用の看板
    public GameObject oUnit;        //!< 赤目ンゴ
    public GameObject oUnitYL;      //!< 黄目ンゴ
    public GameObject ohtz_s;       //!< 壁のトゲ

    // ステレオタイプ
    public GameObject ikaB;         //!< いかのおもちゃ

    // ボス
    public GameObject kurione01;    //!< ボス金色くりお
    public GameObject nonMob;    //!< ボスみずのんち（derは試験中なのでモブ扱い）
    public GameObject nonBoss;   //!< ボスみずのんち（derは試験中なのでモブ扱い）
    public GameObject egt01;     //!< ボスどらごん
    public GameObject kmr01;     //!< けむたがり
    public GameObject czh02;     //!< ボス蛙君（配置のふりして常駐）
    public GameObject czh01;     //!< ボス蛙君
    public GameObject ufo01;     //!< ボスうふお
    public GameObject obkNEv;    //!< ボス闇のんち
    public GameObject ImtHm01;   //!< ボスインベーダーモズ

    // ライディング系機構
    public GameObject Bike01;    //!< 自転車

    // スコア補正系機構
    public GameObject bns01;     //!< 職員

    // EVスイッチ
    public GameObject mtr01;     //!< waterのスイッチ
    public GameObject mtr02;     //!< waterのスイッチ

    /// <summary>
    /// Assigned in InitArea and passed to every SetPlayer call, so builders run before InitArea
    /// would pass null.
    /// </summary>
    private GameObject char_go;

	/// <summary>
	/// Entry point that fills AreaDataList; it must run before UpdateAreaInfo, whose indexed writes
	/// need the entries to exist.
	/// </summary>
	protected override void InitArea(GameObject goChar)
	{
        char_go = goChar;

        // Sets the inherited ThisStabeNum to 0 before any area is built.
        ThisStabeNum = 0;

		// Add order matters: GetAreaInfoNN lands at index NN, which is the index UpdateAreaInfo
		// later replaces.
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

	// ステージの初期設定
	AreaInfo GetAreaInfo00()
	{
		// Area 0: starts on footholds (StartFH) with a looping FH type, and SetPosStartFH shifts
		// the FH start to -1.5.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);

        aInfo.SetPosStartFH(-1.5f);

		aInfo.AddListBack(back05_01);

        aInfo.AddListAreaObj(bk05_Hsr1);
        // With two floats the call gives the x and y placement; calls without them, such as the
        // one above, leave placement to AreaInfo's default.
        aInfo.AddListAreaObj(gnd05_01, 0f, -0.4f);
        aInfo.AddListAreaObj(bk05_Home);
        aInfo.AddListAreaObj(obj_board05, 1f, -0.7f);
        // The same prefab may be added more than once; each call adds another entry at its own
        // position.
        aInfo.AddListAreaObj(kurione01, 0.5f, -0.33f);
        aInfo.AddListAreaObj(kurione01, 1.5f, -0.33f);
		aInfo.AddListAreaObj(coin01, -4f, 3f);
        aInfo.AddListAreaObj(nonMob, -5.15f, -0.48f);
        // The four-argument form also passes two bool flags whose meaning is set inside AreaInfo;
        // the values vary per object across the areas.
        aInfo.AddListAreaObj(goal07, 3.8f, 2f, false, true);

        // FH entries are kept in the order added, so here three kbk01y footholds come before the
        // fhSkbn_y one.
        aInfo.AddListFH(kbk01y);
        aInfo.AddListFH(kbk01y);
        aInfo.AddListFH(kbk01y);
        aInfo.AddListFH(fhSkbn_y);

        // The last argument is false in most areas; only areas 3 and 7 pass true.
        aInfo.SetPlayer(char_go, -6f, -0.47f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 
	AreaInfo GetAreaInfo01()
	{
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);

		aInfo.AddListBack(back05_01);

        aInfo.AddListAreaObj(bk05_Hsr2);
        aInfo.AddListAreaObj(gnd05_01);
        aInfo.AddListAreaObj(bkFish, -4f, -0.5f);
        aInfo.AddListAreaObj(bkFish, 4f, 0f);
        aInfo.AddListAreaObj(obj_board05, -1f, -0.7f);
        aInfo.AddListAreaObj(coin01, 5.8f, 3.2f);
        // The "s" goal variants are the ones without an effect, according to their field comments.
        aInfo.AddListAreaObj(goal06s, 1f, -1.7f, false, true);
        aInfo.AddListAreaObj(goal07s, 5.5f, 1.7f, false, true);
        aInfo.AddListAreaObj(goal07s, 4f, -0.1f, false, true);
        aInfo.AddListAreaObj(goal07s, 2.5f, 2.4f, false, false);
        aInfo.AddListAreaObj(goal07s, -3.5f, 1f, false, false);
        aInfo.AddListAreaObj(goal07, -5f, 2.2f, false, false);

        aInfo.AddListFH(kbk01y);
        aInfo.AddListFH(kbk01y);
        aInfo.AddListFH(fhOtto_y);
        aInfo.AddListFH(tgFh01y);
        aInfo.AddListFH(wf01y);
        aInfo.AddListFH(fhSkbn_y);

		aInfo.SetPlayer(char_go, -5.1f, -2.6f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 dnby通過点 
	AreaInfo GetAreaInfo02()
	{
		// Area 2 uses both kbk01y and kbk02y footholds, which differ in x spacing according to the
		// field comments, and ends with the fixed-hole group dnb02y.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);

		aInfo.AddListBack(back05_02);

        aInfo.AddListAreaObj(step05X5);
        aInfo.AddListAreaObj(step05X5, 5f, 1.4f);
        aInfo.AddListAreaObj(step05X5, 4.8f, -3f);
        aInfo.AddListAreaObj(bkFish, 1f, -3.1f);
        aInfo.AddListAreaObj(obj_board05, -3f, -1.9f);
        aInfo.AddListAreaObj(ohtz_s, 10.5f, 0f, false, true);
        aInfo.AddListAreaObj(oUnit, -4.55f, -2.49f);
        aInfo.AddListAreaObj(oUnit, -1.5f, -2.49f);
        aInfo.AddListAreaObj(oUnit, -1.5f, -1.82f);
        aInfo.AddListAreaObj(oUnit, 3.2f, 1.91f);
        aInfo.AddListAreaObj(oUnitYL, 5f, -1.5f);
        aInfo.AddListAreaObj(oUnit, 5.5f, 1.91f);
        aInfo.AddListAreaObj(coin01, -6f, -2.6f);
        aInfo.AddListAreaObj(goal06s, -4.55f, -2.58f, false, false);
        aInfo.AddListAreaObj(goal06s, 5f, -2.58f, false, true);
        aInfo.AddListAreaObj(goal07, 5.5f, 1.9f, false, true);

		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(kbk02y);
		aInfo.AddListFH(kbk02y);
		aInfo.AddListFH(dnb02y);
		
        aInfo.SetPlayer(char_go, -3.5f, -2.28f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 
	AreaInfo GetAreaInfo03()
	{
		// Area 3 is character-only with FH type None, which fits the absence of any AddListFH call
		// here.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);

		aInfo.AddListBack(back05_02);

        aInfo.AddListAreaObj(step05X5, 7.6f, 2.1f);
        aInfo.AddListAreaObj(step05X5, -7.8f, -0.5f);
        aInfo.AddListAreaObj(bkFish, -5f, 3f);
        aInfo.AddListAreaObj(bkFish, 5f, 3f);
        aInfo.AddListAreaObj(ohtz_s, 10.5f, 0f, false, true);
        aInfo.AddListAreaObj(oUnit, -6f, 0.01f);
        aInfo.AddListAreaObj(obj_board05, 4f, 2f);
        aInfo.AddListAreaObj(blk01_keys03, 4.8f, 0f);
        aInfo.AddListAreaObj(stepBl05X1, 2.1f, 1.5f);
        aInfo.AddListAreaObj(stepBl05X1, 0.8f, 2.1f);
        aInfo.AddListAreaObj(stepBl05X1, 2.8f, 0f);
        aInfo.AddListAreaObj(stepBl05X1, 1f, -1f);
        aInfo.AddListAreaObj(step05Y5, -0.5f, 2f);
        aInfo.AddListAreaObj(stepBl05X1, -0.7f, -2f);
        aInfo.AddListAreaObj(stepBl05X2, 6f, -3.2f);
        aInfo.AddListAreaObj(stepBl05X1, 3.5f, -3.1f);
        aInfo.AddListAreaObj(stepBl05X2, 1f, -3f);
        aInfo.AddListAreaObj(stepBl05X1, 4.6f, -3.5f);
        aInfo.AddListAreaObj(stepBl05X1, 2.4f, -3.5f);
        aInfo.AddListAreaObj(stepBl05X1, -2.7f, -2.5f);
        aInfo.AddListAreaObj(stepBl05X1, -4.5f, -1.5f);
        aInfo.AddListAreaObj(stepBl05X1, -3.7f, 0.5f);
        aInfo.AddListAreaObj(stepBl05X1, -1.9f, 1.5f);
        // The single key01 is placed high at (-1.5, 2.9), above the column of small blocks that
        // leads up to it.
        aInfo.AddListAreaObj(key01, -1.5f, 2.9f);
        aInfo.AddListAreaObj(coin01, 6.1f, -0.8f);
        aInfo.AddListAreaObj(goal06, 4.8f, 0.0f, false, true);

        // Unlike most areas, the player starts on the right at (5.5, 2.8), and the last flag is
        // true.
        aInfo.SetPlayer(char_go, 5.5f, 2.8f, FlagCharAsym, true);

		return aInfo;
	}

	// ステージの初期設定 c_meven通過点 
	AreaInfo GetAreaInfo04()
	{
		// Area 4 starts with the character (StartChar) but still loops footholds, with the FH
		// start moved to 1.5.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.Loop);

        aInfo.SetPosStartFH(1.5f);

        aInfo.AddListBack(back05_02);

		// Lays a row of twelve one-block steps at y = -3 with x = -6 + i, so x runs from -6 to 5.
		// When i is 2, an X block is also added at x = -4, the same x as that step (-6 + 2), just
		// before it.
		for(int i=0; i<12; i++)
		{
			if(i==2)
			{
                aInfo.AddListAreaObj(blk01_X, -4f, -3f);
			}

            aInfo.AddListAreaObj(stepBl05X1, -6f+i, -3f);
		}

        aInfo.AddListAreaObj(oUnit, -4f, -2.4f);
        aInfo.AddListAreaObj(blk01_X, -0.2f, 1.1f);
        aInfo.AddListAreaObj(blk01_X, 1.2f, 1.1f);
        aInfo.AddListAreaObj(blk01_X, -5.25f, -0.1f);
        aInfo.AddListAreaObj(blk01_X, -4.75f, -0.1f);

        aInfo.AddListAreaObj(stepBl05X1, 4.75f, -0.95f);
        aInfo.AddListAreaObj(stepBl05X1, 2.55f, 0f);
        aInfo.AddListAreaObj(obj_board05, -3f, -1.5f);
        aInfo.AddListAreaObj(czh01);
        aInfo.AddListAreaObj(ikaB);

        // mtr02 appears only when the memory value is mem09Mtr and CheckClearArea(5, 4) is true.
        // Because this is read at build time, UpdateAreaInfo(4) rebuilds the area to pick up a
        // change.
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(5, 4))
        {
            aInfo.AddListAreaObj(mtr02, 4.75f, -0.2f, false, true);
        }
        
        aInfo.AddListAreaObj(coin01, 0f, -3.5f);

		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(tgFh01y);
		aInfo.AddListFH(fhSkbn_y);

        aInfo.SetPlayer(char_go, -4f, -2.28f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 
	AreaInfo GetAreaInfo05()
	{
		// Area 5 is rebuilt by UpdateAreaInfo because its contents depend on the memory value.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);

        aInfo.AddListBack(back05_03);

        aInfo.AddListAreaObj(stepBl05X8, -2.5f, 2f);
        aInfo.AddListAreaObj(blk01_X, -1.3f, 2.8f);
        aInfo.AddListAreaObj(blk01_X, 1.3f, 2.8f);
        aInfo.AddListAreaObj(step05Y5, -2.5f, 1f);
        aInfo.AddListAreaObj(step05Y5, 2.5f, -0.3f);
        aInfo.AddListAreaObj(stepBl05X2, -6f, -2f);
        aInfo.AddListAreaObj(stepBl05X2, -4f, -1.2f);
        aInfo.AddListAreaObj(stepBl05X2, -6.5f, -0.2f);
        aInfo.AddListAreaObj(stepBl05X2, -3.6f, 0.6f);
        aInfo.AddListAreaObj(stepBl05X2, 5.5f, 1.8f);
        aInfo.AddListAreaObj(stepBl05X2, 3.65f, 1.8f);
        aInfo.AddListAreaObj(stepBl05X2, 5.5f, -1.7f);
        aInfo.AddListAreaObj(stepBl05X2, 3.65f, -1.7f);
        // Exactly one of two objects is placed at the lower left: egt01 when the memory value is
        // mem02Egt, otherwise the guide board.
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem02Egt)
        {
            aInfo.AddListAreaObj(egt01, -6f, -2.84f, false, false);
        }
        else
        {
            aInfo.AddListAreaObj(obj_board05, -5.5f, 0.85f);
        }
        aInfo.AddListAreaObj(coin01, -1.8f, 2.1f);
        aInfo.AddListAreaObj(goal07, 4.5f, -1f, false, true);

		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(kbk01y);
		aInfo.AddListFH(fhUsi01y);
		
        aInfo.SetPlayer(char_go, -3.7f, -2.7f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 
	AreaInfo GetAreaInfo06()
	{
		// Area 6 starts with the character and uses a Single FH type with one FH entry, the spiked
		// conveyor.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.Single);

        aInfo.SetPosStartFH(-1f);

		aInfo.AddListBack(back05_10);

        aInfo.AddListAreaObj(bk05UnderStg);
        aInfo.AddListAreaObj(bk05Tori);
        aInfo.AddListAreaObj(obj_board05, -2.2f, -1.8f);
        aInfo.AddListAreaObj(blk01_X, 6f, 1f);
        aInfo.AddListAreaObj(kmr01, -5f, -2.6f);
        aInfo.AddListAreaObj(coin01, 5.5f, -2f);
        aInfo.AddListAreaObj(goal07, 5.5f, 2.5f, false, true);

		aInfo.AddListFH(fhTogeLong);

		aInfo.SetPlayer(char_go, -3.73f, -2.7f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 f_gime通過点 
	AreaInfo GetAreaInfo07()
	{
		// Area 7 starts on footholds with FH start 3 and a Single FH type whose only FH entry is
		// bBall.
		AreaInfo aInfo = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);

        aInfo.SetPosStartFH(3f);

		aInfo.AddListBack(back05_11);

        aInfo.AddListAreaObj(blk01_X, 5.43f, 0.7f);
        aInfo.AddListAreaObj(blk01_X, 5.93f, 0.7f);
        aInfo.AddListAreaObj(togeLong, 2f, 0f);
        // togeLong and togeLongB are both placed at (2, 0), so the two prefabs overlap at the same
        // point.
        aInfo.AddListAreaObj(togeLongB, 2f, 0f);
        aInfo.AddListAreaObj(togeLongB, -0.5f, -3.5f);

        aInfo.AddListAreaObj(efcUni, 0f, 1.7f);
        aInfo.AddListAreaObj(coin01, -5f, -2.5f);
        aInfo.AddListAreaObj(goal07, 5.8f, -3f, false, true);

		aInfo.AddListFH(bBall);

        // As in area 3, the player starts on the right, and the last flag is true.
        aInfo.SetPlayer(char_go, 5.5f, 1.55f, FlagCharAsym, true);

		return aInfo;
	}

	// ステージの初期設定 h_yawa通過点 
	AreaInfo GetAreaInfo08()
	{
		// Area 8 places no ground or steps of its own; besides bkClock and nonBoss, its layout
		// comes from the long FH list below.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);

        aInfo.AddListBack(back05_10);

        aInfo.AddListAreaObj(bkClock);
        aInfo.AddListAreaObj(nonBoss);

        // Same condition as in area 4 but with CheckClearArea(5, 8); UpdateAreaInfo(8) rebuilds
        // the area so the switch can appear or vanish.
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(5, 8))
        {
            aInfo.AddListAreaObj(mtr02, 1f, -2.3f, false, true);
        }

        aInfo.AddListAreaObj(coin01, -5f, 2.5f);

		// Six passes of four kbk02y plus one fhUsi01y give 30 FH entries. The five added after the
		// loop bring the total to 35, 26 of them kbk02y.
		for(int i=0; i<6; i++)
		{
			aInfo.AddListFH(kbk02y);
			aInfo.AddListFH(kbk02y);
			aInfo.AddListFH(kbk02y);
			aInfo.AddListFH(kbk02y);
			aInfo.AddListFH(fhUsi01y);
		}

		aInfo.AddListFH(kbk02y);
		aInfo.AddListFH(kbk02y);
		aInfo.AddListFH(fhSkbn_y);
		aInfo.AddListFH(fhOtto_y);
		aInfo.AddListFH(wf01y);

		aInfo.SetPlayer(char_go, -5.5f, -2.7f, FlagCharAsym, false);

		return aInfo;
	}

	// ステージの初期設定 
	AreaInfo GetAreaInfo09()
	{
		// Area 9 has FH type None and adds no FH entries; its occupant depends on the memory
		// value.
		AreaInfo aInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None);

        aInfo.AddListBack(back05_10);

        aInfo.AddListAreaObj(obj_board05, 0f, -1.8f);

        // Picks one occupant per memory value, mostly at x = -3.5. Any value without a case adds
        // nothing here, leaving just the board, coins and goal. mem03Czh is the only case that
        // adds two objects, czh02 at a set position plus czh01 at the default placement.
        switch(SysData.GetMemory())
        {
            case MemImgCtrl.EnMem.mem00None:
                aInfo.AddListAreaObj(nonMob, -3.5f, -2.35f);
                break;

            case MemImgCtrl.EnMem.mem01Kmr:
                aInfo.AddListAreaObj(kmr01, -3.5f, -2.84f, false, false);
                break;

            case MemImgCtrl.EnMem.mem02Egt:
                aInfo.AddListAreaObj(egt01, 3.5f, -2.65f, false, true);
                break;

            case MemImgCtrl.EnMem.mem03Czh:
                aInfo.AddListAreaObj(czh02, -3.5f, -2.35f, false, true);
                aInfo.AddListAreaObj(czh01);
                break;

            case MemImgCtrl.EnMem.mem04Ufo:
                aInfo.AddListAreaObj(ufo01, -3.5f, -1.8f);
                break;

            case MemImgCtrl.EnMem.mem05Nnk:
                aInfo.AddListAreaObj(obkNEv, -3.5f, -2.35f, false, true);
                break;

            case MemImgCtrl.EnMem.mem07Bns:
                aInfo.AddListAreaObj(bns01, -3.5f, -2.26f);
                break;

            case MemImgCtrl.EnMem.mem08Byk:
                aInfo.AddListAreaObj(Bike01, -3.5f, -2.35f, false, true);
                break;

            case MemImgCtrl.EnMem.mem09Mtr:
                aInfo.AddListAreaObj(mtr01, -3.5f, -2.26f);
                break;

            case MemImgCtrl.EnMem.mem10Imt:
                aInfo.AddListAreaObj(ImtHm01, -3.5f, -2.26f, true, true);
                break;
        }

        aInfo.AddListAreaObj(coin01, -5f, -1.5f);

		// Fills a grid of 11 × 5 = 55 coin03 pickups spaced 0.5 apart. x runs from -2.5 (i = 0) to
		// 2.5 (i = 10), and y runs from -1.9 (j = 0) to 0.1 (j = 4). coin03 is the variant without
		// an effect according to its field comment.
		for(int i=0; i<11; i++)
		{
			for(int j=0; j<5; j++)
			{
                aInfo.AddListAreaObj(coin03, -2.5f+i*0.5f, -1.9f+j*0.5f);
			}
		}

        aInfo.AddListAreaObj(goal06, 5.5f, -2.6f, false, true);

		aInfo.SetPlayer(char_go, -5f, -2.7f, FlagCharAsym, false);

		return aInfo;
	}

	// チェック後にエリアの配置を更新
	public void UpdateAreaInfo(int area)
	{
		// Only areas 4, 5, 8 and 9 are rebuilt, the ones whose builders read GetMemory or
		// CheckClearArea. Any other index is ignored. Each rebuild replaces the list entry with a
		// fresh AreaInfo, and before InitArea has filled the list the indexer throws
		// ArgumentOutOfRangeException.
		if(area == 4)
		{
			AreaDataList[area] = GetAreaInfo04();
		}
		else if(area == 5)
		{
			AreaDataList[area] = GetAreaInfo05();
		}
		else if(area == 8)
		{
			AreaDataList[area] = GetAreaInfo08();
		}
		else if(area == 9)
		{
			AreaDataList[area] = GetAreaInfo09();
		}
	}
}
