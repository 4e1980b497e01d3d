/*
 * Drives an enemy that chases the player, is knocked down when hit, stands back up after a delay,
 * and is removed when it touches a hazard or falls. Update runs a state machine of Act, Dmg,
 * Stepped, Rev and back to Act, and only while the game state is Game. The single timer
 * timerWaitDmg is reused by every state: it is the pause after a hit, the time spent down, and the
 * still period after revival. WorkDest is the only exit: it clears the memory effect, resets stage
 * data and destroys the object.
 */
using UnityEngine;

public class Imt02Ctrl : MonoBehaviour {

	//Inspector入力
	public GameObject goHit;		//子 HP計算の隆起部分
	public GameObject goDmg;		//子 HP計算の窪み部分
	public GameObject EfcDnf;		//消滅効果
	public GameObject seStepped;    //踏まれた音
	public GameObject seRevival;    //再起動

	private Animator animator;                  //アニメーション管理
	private CapsuleCollider2D myCapsuleCollider2D;//衝突判定情報
	private ObjPLSeek scObjPLSeek;      //プレイヤ位置
	private ObjWStdRun objWStdRun;           //走る制御
	private ObjCharHitCtrl scObjCharHitCtrl;  //PLの攻撃情報
	private GameProc scGameProc;              //game全体情報管理

	/// <summary>
	/// Last limit sent to SetRunSpeed, so it is only sent again when the chosen limit changes; it
	/// starts at 0, so the first chase frame always sends one.
	/// </summary>
	private float oldSpeedX;
	private static readonly float TIME_STEPPED = 10f;		//復活までの時間
	private static readonly float TIME_REMOVE = 2f;         //点滅する時間
	private static readonly float TIME_WAIT_BOSS = 3f;      //BOS戦はちょっとだけ待ってリセット
	private static readonly float TIME_ANM_REV = 0.267f;    //復帰アニメ再生時間
	private static readonly float TIME_CHANGE_HITBOX = 0.1f;//ダメージ受けるまでの遅延
	private static readonly float TIME_AFT_MOVE = 0.1f;     //方向転換する際の判断制御
	/// <summary>
	/// Compared with the horizontal distance only: inside 1.4 the enemy stands still, and beyond 2
	/// it dashes.
	/// </summary>
	private static readonly float DIST_NEAR_PL = 1.4f;      //ここまで近づいたら動かない
	private static readonly float DIST_NEAR_PL2 = 2f;       //ダッシュするだけの距離
	/// <summary>
	/// Both limits are strict: the player must be under 6 away horizontally and under 3 vertically
	/// to be chased at all.
	/// </summary>
	private static readonly Vector2 DIST_FAR_PL = new Vector2(6f, 3f);    //遠くはダメ
	private static readonly float FORCE_RUN = 20f;		//移動力
	private static readonly float SPEED_MAX = 1f;       //スピード最大値
	private static readonly float SPEED_MAX_DASH = 1.5f;//ダッシュ時スピード最大値
	private static readonly Vector2 POS_NEAR_PL = new Vector2( 1.0f , 0.6f );//判定横近い座標 
	/// <summary>
	/// Holds the hit delay in Dmg, the time down in Stepped, and the still period after Rev,
	/// depending on nowMove.
	/// </summary>
	private float timerWaitDmg = 0f;        //cool time用
	private float timerWaitAnm = 0f;    //アニメ再生待ち用
	/// <summary>
	/// Last committed direction (-1, 0 or 1); it is held while timerAftMoveLR runs.
	/// </summary>
	private int flagRunLROld = 0;           //切替を容易にするために 保持するようにした Nearかそうでないか
	private float timerAftMoveLR = 0f;      //LR切替直後はちょっと動かないようにする(run直後の慣性で慌ただしく見えるため)
	private bool flagNearOld = false;       //Near判定したかどうか アニメ切り替わるまで押さえておくため
	public enum eMove {                    //状態管理
		None,                               //動作なし	
		Act,                                //動いている中
		Dmg,								//ダメージ受けている中
		Stepped,							//踏まれて停止中
		Rev									//復帰中
	}
	private eMove nowMove;      //現在状態
	
