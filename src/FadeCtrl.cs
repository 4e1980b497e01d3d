/*
 * Fades a black overlay between opaque and clear over TIME_FADE seconds. Start spawns the overlay
 * from the fade prefab, FadeIn or FadeOut pick a direction and reset the shared timer, and each
 * Update recomputes alpha until the end value is reached and the state returns to None.
 */
using UnityEngine;

public class FadeCtrl : MonoBehaviour {

	/* 定数宣言 */
	public static readonly float	TIME_FADE	= 0.5f;			// フェードの時間

	/* フェードの状態 */
	private enum StateFade {
		FadeIn,				// 暗転→明転
		FadeOut,			// 明転→暗転
		None,				// 何もない状態
	}

	/* 大域変数宣言 */
	public GameObject fade;				// フェード用画像
	private GameObject myFadeObj;		// フェード用の画像
	private Color alpha;				// 黒画像のα値
	private float timerNonStop;			// 経過時間計測用（結果がFadeとは関係ない時間も数える）

	private StateFade fadeStart = StateFade.None;		// フェードの開始状態

	void Start() {
		myFadeObj = Instantiate(fade,transform);
	}

	void Update() {
		WorkFade();
	}

	// フェード処理
	private void WorkFade() {
		if(fadeStart != StateFade.None) {
			// Unscaled time keeps the fade running while Time.timeScale is 0, as during a pause.
			timerNonStop += Time.unscaledDeltaTime;
			if(fadeStart == StateFade.FadeIn) {
				// Example: 0.2 s into a fade-in, alpha is 1 - 0.2 / 0.5 = 0.6.
				alpha.a = 1f - (timerNonStop / TIME_FADE);
				myFadeObj.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha.a);
				if(alpha.a <= 0f) {		// フェード処理修了
					fadeStart = StateFade.None;
				}
			}
			else if(fadeStart == StateFade.FadeOut) {
				alpha.a = (timerNonStop / TIME_FADE);
				myFadeObj.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha.a);
				if(alpha.a >= 1f) {		// フェード処理修了
					fadeStart = StateFade.None;
				}
			}
		}
	}

	// 外部からのフェード処理起動
	public void FadeIn() {
		fadeStart = StateFade.FadeIn;
		timerNonStop = 0f;
	}

	// 外部からのフェード処理起動
	public void FadeOut() {
		fadeStart = StateFade.FadeOut;
		timerNonStop = 0f;
	}

}   // FadeCtrl
