/*
 * Builds the ten area layouts of stage 1 as AreaInfo objects from prefab references assigned on
 * the component. InitArea stores the character object first. It then calls one builder per area in
 * index order and appends each result to AreaDataList, so a list index equals the area number.
 * Each builder creates an AreaInfo and adds a background, placed objects with numeric offsets,
 * optional FH entries and the player, then returns it. UpdateAreaInfo later rebuilds areas 8 and 9
 * in place, which re-evaluates the conditional object in area 9 against the current memory and
 * clear state.
 */
using System.Collections.Generic;
using UnityEngine;


// ステージ１のエリア定義
public class StageData01 : StageDataBase
{
	// オブジェクト
	public GameObject back01_01;				// 背景１
	public GameObject back01_02;				// 背景２
	public GameObject back01_03;				// 背景３
	public GameObject bk_hik01;					// 背景:羊飛ぶ
	public GameObject bk_hik02;					// 背景:モヤ
	public GameObject bk_hik03;					// 背景:雲
	public GameObject bk_hik04;					// 背景:飛ぶもや
	public GameObject bk_grs01;					// 背景:草
	public GameObject bk_grs02;					// 背景:草２
	public GameObject bk_roc01;					// 背景:岩山
	public GameObject bk_roc02;					// 背景:岩山２
	public GameObject bk_roc03;					// 背景:岩山３
	public GameObject bk_hsk01;					// 背景:花咲
	public GameObject bk_hata01;				// 背景:旗
	public GameObject ground1_0;				// 地面
	public GameObject step_Daikei;				// 台形ステップ
	public GameObject stepStg01_01;				// ステップ
	public GameObject stepMvStg01_01;			// 動くステップ
	public GameObject stepMvStg01_02;			// 動くステップ
	public GameObject toge01;					// トゲ
	public GameObject toge02;					// 複数トゲ
	public GameObject toge03;					// ステップの横にあるトゲ
	public GameObject toge01b;					// ステップ底面トゲ
	/// <summary>
	/// Registered through AddListFH rather than as a placed object, in areas 2, 3, 4, 6 and 7.
	/// </summary>
	public GameObject kbk01;					// ココバクタ
	public GameObject dnb01;					// ダンダンボタ
	public GameObject dnb02;					// ダンダンボタ２
	/// <summary>
	/// Used only as an FH entry, in areas 3 and 7.
	/// </summary>
	public GameObject wf01;						// ワフゥ
	/// <summary>
	/// The single FH entry of area 8.
	/// </summary>
	public GameObject bBall;					// バウンドボール
	/// <summary>
	/// Every builder in this file places one coin01.
	/// </summary>
	public GameObject coin01;					// コイン
	/// <summary>
	/// goal01 is placed in areas 0, 5, 6 and 7, and goal02 in areas 1, 2, 3, 4 and 8; area 9 places
	/// neither.
	/// </summary>
	public GameObject goal01;					// ゴール
	public GameObject goal02;					// ゴール
	public GameObject obj_board01;				// 黒板オブジェクト
	public GameObject obj_msgObjIV;				// ゲーム説明
	public GameObject OriSw01;					// おりてくるブロックのスイッチ
	public GameObject karihura01;				// かりはら
	public GameObject kurione01;				// くりおね
	public GameObject kmr01;					// こめ
	public GameObject egt01;					// えぐと
	/// <summary>
	/// Placed only in area 9, and only when both the memory check and the clear check there pass.
	/// </summary>
	public GameObject mtr02;					// もっとステージ脱出
	/// <summary>
	/// Added to area 9 with no offset arguments.
	/// </summary>
	public GameObject mau;						// まうやん

	// キャラクター
	GameObject char_go;


	// 各エリア情報の定義
	protected override void InitArea(GameObject goChar)
	{
		// Must be stored before the builders run, because every builder passes char_go to
		// SetPlayer; assigning it afterwards would hand SetPlayer a null reference.
		this.char_go = goChar;
		ThisStabeNum = 0;	// ステージに入るための番号
		// エリア情報の登録
		AreaDataList.Add(GetAreaInfo00());		// エリア０：キャラクターの説明
		AreaDataList.Add(GetAreaInfo01());		// エリア１：キャラクターの説明
		AreaDataList.Add(GetAreaInfo02());		// エリア２：ハードルと穴
		AreaDataList.Add(GetAreaInfo03());		// エリア３：１マスの穴
		AreaDataList.Add(GetAreaInfo04());		// エリア４：２連続ジャンプ
		AreaDataList.Add(GetAreaInfo05());		// エリア５：切り替わるブロック
		AreaDataList.Add(GetAreaInfo06());		// エリア６：１マスの穴２
		AreaDataList.Add(GetAreaInfo07());		// エリア７：壁キック
		AreaDataList.Add(GetAreaInfo08());		// エリア８：壁ジャンプ
		AreaDataList.Add(GetAreaInfo09());		// エリア９：もっとジャンプ

	}