	// Use this for initialization
	void Start () {
		//GameObject取得
		scObjCharHitCtrl = goHit.GetComponent<ObjCharHitCtrl>();
		//Animator取得
		animator = GetComponent<Animator>();
		//衝突判定情報取得
		myCapsuleCollider2D = GetComponent<CapsuleCollider2D>();
		//プレイヤ位置
		scObjPLSeek = GetComponent<ObjPLSeek>();
		//走る制御取得
		objWStdRun = GetComponent<ObjWStdRun>();
		//game全体情報管理
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
		// The run controller is set up before the first CheckNearPL, so the animator's near flag
		// matches the player's position from the first frame.
		objWStdRun.Init(FORCE_RUN, SPEED_MAX);
		SetSubCollider(false);
		CheckNearPL(true);
		nowMove = eMove.Act;
	}

	// Update is called once per frame
	void Update () {
		if (GameInfo.State == GameInfo.States.Game)
		{
			// Set only when the chase AI ran this frame; otherwise the stop call below is issued.
			bool flagRun = false;
			if (nowMove == eMove.Act)
			{
				//ダメージ判定し反応部判定
				if (scObjCharHitCtrl.flagHitCH || scObjCharHitCtrl.flagHitFH)
				{
					// The hit flags are not cleared here; they stay set until the Rev to Act step
					// clears them.
					animator.SetTrigger(AnmTrg.DmgTrigger);         //ダメージアニメ
					Instantiate(seStepped, transform.parent);		//ぐはーな音
																	//timerWaitDmg 再設定(プレイヤの次の攻撃が早いと当たり判定が 誤る　)
					timerWaitDmg = TIME_CHANGE_HITBOX;
					nowMove = eMove.Dmg;
				}
				else
				{
					// After revival timerWaitDmg holds TIME_REMOVE, so the enemy neither turns nor
					// chases until it runs out, while CheckNearPL still runs.
					if (timerWaitDmg <= 0f)
					{
						scObjPLSeek.OrientedPlayer(true);
						WoakAIAct();
						flagRun = true;
					}
					CheckNearPL(true);
				}
			}
			else if (nowMove == eMove.Dmg)
			{
				//ダメージ中
				if (timerWaitDmg <= 0f)
				{
					// Swaps to the knocked-down hitbox: the dmg child is shown and the capsule is
					// disabled.
					SetSubCollider(true);
					//次状態へ
					timerWaitDmg = TIME_STEPPED;
					nowMove = eMove.Stepped;
				}
			}
			else if (nowMove == eMove.Stepped)
			{
				WoakAIStepped();
			}
			else if ((nowMove == eMove.Rev) && (timerWaitAnm <= 0f))
			{
				//あたり判定状態にして
				scObjCharHitCtrl.ClearFlagHitCH();
				scObjCharHitCtrl.ClearFlagHitFH();
				// The flags are cleared first, so hits taken while down do not send the enemy
				// straight back to Dmg on its next Act frame.
				SetSubCollider(false);
				//点滅して帰ってくる
				timerWaitDmg = TIME_REMOVE;
				nowMove = eMove.Act;
			}
			//動作していない場合は停止
			if (!flagRun)
			{
				// Covers every non-Act state and Act frames that are still waiting out
				// timerWaitDmg.
				objWStdRun.WorkStdRun(0f);
			}
			//穴に落ちてしまった場合は去る
			if ((nowMove == eMove.Stepped) || (nowMove == eMove.Rev))
			{
				// A fall is only checked while down or reviving; in Act it is not checked here.
				if (transform.position.y <= -6f)
				{
					WorkDest();
				}
			}

			//タイマー計算
			if (timerWaitDmg > 0f)
			{
				// Timers are decremented after the state logic, so a timer set this frame starts
				// counting down in the same frame.
				timerWaitDmg -= Time.deltaTime;
			}
			if (timerWaitAnm > 0f)
			{
				timerWaitAnm -= Time.deltaTime; //アニメ遅延用
			}
			if (timerAftMoveLR > 0f)
			{
				timerAftMoveLR -= Time.deltaTime;
				if (timerAftMoveLR <= 0f)
				{
					// When the hold ends, the committed direction returns to 0.
					flagRunLROld = 0;   //一定時間判定が続いたらノーマル状態に戻す やっぱり虚空を見ることがあるので
				}
			}
		}
	}

