using System.Collections;
using UnityEngine;

/// <summary>
/// Switches stage and area behind a fade-out and fade-in.
/// </summary>
public class GCAreaProc : MonoBehaviour {

	// 非公開変数
	private FadeCtrl scFadeCtrl;			// フェード管理スクリプト
	private StageProc scStageProc;			// ステージ管理スクリプト
	private GameProc gameProc;				// ゲーム管理スクリプト
	private SaveDataCtrl scSaveData;		// 保存データ制御スクリプト

	// スクリプト初期化
	public void InitScript(GameObject goStageCtrl) {
		scStageProc = goStageCtrl.GetComponent<StageProc>();
		scFadeCtrl = GetComponent<FadeCtrl>();
		gameProc = GetComponent<GameProc>();
		scSaveData = GetComponent<SaveDataCtrl>();
	}

	void Update() {
	}

	// 最初のエリアを設定
	public void SetFirstArea(int indexS, int indexA) {
		gameProc.StartBGMNormal((GameInfo.SNum)indexS, indexA);		// 通常曲再生
		World.SetPose(true);
		// No wait and no fade-out at the first area; pausing World holds the game during setup.
		StartCoroutine(SetArea(0f, indexS, indexA));
	}

	// エリア切り替え
	public void ChangeArea(int indexS, int indexA) {
		scFadeCtrl.FadeOut();										// 暗転
		gameProc.StartBGMNormal((GameInfo.SNum)indexS, indexA);		// 通常曲再生
		// Waits for the fade, so the stage swaps only once the screen is black.
		StartCoroutine(SetArea(FadeCtrl.TIME_FADE, indexS, indexA));
		GameInfo.SetStateAreaMove(true);							// エリア移動中
	}

	// 待ち時間後にエリアを設定
	private IEnumerator SetArea(float waitTime, int indexS, int indexA) {
		// Realtime wait, so it still ends while timeScale is zero.
		yield return new WaitForSecondsRealtime(waitTime);
		scStageProc.SetStage(indexS, indexA);						// ステージ設定
		scFadeCtrl.FadeIn();										// 明転
		GameInfo.SetStateAreaMove(false);							// エリア移動終了
	}

}	// GCAreaProc
