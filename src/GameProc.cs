/*
 * Central scene controller for gameplay. Start gathers the sibling and linked scripts, initializes
 * world and save data once, sets the volume, initializes events and the stage, then starts the
 * saved front stage and area. Each frame, Update refreshes input and global game info before
 * checking for menu keys. The public methods mostly forward to the message, BGM, sound effect,
 * stage, area-change and memory-image scripts, so other objects reach those systems through this
 * one component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameProc : MonoBehaviour {

	/* 公開変数宣言項目 */
	public GameObject goStageCtrl;			// ステージを管理するオブジェクト
	public GameObject goEventCtrl;			// Eventを管理するオブジェクト
	public GameObject goBGMPlayer;			// BGMを管理するオブジェクト
	public GameObject menuCtrl;				// メニューを管理するオブジェクト
	public GameObject goRimTop;				// 画面上部の縁

	// 共通
	private FadeCtrl scFadeCtrl;			// フェード管理スクリプト
	private UIMsgCtrl scUIMsgCtrl;			// メッセージエリア操作スクリプト
	private CmrCtrl scCmrCtrl;				// カメラ制御

	// GameProc
	private StageProc scStageProc;			// StageProcスクリプトへリンク
	private EventProc scEventProc;			// EventProcスクリプトへリンク
	private BGMPlayerCtrl scBGMPlayer;		// BGM制御スクリプト
	private MenuProc scMenuProc;			// メニュー制御スクリプト
	private GCAreaProc scGCAreaProc;		// エリア切り替え制御スクリプト
	private SaveDataCtrl scSaveData;		// 保存データ制御スクリプト
	private SeCtrlForGP scSeCtrlForGP;		// SE制御スクリプト
	private MemImgCtrl scMemImgCtrl;		// 思い出画像制御スクリプト

	// 開始
	private void Start() {
		// スクリプト（コンポーネント）取得
		// 共通
		scFadeCtrl = GetComponent<FadeCtrl>();
		scGCAreaProc = GetComponent<GCAreaProc>();
		scSaveData = GetComponent<SaveDataCtrl>();
		scUIMsgCtrl = GetComponent<UIMsgCtrl>();
		scSeCtrlForGP = GetComponent<SeCtrlForGP>();
		scMemImgCtrl = GetComponent<MemImgCtrl>();
		// The camera script comes from the object tagged MainCamera, not from this object.
		scCmrCtrl = GameObject.FindGameObjectWithTag(NameTag.MainCamera).GetComponent<CmrCtrl>();

		// GameProc
		scStageProc = goStageCtrl.GetComponent<StageProc>();
		scEventProc = goEventCtrl.GetComponent<EventProc>();
		scBGMPlayer = goBGMPlayer.GetComponent<BGMPlayerCtrl>();
		scMenuProc = menuCtrl.GetComponent<MenuProc>();

		// 世界情報の初期化
		if(!World.FlagInit) {
			World.Init();
		}

		SetActiveRimTop(false);											// 縁の非表示

		// BGMの生成
		GameObject goBGM = Instantiate(goBGMPlayer, transform);
		scBGMPlayer = goBGM.GetComponent<BGMPlayerCtrl>();

		// 保存データの読み込み
		if(!scSaveData.FlagLoaded) {
			scSaveData.Init();
			scSaveData.LoadOption();
			scSaveData.LoadData(0);
		}

		// Runs after the save data block and before the first area starts its music.
		SetBGMVolume();													// 音量設定

		// Must precede SetFirstArea, because InitScript fills the references that GCAreaProc uses
		// to set the stage and fade.
		scGCAreaProc.InitScript(goStageCtrl);							// エリア切り替えスクリプトの初期化
		goStageCtrl.GetComponent<ClrCtrl>().ClrAllImage();				// 画像のクリア

		scEventProc.Init();												// イベント用スクリプトの初期化
		scStageProc.Init();												// ステージ用スクリプトの初期化

		// Starts the area music and sets the stage with no wait, so the first area appears without
		// a fade-out.
		scGCAreaProc.SetFirstArea(SysData.GetFrontStage(), SysData.GetFrontArea());		// 最初のエリアを設定

		GameInfo.FlagTitleBack = false;

	}	// Start()

	// アプリケーション終了時
	private void OnApplicationQuit() {
		GameInfo.FlagGameQuit = true;
	}

	// 更新
	private void Update() {
		InfoKey.Update();							// 入力情報の更新
		GameInfo.Update();							// ゲーム全体情報の更新
		CheckKey();									// キー入力チェック
	}

	// カメラをモードの状態にする
	public void SetCmrMode(CmrCtrl.CameraMode mode) {
		scCmrCtrl.SetCmrMode(mode);					// カメラを指定状態にする
	}

	// メッセージウインドウを開く（左寄せ）
	public void SetMsgL() {
		scUIMsgCtrl.SetMsgL();
	}

	// メッセージウインドウを開く（左寄せ）　表示メッセージの指定あり
	public void SetMsgL(System.Collections.Generic.List<string> strList) {
		scUIMsgCtrl.SetMsgL(strList);
	}

	// メッセージウインドウを開く（右寄せ）
	public void SetMsgR() {
		scUIMsgCtrl.SetMsgR();
	}

	// メッセージウインドウを開く（右寄せ）　表示メッセージの指定あり
	public void SetMsgR(System.Collections.Generic.List<string> strList, string nameSendre) {
		scUIMsgCtrl.SetMsgR(strList, nameSendre);
	}

	// メッセージウインドウクリア
	public void ClrAllMsg() {
		scUIMsgCtrl.ClrAllMsg();
	}

	// イベント開始
	public void StartEvent(int index) {
		scEventProc.StartEvent(index);
	}

	// 保存データの書き込み
	public void SaveData() {
		scSaveData.SaveData();
	}

	// 縁の表示・非表示
	public void SetActiveRimTop(bool act) {
		goRimTop.SetActive(act);
	}

	// BGM再生
	public void StartBGM(BGMPlayerCtrl.Bgms title) {
		scBGMPlayer.StartBGM(title);
	}

	// ステージの通常曲再生
	public void StartBGMNormal(GameInfo.SNum stageNum) {
		// Passing -1 as the area index asks for the stage's normal track without naming an area.
		scBGMPlayer.StartBGMNormal(stageNum, -1);
	}

	// ステージ・エリアの通常曲再生
	public void StartBGMNormal(GameInfo.SNum stageNum, int indexA) {
		scBGMPlayer.StartBGMNormal(stageNum, indexA);
	}

	// BGM音量設定
	public void SetBGMVolume() {
		scBGMPlayer.SetVolume();
	}

	// BGM音量設定（音量指定あり）
	public void SetBGMVolume(BGMPlayerCtrl.eVolume ev) {
		scBGMPlayer.SetVolume(ev);
	}

	// ボス曲かどうか
	public bool CheckBGMBoss() {
		return scBGMPlayer.CheckBGMBoss();
	}

	// SE再生
	public void PlaySE(SeCtrlForGP.SEs se) {
		// When Play reports true, the BGM is switched to None, which stops the music.
		if(scSeCtrlForGP.Play(se)) {
			scBGMPlayer.StartBGM(BGMPlayerCtrl.Bgms.None);		// BGM停止
		}
	}

	// タイトルに戻る
	public void TitleBack() {
		GameInfo.FlagTitleBack = true;

		// 帰還時に残すべきデータの保存
		SaveData();

		GameInfo.ClearStatics();						// 静的情報のクリア
		scFadeCtrl.FadeOut();							// 暗転
		// The title scene loads by method name after the same delay as the fade, so the switch
		// happens once the screen has gone black.
		Invoke("LoadTitle", FadeCtrl.TIME_FADE);		// 暗転後にタイトル読み込み
	}

	// タイトルシーンの読み込み
	private void LoadTitle() {
		SceneManager.LoadScene("TitleScene");
	}

	// エリア切り替え
	public void ChangeArea(int indexS, int indexA) {
		scGCAreaProc.ChangeArea(indexS, indexA);
	}

	// 背景処理
	public void WorkBacks() {
		scStageProc.WorkBacks();
	}

	// ゴールの設定
	public void SetGoGoal(GameObject go) {
		scStageProc.SetGoGoal(go);
	}

	// 思い出画像の設定
	public void SetMemImg(MemImgCtrl.EnMem mem) {
		scMemImgCtrl.SetImg(mem);
	}

	// ステージ情報の再設定
	public void ReSetStageData() {
		scStageProc.ReSetStageData();
	}

	// ステージ管理スクリプト取得
	public StageProc GetStageProc() {
		return scStageProc;
	}

	/***** キー入力チェック *****/
	private void CheckKey() {
		// ESC
		if(InfoKey.OnEsc) {
			// The menu opens only in the Game state, so ESC does nothing in other states.
			if(GameInfo.State == GameInfo.States.Game) {
				scMenuProc.OpenMenu();					// メニューを開く
			}
		}
		// ボタンD
		if(GameInfo.State == GameInfo.States.Game && InfoKey.OnBtnD) {
			scMenuProc.OpenMenu();						// メニューを開く
		}
	}

}	// GameProc