	//行動AI 移動行動することを前提とする
	private void WoakAIAct()
	{
		int flagRunLR = 0;

		Vector2 posPL = scObjPLSeek.GetPLPos();
		Vector2 distPL = scObjPLSeek.GetPLDist();

		//基準距離判定
		if (distPL.x < DIST_FAR_PL.x && distPL.y < DIST_FAR_PL.y)
		{
			//左右
			if (posPL.x < transform.position.x)
			{
				if (distPL.x > DIST_NEAR_PL)
				{
					flagRunLR = -1;
				}
			}
			else
			{
				if (distPL.x > DIST_NEAR_PL)
				{
					flagRunLR = 1;
				}
			}
		}

		//メモリ効果
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem10Imt) {
			//基本値
			Vector2 speedMax = new Vector2(SPEED_MAX, SPEED_MAX);
			//ダッシュかどうか
			if (distPL.x > DIST_NEAR_PL2)
			{
				// This block, including the WorkStdRun call, runs only under the mem10Imt memory;
				// without it no run command is sent, and because flagRun is already true the stop
				// call in Update is skipped too. Example: a horizontal distance of 2.5 gives a
				// limit of 1.5, and 1.8 keeps it at 1.
				speedMax.x = SPEED_MAX_DASH;
			}
			//値が変わったら
			if (speedMax.x != oldSpeedX)
			{
				//マックス値を設定し直す
				oldSpeedX = speedMax.x; //保持
				objWStdRun.SetRunSpeed(speedMax.x); 
			}
			//方向判定
			if (timerAftMoveLR > 0f) {
				flagRunLR = flagRunLROld;							//判定時間中は変更禁止
			} else {
				if (flagRunLR == 0 && flagRunLROld != 0) {
					// Example: the enemy is running at -1 when the player comes within 1.4, so
					// flagRunLR becomes 0. The hold is set to 0.1 s, the check below then skips,
					// and the enemy keeps running left until Update's countdown resets
					// flagRunLROld.
					timerAftMoveLR = TIME_AFT_MOVE;					//判定時から特定時間は方向転換禁止時間を設置
				}
				if (timerAftMoveLR <= 0f) {
					flagRunLROld = flagRunLR;						//方向保持
				}
			}
			//左右動作設定
			objWStdRun.WorkStdRun(flagRunLR);
		}
	}
	/// <summary>
	/// While the boss BGM plays, the timer is reset to 3 s on every frame, so revival can come no
	/// earlier than 3 s after the music stops.
	/// </summary>
	private void WoakAIStepped()
	{
		//BOSS戦BGM中は復帰しない
		if (scGameProc.CheckBGMBoss())
		{
			timerWaitDmg = TIME_WAIT_BOSS;	//ちょっと待ってリセット
			return;
		}
		//時間経過したら復帰
		if (timerWaitDmg <= 0f)
		{
			//近くに居ない場合
			if (!CheckNearPL(false))
			{
				animator.SetInteger(AnmTrg.EvtInt, 0);//種類設定
				animator.SetTrigger(AnmTrg.EvtTrigger);//復帰イベント開始
				Instantiate(seRevival, transform.parent);//再起動音
				// The Rev state stays until timerWaitAnm reaches 0, then Update restores the
				// hitbox.
				timerWaitAnm = TIME_ANM_REV;//アニメ再生時間
				nowMove = eMove.Rev;
			}
		}
	}
	private void SetSubCollider(bool flagStepped)
	{
		if (flagStepped)
		{
			goDmg.SetActive(true);
			myCapsuleCollider2D.enabled = false;
		}
		else
		{
			goDmg.SetActive(false);
			myCapsuleCollider2D.enabled = true;
		}
	}
	/// <summary>
	/// Returns whether the player is within 1.0 horizontally and 0.6 vertically, inclusive. The
	/// animator bool changes only when the result differs from flagNearOld.
	/// </summary>
	private bool CheckNearPL(bool setAnm)
	{
		bool flagNear = false;
		Vector2 distPL = scObjPLSeek.GetPLDist();
		//基準距離判定
		if ((distPL.x <= POS_NEAR_PL.x) && (distPL.y <= POS_NEAR_PL.y))
		{
			flagNear = true;
		}
		//近くにPLが居るか見て
		if (!flagNearOld && (flagNear != false))
		{
			flagNearOld = flagNear;
			if (setAnm)
			{
				animator.SetBool(AnmTrg.NearFlag, true);//近い
			}
		}
		else if (flagNearOld && !flagNear)
		{
			flagNearOld = flagNear;
			if (setAnm)
			{
				animator.SetBool(AnmTrg.NearFlag, false);
			}
		}
		return flagNear;
	}
	//接触判定
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Contacts are ignored unless the enemy is in the Act state.
		if (nowMove == eMove.Act)
		{
			bool flagDest = false;
			//リムに触れた場合
			if (other.tag == NameTag.rim)
			{
				RimProc scRimProc = other.gameObject.GetComponent<RimProc>();
				//リムがあって、かつ上面でない場合
				if ((scRimProc != null) && !scRimProc.flagTopRim)
				{
					// A rim that is missing its RimProc, or that is a top rim, does not remove the
					// enemy.
					flagDest = true;
				}
			}

			if (nowMove == eMove.Act)
			{
				//危険な効果や敵の攻撃に当たった場合
				if (other.tag == NameTag.Efc)
				{
					ObjEfc scObjEfc = other.gameObject.GetComponent<ObjEfc>();
					if (scObjEfc != null)
					{
						ObjEfc.eKind efcType = scObjEfc.GetKind();
						// Other effect kinds are ignored.
						if ((efcType == ObjEfc.eKind.Danger) || (efcType == ObjEfc.eKind.AtkE) || (efcType == ObjEfc.eKind.AtkE_penet))
						{
							scObjEfc.SetHitSE(transform.parent);
							flagDest = true;
						}
					}
				}
				else if (other.gameObject.GetComponent<ObjDangerIsTri>() != null)      //危険物に接触
				{
					// Only checked when the other object is not tagged Efc.
					flagDest = true;
				}
			}
			//その場合は去る
			if (flagDest)
			{
				WorkDest();
			}
		}
	}
	//危険物に当たったら去る
	private void OnCollisionEnter2D(Collision2D other)
	{
		if (nowMove == eMove.Act)
		{
			// A solid collision removes the enemy only if the other object has an ObjDanger
			// component.
			if (other.gameObject.GetComponent<ObjDanger>() != null)
			{
				WorkDest();
			}
		}
	}

	//穴に落ちてしまった もしくは危険物に当たった場合は去る
	private void WorkDest()
	{
		//メモリ効果を解除
		SysData.SetMemory(MemImgCtrl.EnMem.mem00None);
		// The memory is cleared in both SysData and GameProc before the stage data is reset.
		scGameProc.SetMemImg(MemImgCtrl.EnMem.mem00None);
		//ステージデータを再設定
		scGameProc.ReSetStageData();
		Instantiate(seStepped, transform.parent);
		// The effect is spawned under the same parent and given the current position before this
		// object is destroyed.
		Instantiate(EfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
		//消滅
		Destroy(gameObject);
	}
}
