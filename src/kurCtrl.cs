/*
 * Makes an object slide away, tilted, when the player touches its trigger, then stop upright after
 * TIME_MOVE seconds. TIME_RTB seconds later it slides back if it is more than 2 units from where
 * it started or beyond x = 5 or x = -5. Update runs the move timer first and the return timer only
 * after the move ends.
 */
using UnityEngine;

public class kurCtrl : MonoBehaviour
{
	private static readonly float TIME_MOVE = 2f;
	private static readonly float TIME_RTB = 5f;
	private static readonly float VEL_MOVE = 1f;

	private Rigidbody2D rigid2D;
	private Animator animator;
	private ObjPLSeek myObjPLSeek;
	private Vector2 posInit;

	//タイマー
	private float timerMove;
	private float timerRTB;

	// Use this for initialization
	void Start()
	{
		//RigidBody取得
		rigid2D = GetComponent<Rigidbody2D>();
		//Animator取得
		animator = GetComponent<Animator>();
		//PLの位置の方を向く機能
		myObjPLSeek = GetComponent<ObjPLSeek>();
		// The spawn position, used as the center of the allowed range.
		posInit = new Vector2(transform.position.x, transform.position.y);
	}

	// Update is called once per frame
	void Update()
	{
		//移動中
		if (timerMove > 0f) {
			timerMove -= Time.deltaTime;
			if (timerMove <= 0f) {
				//強制終了
				animator.SetTrigger(AnmTrg.EndTrigger);
				//動きを止める		
				rigid2D.velocity = Vector2.zero;
				//正しい位置にする
				transform.rotation = Quaternion.Euler(0, 0, 0);
				//戻るまでの計測
				timerRTB = TIME_RTB;
			}
		} else {
			//戻る時間が経過していたら
			if (timerRTB > 0f) {
				timerRTB -= Time.deltaTime;
				// Example: with a start at x 0 and the object at 2.5, it moves left for 2 s. Each
				// move ends by restarting timerRTB, so the check repeats until the object is back
				// in range.
				if (timerRTB <= 0f) {
					//画面端や初期位置から離れすぎていたら戻る
					if ((transform.position.x > 5f) || (transform.position.x > posInit.x + 2f)) {
						//左へ戻る
						SetMove(-VEL_MOVE, TIME_MOVE);
					}else if((transform.position.x < -5f) || (transform.position.x < posInit.x - 2f)) {
						//右へ戻る
						SetMove(VEL_MOVE, TIME_MOVE);
					}
				}
			}
		}
	}

	//接触開始
	private void OnTriggerEnter2D(Collider2D other)
	{
		//タイマー中でなく、当たった相手がプレイヤーなら
		if ((timerMove <= 0f) && (other.tag == NameTag.Player))
		{
			//プレイヤーと反対の方向へ
			float setVelX = VEL_MOVE;
			// With the player on the left, the object moves right (+1) unless it is already past x
			// 5; with the player on the right, it moves left unless it is at or below x -5.
			if (myObjPLSeek.GetPLPos().x < transform.position.x) {
				//プレイヤーが左にいる
				if (transform.position.x > 5f) {    //画面端なら反対へ
					setVelX = -setVelX;
				}
			} else {
				//プレイヤーが右にいる
				if (transform.position.x > -5f) {    //画面端でなければ左へ
					setVelX = -setVelX;
				}
			}
			// SetMove tilts the object by vel times -45 degrees, so a velocity of 1 gives -45
			// degrees.
			SetMove(setVelX, TIME_MOVE);
		}
	}

	//動かす
	private void SetMove(float vel ,float time)
	{
		//イベント開始
		animator.SetTrigger(AnmTrg.EvtTrigger);
		//移動させる
		rigid2D.velocity = new Vector2(vel, 0f);
		//タイマー設定
		timerMove = time;
		//向きを変える
		transform.rotation = Quaternion.Euler(0, 0, vel*-45f);
	}
}
