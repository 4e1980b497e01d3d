/*
 * Animates one character image in the UI. In set mode it starts at PosYOut and slides to PosYSet
 * over TIME_DOWN_CHAR seconds of unscaled time, with X held at 0. In next mode it snaps to a fixed
 * position and scale and does not move.
 */
using UnityEngine;

public class UICharCtrl : MonoBehaviour {

	/* 自身のタイプ */
	public enum eMode {
		set,		// 配置状態
		next,		// 次回配置状態
	}

	/* 定数宣言 */
	public static readonly float	TIME_DOWN_CHAR	= 0.2f;		// キャラの降下が完了するまでの時間

	/* 大域変数宣言 */
	// Unity設定項目
	public float	PosYOut;		// ハケの内にいる時のY座標
	public float	PosYSet;		// UIに配置されている時のY座標

	// 非公開変数宣言
	private float timerDC;			// 時間計測
	private float distFall;			// 配置完了までの距離
	private bool flagFall;			// 落下中かどうか
	private RectTransform myRectTransform;

	private static readonly Vector3	POS_NEXT		= new Vector3(518f, 231f, 0f);			// NEXT時の座標
	private static readonly Vector3	SCALE_NEXT		= new Vector3(0.7f, 0.7f, 0.7f);		// NEXT時の大きさ

	// 初期化
	public void Init(eMode mode) {
		// コンポーネント取得
		myRectTransform = GetComponent<RectTransform>();
		if(mode == eMode.set) {
			myRectTransform.localPosition = new Vector3(0f, PosYOut, 0f);
			distFall = PosYOut - PosYSet;
			timerDC = TIME_DOWN_CHAR;
			flagFall = true;
		}
		else if(mode == eMode.next) {
			myRectTransform.localPosition = POS_NEXT;
			myRectTransform.localScale = SCALE_NEXT;
		}
	}

	void Update() {
		if(flagFall) {
			WorkFall();
		}
	}

	// キャラが降りてくる処理
	private void WorkFall() {
		timerDC -= Time.unscaledDeltaTime;
		if(timerDC > 0f) {
			// Example: PosYOut 100, PosYSet 0 and 0.05 s elapsed leave a timer of 0.15, so amtMove
			// is 0.75 and Y is 75.
			float amtMove = timerDC / TIME_DOWN_CHAR;
			float posY = PosYSet + (distFall * amtMove);
			myRectTransform.localPosition = new Vector3(0f, posY, 0f);
		}
		else {	// 降下完了
			// The last frame snaps to PosYSet, so the final step cannot overshoot.
			myRectTransform.localPosition = new Vector3(0f, PosYSet, 0f);
			flagFall = false;
		}
	}


}
