/*
 * Builds the two home areas as AreaInfo entries whose contents depend on save data. The chosen
 * hero, stage clears, coins and flags decide which residents and exits are placed. InitArea builds
 * both in index order, so the list index is the area number. UpdateAreaInfo rebuilds one area from
 * the current save data by replacing its entry.
 */
using System.Collections.Generic;
using UnityEngine;


// 拠点（ホーム）のエリア定義
// エリア０：わるい夢のきょてん　エリア１：ゆめのはずれ（ステージ４クリア後）
public class StageData00 : StageDataBase
{
	// 拠点エリア１が開くステージ（StageProc：このステージの初クリアで HomeArea が 1 になる）
	private static readonly int NUM_STAGE_OPEN_AREA1 = 4;

	// 背景・地形
	public GameObject back00_01;				// 背景：きょてん
	public GameObject back00_02;				// 背景：ゆめのはずれ
	public GameObject ground0_0;				// 地面

	// 移動
	public GameObject objSuiso01;				// 水槽（エリア０⇔１の移動 MoveAreaCtrl）
	public GameObject objSofa01;				// ソファー（ステージ選択）
	public GameObject keyEnd01;					// 目覚めの鍵（KeyEndCtrl）

	// 記憶
	public GameObject objMem00;					// 記憶『無』（ObjMemCtrl）
	public GameObject egt01;					// エスケープゴート　拠点では記憶『にげる記憶』つき（EgtCtrl）

	// 住人（メッセージ：ObjMsgCtrl / msgObjCtrl）
	public GameObject nonMob;					// のん（msgObjCtrl objNon　エリア毎にメッセージが変わる）
	public GameObject schHm01;					// さち（A0_SchHm_XXX）
	public GameObject khaHm01;					// きょうは（A0_KhaHm_XXX）
	public GameObject myuHm01;					// まゆ（A0_MyuHm_XXX）
	public GameObject rgaHm01;					// りんごあめ（A1RgaHm_XXX）
	public GameObject kmr01;					// ないなったちゃん（msgObjCtrl objKmr）
	public GameObject obkNEv;					// のね子ちゃんの案内（msgObjCtrl objObkN）
	public GameObject ImtHm01;					// みんなの妹（A0_Imt）
	public GameObject cpnHm01;					// 完全にペンギン（A0_Cpn）
	public GameObject aoHm01;					// 悪魔のお姉さん（A0_Ao）
	public GameObject ptsrHm01;					// ポテサラちゃん（A1_Ptsr）
	public GameObject mtr01;					// まつりちゃん（A1_Mtr）

	// キャラクター
	GameObject char_go;


	// 各エリア情報の定義
	protected override void InitArea(GameObject goChar)
	{
		// char_go is stored before the area builders run, because both pass it to SetPlayer and
		// UpdateAreaInfo reuses it later.
		this.char_go = goChar;
		ThisStabeNum = 0;	// ステージに入るための番号
		// エリア情報の登録　（番号 = HomeArea）
		AreaDataList.Add(GetAreaInfo00());		// エリア０：きょてん
		AreaDataList.Add(GetAreaInfo01());		// エリア１：ゆめのはずれ
	}

	//-------
	// エリア０：きょてん
	AreaInfo GetAreaInfo00()
	{
		// Area 0 places only the character and no drawings, so no drawing list or start position
		// is set.
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		// 背景
		info.AddListBack(back00_01);
		// 地面（ステージ１と同じ高さ）
		info.AddListAreaObj(ground0_0, 0, -4.7f + 0.5f);

		// 左端のエスケープゴートに触れると右端(5, -2.53)へ（EgtCtrl）
		info.AddListAreaObj(egt01, -6, -2.55f);
		// ソファー：ステージ選択（ObjSofaCtrl）　帰ってきたキャラクターの位置
		info.AddListAreaObj(objSofa01, -4.5f, -2.55f);
		// Residents have fixed x slots, so when the hero's own resident is skipped, its x stays
		// empty instead of the others shifting along.
		info.AddListAreaObj(nonMob, -3.5f, -2.55f);
		// 住人：自分以外
		if (SysData.GetTroubleshooter() != Option.eTroubleshooter.sachi)
			info.AddListAreaObj(schHm01, -2.5f, -2.55f);
		if (SysData.GetTroubleshooter() != Option.eTroubleshooter.kyoha)
			info.AddListAreaObj(khaHm01, -1.5f, -2.55f);
		if (SysData.GetTroubleshooter() != Option.eTroubleshooter.mayu)
			info.AddListAreaObj(myuHm01, -0.5f, -2.55f);
		info.AddListAreaObj(kmr01, 0.5f, -2.55f);
		// ステージ４で拾われた後は拠点にいる
		if (SysData.ThisData.FlagImtC)
			info.AddListAreaObj(ImtHm01, 1.5f, -2.55f);
		info.AddListAreaObj(objMem00, 2.5f, -2.55f);
		info.AddListAreaObj(obkNEv, 3.5f, -2.55f);
		// 全ステージクリア
		if (SysData.ThisData.NewStage == StageProc.MAX_STAGE)
			info.AddListAreaObj(cpnHm01, 4.3f, -2.55f);
		// 全コイン
		if (SysData.ThisData.CheckGetCoinAll())
			info.AddListAreaObj(aoHm01, 5.1f, -2.55f);
		// エリア１へ（エリア１が開いてから）
		if (CheckClearArea(NUM_STAGE_OPEN_AREA1, StageData04.CountArea - 1))
			info.AddListAreaObj(objSuiso01, 6, -2.55f);

		// キャラクターの位置
		info.SetPlayer(char_go, -4.5f, -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア１：ゆめのはずれ
	AreaInfo GetAreaInfo01()
	{
		// Area 1 mirrors area 0: the tank sits at the left edge (x = -6), where area 0 has it at
		// the right edge (x = 6), and the player again starts at x = -4.5.
		AreaInfo info = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		// 背景
		info.AddListBack(back00_02);
		// 地面
		info.AddListAreaObj(ground0_0, 0, -4.7f + 0.5f);

		// エリア０へ
		info.AddListAreaObj(objSuiso01, -6, -2.55f);
		info.AddListAreaObj(nonMob, -3, -2.55f);
		// 住人：自分以外
		if (SysData.GetTroubleshooter() != Option.eTroubleshooter.ringo)
			info.AddListAreaObj(rgaHm01, -1.5f, -2.55f);
		info.AddListAreaObj(ptsrHm01, 0, -2.55f);
		info.AddListAreaObj(mtr01, 1.5f, -2.55f);
		// 最後の羊（ステージ５）をつかまえた後
		if (CheckClearArea(StageProc.NUM_END_STAGE, StageData05.CountArea - 1))
			info.AddListAreaObj(keyEnd01, 4.5f, -2.55f);

		// キャラクターの位置
		info.SetPlayer(char_go, -4.5f, -2.55f, FlagCharAsym, false);

		return info;
	}


	//===========================================
	// エリア情報の書き換え

	public void UpdateAreaInfo( int area )
	{
		// どちらのエリアもセーブの状態（主人公・クリア・コイン）で変わる
		switch( area ) {
			// Any area other than 0 or 1 matches no case and changes nothing.
			case 0:
				// A new AreaInfo is built rather than the old one edited, so every placement that
				// depends on save data is worked out again.
				AreaDataList[area] = GetAreaInfo00();
				break;
			case 1:
				AreaDataList[area] = GetAreaInfo01();
				break;
		}
	}

	//===========================================
	// メンバ変数

	public List<AreaInfo> AreaDataList = new List<AreaInfo>();
}
