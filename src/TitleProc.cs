using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Hub of the title scene: reads the options, keeps the title menu open and starts the game scene.
/// </summary>
public class TitleProc : MonoBehaviour {

	/* 公開変数宣言項目 */
	public GameObject menuCtrl;				// タイトルメニューを管理するオブジェクト

	private FadeCtrl scFadeCtrl;			// フェード管理スクリプト
	private SaveDataCtrl scSaveData;		// 保存データ制御スクリプト
	private MenuProc scMenuProc;			// メニュー制御スクリプト

	// 開始
	private void Start() {
		scFadeCtrl = GetComponent<FadeCtrl>();
		scSaveData = GetComponent<SaveDataCtrl>();
		scMenuProc = menuCtrl.GetComponent<MenuProc>();

		// オプションの読み込み
		scSaveData.Init();
		// The option file only overwrites the keys it holds valid, so without one the defaults stay.
		InfoKey.SetKeyDefault();
		scSaveData.LoadOption();
		Screen.fullScreen = Option.FlagFullScreen;		// 画面設定

		InfoKey.SetFlagCheckGP();						// Gamepadチェック
		scMenuProc.OpenMenu();							// メニューを開く
	}

	// 更新
	private void Update() {
		InfoKey.Update();								// 入力情報の更新

		// FlagEnd stays raised when the menu closed for a game start; any other close (Esc) reopens it.
		if(scMenuProc.FlagMenuClose && !scMenuProc.FlagEnd) {
			scMenuProc.OpenMenu();						// メニューを開き直す
		}
	}

	// ゲーム開始
	public void StartGame() {
		// The chosen slot is already in SysData, so GameProc.Start skips loading and uses it.
		scFadeCtrl.FadeOut();							// 暗転
		Invoke("LoadGame", FadeCtrl.TIME_FADE);			// 暗転後にゲーム読み込み
	}

	// ゲームシーンの読み込み
	private void LoadGame() {
		SceneManager.LoadScene("GameScene");
	}

}	// TitleProc
