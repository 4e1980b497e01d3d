/*
 * A loop-start trigger that darkens the screen with its own overlay after a wait. Touching it as
 * Player or PLEX plays the switch sound, attaches a single Dod object to the player, brightens the
 * screen if it was dark, and restarts the wait. FadeOut darkens and FadeIn brightens, and
 * GameInfo.FlagKuragari is set to match each. All per-frame work runs only in the Game state, on
 * scaled time.
 */
using UnityEngine;

public class loopStarCtrl : MonoBehaviour {

	/* フェードの状態 */
	private enum StateFade {
		FadeIn,			// 暗転→明転
		FadeOut,		// 明転→暗転
		None,			// 何もない状態
	}

	/* Starのタイプ */
	public enum eKind {
		nm,				// 通常色
		st,				// 特殊色
	}

	/* 定数宣言 */
	private static readonly float	TIME_WAIT		= 20f;			// 画面が暗くなる待ち時間
	private static readonly float	TIME_WAIT_ST	= 10f;			// 画面が暗くなる待ち時間（指定ステージ用）
	private static readonly float	POS_ADD_Y		= 0.6f;			// ドッドのY座標微調整用
	private static readonly float	TIME_FADE		= 0.5f;			// フェードの時間

	/* Unity設定項目 */
	public GameObject goDod;		// 暗転時に表示されるオブジェクト
	public GameObject goFadeObjLS;	// ループスタートを暗くするフェード用
	public GameObject seOnSw;		// スイッチを入れた音

	// 非公開変数
	private ObjPLSeek objPLSeek;		// オブジェクトとプレイヤーの距離が?BDI?あるか教える処理まとめ
	private float timerOFF;				// 次回のフェードインの待ち時間
	private GameObject myDod;			// 自分が作りだしたDodを保持
	private GameObject myFadeObj;		// フェード用の画像
	private Color alpha;				// 黒画像のα値
	private StateFade fadeStart = StateFade.None;		// フェードの開始状態
	private float timerFade;			// フェードの経過時間計測用
	private bool flagHitPL;			// プレイヤーと接触したかどうか

	void Start() {
		// 変数等初期化
		objPLSeek = GetComponent<ObjPLSeek>();
		// The overlay is created under this object's parent and moved to the world origin,
		// starting fully transparent.
		myFadeObj = Instantiate(goFadeObjLS, transform.parent);
		myFadeObj.transform.transform.position = Vector3.zero;
		
		// フェードオブジェクトを最初からフェードイン
		myFadeObj.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,0f);

		// 特定ステージで活躍するかどうか
		int kinouBango = 0;
		// 画面を暗くする処理を行わない
		if(kinouBango == 1) {
			myFadeObj.GetComponent<Renderer>().material.color = new Color(0f,0f,0f,1f);		// フェードの画像を0秒でフェードインにする
			GameInfo.FlagKuragari = true;					// 暗転のBool値をtrueに
		}
		// 処理を行う
		else {
			// The first countdown to darkness begins at Start.
			timerOFF = GetWaitTime();							// 次回の待ち時間にセット
			GameInfo.FlagKuragari = false;						// 暗転のBool値をfalseに
		}
	}

	void Update() {
		if(GameInfo.State == GameInfo.States.Game) {
			if(flagHitPL) {				// プレイヤーと接触していたら...
				WorkHitPL();			// 接触処理
			}

			// 画面を暗くするまでのカウントダウン
			if(timerOFF > 0f) {
				timerOFF -= Time.deltaTime;
				if(timerOFF <= 0f) {
					FadeOut();
				}
			}

			WorkFade();									// フェード処理
		}	// State==Normal
	}

	// 次の待ち時間を取得
	public static float GetWaitTime() {
		float time = TIME_WAIT;

		// Stage限定の待ち時間設定
		// 黄泉の世界
		if(GameInfo.StageNum == GameInfo.SNum.Stage7) {
			if(GameInfo.AreaNum == 7) {			// 2991
				time = TIME_WAIT_ST;
				
			}
			else if(GameInfo.AreaNum == 8) {	// 2993    何もなし
				time = TIME_WAIT_ST;
				
			}
		}

		// 虫　ボス戦の思い出の場合、待ち時間を長く
		if(SysData.GetMemory() == MemImgCtrl.EnMem.mem11KmrB) {
			time += TIME_WAIT / 10f;
		}

		return time;
	}

	// プレイヤーと接触していたら...
	private void WorkHitPL() {
		// フェード処理をしていない状態の時に接触
		if(fadeStart == StateFade.None) {
			flagHitPL = false;			// 接触チェックをfalseに。
			
			// 起動音
			Instantiate(seOnSw, transform.parent);

			// The Dod is created once, placed 0.6 above the player, and then parented to the
			// player; later touches only call SetDod again.
			if(myDod == null) {		// ドッドの画像がない場合...
				// ドッドの画像を作る
				myDod = Instantiate(goDod, transform.parent);

				// ドッドの画像の位置調整
				Vector2 pvPlayer = objPLSeek.GetPLPos();																// プレイヤーの座標を格納
				myDod.transform.position = new Vector3(pvPlayer.x, pvPlayer.y + POS_ADD_Y, 0f);	// 座標を足元付近に置く

				// ドッドの親を設定
				myDod.transform.parent = objPLSeek.GetPlayerTF();														// プレイヤーの子にぶら下げる
			}
			// ドッドの画像の動的処理
			myDod.GetComponent<dodCtrl>().SetDod();

			// The screen is brightened only if the countdown had already run out.
			if(timerOFF <= 0f) {	// まだ画面を暗くしていなかった場合...
				// 画面が暗くなる処理
				FadeIn();
			}
			timerOFF = GetWaitTime();			// 次回の待ち時間
		}
		// 画面を暗くする処理の前段階だった場合、残っているループスタートのフィボシさんとの接触が行われるのを防ぐために、接触チェックを元に戻す
		else if(fadeStart == StateFade.FadeIn) {
			flagHitPL = false;			// ループスタートのフィボシ君との接触チェックを元に戻すためだけの物
		}
	}

	// フェード処理
	private void WorkFade() {
		if(fadeStart != StateFade.None) {
			timerFade += Time.deltaTime;
			if(fadeStart == StateFade.FadeIn) {
				// The same alpha formula as the overlay fade, but with scaled time: 0.25 s into
				// brightening gives alpha 0.5.
				alpha.a = 1f - (timerFade / TIME_FADE);
				myFadeObj.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha.a);
				if(alpha.a <= 0f) {		// フェード処理修了
					fadeStart = StateFade.None;
				}
			}
			else if(fadeStart == StateFade.FadeOut) {
				alpha.a = (timerFade / TIME_FADE);
				myFadeObj.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha.a);
				if(alpha.a >= 1f) {		// フェード処理修了
					fadeStart = StateFade.None;
				}
			}
		}
	}

	// 暗い状態→明るい状態
	private void FadeIn() {
		fadeStart = StateFade.FadeIn;
		timerFade = 0f;
		GameInfo.FlagKuragari = false;
	}

	// 明るい状態→暗い状態
	private void FadeOut() {
		fadeStart = StateFade.FadeOut;
		timerFade = 0f;
		GameInfo.FlagKuragari = true;
	}

	// 当たり判定
	private void OnTriggerEnter2D(Collider2D other) {
		// プレイヤーだけなんです...あとPLEXちゃんも。
		if(other.gameObject.tag == NameTag.Player || other.gameObject.tag == NameTag.PLEX) {
			// This only records the touch. Update does the work, so the state and fade checks
			// apply.
			flagHitPL = true;		// 接触チェックをtrueに。
		}
	}

}