	//-------
	// エリア０：キャラクターの説明
	AreaInfo GetAreaInfo00()
	{
		// OnlyChar paired with None, as in area 1; neither builder adds FH entries, while every
		// StartFH area here except area 9 does.
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		// 背景
		info.AddListBack(back01_01);
		// 配置物
		info.AddListAreaObj( bk_hik02, -3 );			// もや
		// -(4.7 - 0.5) is -4.2, the same height the other areas write as -4.7f + 0.5f.
		info.AddListAreaObj(ground1_0, 0, -(4.7f - 0.5f));			// 地面１
		info.AddListAreaObj(obj_msgObjIV, -4.5f, -2.55f);
		info.AddListAreaObj(obj_board01, 1.1f, -2.4f);
		info.AddListAreaObj(kurione01, -1.1f, -1.5f);
		info.AddListAreaObj(coin01, -6, -2.55f);
		info.AddListAreaObj(goal01, 4.7f, -3f);

		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア１：キャラクターの説明
	AreaInfo GetAreaInfo01()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		// 背景
		info.AddListBack(back01_01);
		// 配置物
		info.AddListAreaObj( bk_hik03, 2 );			// 雲
		info.AddListAreaObj(bk_hik03, -2);			// 雲

		// Two ground pieces at x -11 and 11 instead of one at 0, both at y -4.2.
		info.AddListAreaObj(ground1_0, -11, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(ground1_0, 11, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(obj_msgObjIV, -3.5f, -2.55f);
		info.AddListAreaObj(obj_board01, 2, -(2.4f + 0.1f));
		info.AddListAreaObj(coin01, 0, -3);
		// -(4.5f - 3) evaluates to -1.5.
		info.AddListAreaObj(goal02, -2f, -(4.5f - 3 ));

		// キャラクターの位置
		info.SetPlayer(char_go, (4.5f), -2.55f, FlagCharAsym, true);

		return info;
	}

	//-------
	// エリア２：ハードルと穴
	AreaInfo GetAreaInfo02()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );
		// 背景
		info.AddListBack(back01_01);
		// 配置物
		info.AddListAreaObj( bk_hik01, 4 );		// 羊飛ぶ
		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(obj_msgObjIV, -4.5f - 0.2f, -2.55f);
		info.AddListAreaObj(obj_board01, -4.5f - 0.2f, -(2.4f - 0.4f));
		info.AddListAreaObj(kurione01, -6.5f + 0.3f, -1.1f + 0.55f);
		info.AddListAreaObj(kurione01, -3.3f, -1.1f + 0.55f);
		info.AddListAreaObj(coin01, -6, -1.55f + 0.35f);
		info.AddListAreaObj(goal02, 3, 1.5f);		// ゴール

		// ジャングルの設定(７つ)
		info.AddListFH(kbk01);
		// Seven FH entries in order, six kbk01 then one dnb01; each call with the same prefab adds
		// a separate entry.
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(dnb01);

		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f + 0.2f), -2.55f, FlagCharAsym, false);


		return info;
	}

	//-------
	// エリア３：１マスの穴
	AreaInfo GetAreaInfo03()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// Only areas 3, 8 and 9 call SetPosStartFH; the other areas leave whatever value AreaInfo
		// holds when the call is skipped.
		info.SetPosStartFH(-2.75f);		// ジャングル開始位置
		// 背景
		info.AddListBack(back01_01);
		// 配置物
		info.AddListAreaObj( bk_hik03, -4 );		// 雲
		info.AddListAreaObj(bk_hik03, -2);		// 雲
		info.AddListAreaObj(bk_hik03, 4);		// 雲
		// A second cloud 0.5 to the right of the one at 4; each call adds its own entry.
		info.AddListAreaObj(bk_hik03, 4 + 0.5f);		// 雲
		info.AddListAreaObj(bk_hik04, 1);		// 飛ぶもや
		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(obj_msgObjIV, -4.5f - 0.2f, -2.55f);
		info.AddListAreaObj(obj_board01, -4.5f - 0.2f, -(2.4f - 0.4f));
		// Only an x offset is given, so the two-argument overload is used.
		info.AddListAreaObj(kmr01, 4+0.2f);
		info.AddListAreaObj(coin01, -1, 0);
		info.AddListAreaObj(goal02, 2.5f, 0.5f);
		// ジャングルの設定(４つ)
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(wf01);
		info.AddListFH(wf01);
		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f + 0.2f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア４：２連続ジャンプ
	AreaInfo GetAreaInfo04()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// 背景
		info.AddListBack(back01_01);
		// 配置物
		info.AddListAreaObj(bk_hik03, -3);			// 雲
		info.AddListAreaObj(bk_hik02, 3);			// もや

		info.AddListAreaObj( step_Daikei, 0 - 1.2f );			// 台形
		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(obj_msgObjIV, 5, -2.55f);
		info.AddListAreaObj(obj_board01, 5, -(2.4f - 0.4f));
		// 8.0f / 10 is float division and gives 0.8; with two int literals it would truncate to 0.
		info.AddListAreaObj(coin01, 0, 8.0f / 10);
		info.AddListAreaObj(goal02, -4.5f, 1.5f);
		// ジャングルの設定(６つ)
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		// キャラクターの位置
		info.SetPlayer(char_go, (5), -2.55f, FlagCharAsym, true);

		return info;
	}

	//-------
	// エリア５：切り替わるブロック
	AreaInfo GetAreaInfo05()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// 背景
		info.AddListBack(back01_02);
		// 配置物
		info.AddListAreaObj(bk_roc03, -3);			// 岩山
		info.AddListAreaObj(bk_grs01, 0);			// 草

		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(obj_board01, -4, -(2.4f - 1.4f));
		// OriSw01 gets only an x offset, here 0; area 6 places it at -2.
		info.AddListAreaObj(OriSw01, 0);
		info.AddListAreaObj(coin01, 3, -(2.4f - 0.7f));
		info.AddListAreaObj(goal01, 3, -3f);
		// ジャングルの設定(３つ)
		info.AddListFH(dnb01);
		info.AddListFH(dnb01);
		info.AddListFH(dnb02);
		// キャラクターの位置
		info.SetPlayer(char_go, -(4), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア６：１マスの穴2
	AreaInfo GetAreaInfo06()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// 背景
		info.AddListBack(back01_02);
		// 配置物
		info.AddListAreaObj(bk_roc01, 5.5f);			// 岩山
		info.AddListAreaObj(bk_grs01, -5);			// 草
		info.AddListAreaObj(bk_grs01, 1);			// 草
		info.AddListAreaObj(bk_grs01, 1.5f);			// 草
		info.AddListAreaObj(bk_hsk01);			// 花咲

		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		info.AddListAreaObj(karihura01, 1, -3f);
		info.AddListAreaObj(OriSw01, -2);
		info.AddListAreaObj(coin01, 6, -2.55f);
		info.AddListAreaObj(goal01, 4, -3f, false, true);
		// ジャングルの設定(１つ)
		info.AddListFH(kbk01);
		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア７：壁キック
	AreaInfo GetAreaInfo07()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );
		// 背景
		info.AddListBack(back01_02);
		// 配置物
		info.AddListAreaObj(bk_roc03, 1.5f);			// 岩山
		info.AddListAreaObj(bk_grs02, -5, 0.53f + 0.5f);			// 草

		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		// 7 + 5.9 is 12.9; at y -3.2 this second ground piece sits higher than the main one at
		// -4.2.
		info.AddListAreaObj(ground1_0, 7 + 5.9f, -3.2f);			// 地面１
		info.AddListAreaObj(stepStg01_01, -(1.5f + 3), 0.5f);			// ステップ
		// Same x as the step, -(1.5 + 3) = -4.5, with y 0.03 just below the step's 0.5.
		info.AddListAreaObj(toge02, -(1.5f + 3), 0.03f);			// ステップ　とげ
		// Spikes go at x = -1.2 - (4.5 - i*1.55), spaced 1.55 apart: i=0 gives -5.7, i=2 gives
		// -2.6, up to i=5 at 2.05, all at y -2.0 - 1.1 = -3.1. The i=1 slot (x -4.15) is skipped,
		// so five spikes are placed with a gap there.
		for( int i=0; i<6; ++i )
		{
			if (i != 1)
				info.AddListAreaObj(toge01, -1.2f + -(4.5f - i * 1.55f), -2.0f -1.1f);			// とげ
		}
		info.AddListAreaObj(obj_board01, 2 + 3, -0.5f);
		info.AddListAreaObj(kurione01, 1, -(1.5f - 0.5f));
		// Coin and goal share the step's x of -4.5; the goal's y is 1.5 - 0.5 = 1.0.
		info.AddListAreaObj(coin01, -1.5f - 3, -(1.5f - 0.1f));
		info.AddListAreaObj(goal01, -1.5f - 3, (1.5f - 0.5f), false, false);
		// ジャングルの設定(６つ)
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(kbk01);
		info.AddListFH(dnb01);
		info.AddListFH(dnb02);
		info.AddListFH(wf01);
		// キャラクターの位置
		info.SetPlayer(char_go, (4), -2.55f+1, FlagCharAsym, true);

		return info;
	}

	//-------
	// エリア８：壁ジャンプ
	AreaInfo GetAreaInfo08()
	{
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// Same start value as area 3.
		info.SetPosStartFH(-2.75f);		// ジャングル開始位置
		// 背景
		info.AddListBack(back01_02);
		// 配置物
		info.AddListAreaObj(bk_roc03, 1.5f);			// 岩山
		// x -5 - 0.9 = -5.9, y 0.52 - 2 = -1.48.
		info.AddListAreaObj(bk_grs02, -5 - 0.9f, 0.52f - 2);			// 草

		info.AddListAreaObj(ground1_0, 0, -4.7f + 0.5f);			// 地面１
		// Two fixed steps at x -5.6 and 6, both at y -2.
		info.AddListAreaObj(stepStg01_01, -(1.5f + 4.1f), -2f);			// ステップ
		info.AddListAreaObj(stepStg01_01, 0 + 6, -2f);			// ステップ
		// Same spacing formula as area 7 but with no skipped slot: nine spikes from x -5.7 (i=0)
		// to 6.7 (i=8) at y -3.1.
		for (int i = 0; i < 9; ++i)
		{
			info.AddListAreaObj(toge01, -1.2f + -(4.5f - i * 1.55f), -2.0f - 1.1f);			// とげ*9
		}
		info.AddListAreaObj(egt01, -6.2f, -1.54f );
		info.AddListAreaObj(coin01, -0.5f, 0f);
		info.AddListAreaObj(goal02, 4.5f, -0.3f, false, true);
		// ジャングルの設定(１つ)
		info.AddListFH(bBall);
		// キャラクターの位置
		info.SetPlayer(char_go, -(5.1f), -2.55f + 1.5f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア９：もっとジャンプ
	AreaInfo GetAreaInfo09()
	{
		// StartFH paired with None, and this builder makes no AddListFH call, unlike the other
		// StartFH areas here.
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None);
		info.SetPosStartFH(-2);		// ジャングル開始位置
		// 背景
		info.AddListBack(back01_03);
		// 配置物
		info.AddListAreaObj(bk_hata01);			// 旗

		info.AddListAreaObj(obj_board01, -5.5f, -1.5f); // 黒板
		// stepMvStg01_02 is used once, below three stepMvStg01_01 entries at y -1.4, -0.3 and 1.9.
		info.AddListAreaObj(stepMvStg01_02, 0.5f, -2.5f); // 動くステップ
		info.AddListAreaObj(stepMvStg01_01, -0.5f, -1.4f); // 動くステップ
		info.AddListAreaObj(stepMvStg01_01, -3.5f, -0.3f); // 動くステップ
		info.AddListAreaObj(stepMvStg01_01, -3.5f, 1.9f); // 動くステップ

		info.AddListAreaObj(stepStg01_01, -(5.5f), -2.9f);			// ステップ
		info.AddListAreaObj(stepStg01_01, 5.7f, -2.2f);			// ステップ
		// The start is shifted to -1.2 - (4.8 - i*1.55), so the nine spikes run from x -6.0 to
		// 6.4, at y -3.4, lower than in areas 7 and 8.
		for (int i = 0; i < 9; ++i)
		{
			info.AddListAreaObj(toge01, -1.2f + -(4.8f - i * 1.55f), -3.4f);			// とげ*9
		}
		// A fixed step at x 0, y -3.2, added after the spike row.
		info.AddListAreaObj(stepStg01_01, 0f, -3.2f);			// ステップ

		// mtr02 is added only when SysData reports mem09Mtr and CheckClearArea(1, 9) returns true;
		// && skips the clear check when the memory does not match. The test runs only when the
		// builder runs, so UpdateAreaInfo(9) is what brings a later change of either condition
		// into AreaDataList.
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(1, 9))
			info.AddListAreaObj(mtr02, 5.7f, -1.4f, false, true );		// もっとステージ
		info.AddListAreaObj(coin01, 3.5f, -1.8f);
		info.AddListAreaObj(mau);

		// キャラクターの位置
		info.SetPlayer(char_go, -5.2f, -2.55f + 0.45f, FlagCharAsym, false);

		return info;
	}


	//===========================================
	// エリア情報の書き換え

	public void UpdateAreaInfo( int area )
	{
		// Only areas 8 and 9 are rebuilt; any other value matches no case and leaves the list
		// unchanged. The index must already exist, so InitArea has to have run first, or the List
		// indexer throws ArgumentOutOfRangeException.
		switch( area ) {
			case 8:
				// A freshly built AreaInfo replaces the old one at this index; a reference to the
				// old object held elsewhere keeps the old layout.
				AreaDataList[area] = GetAreaInfo08();
				break;
			case 9:
				AreaDataList[area] = GetAreaInfo09();
				break;
		}
	}

	//===========================================
	// メンバ変数

	public List<AreaInfo> AreaDataList = new List<AreaInfo>();

	//===========================================
	// ゲッター関係
	public static readonly int CountArea = 10;				// エリアの個数
}
