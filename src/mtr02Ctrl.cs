/*
 * Controls an enemy that waits until the player enters its trigger, then starts the encounter and
 * follows the player on both axes. It bites when the up key is pressed. The trigger callbacks only
 * set the animator's NearFlag; WoakAINone reads it back to leave None. After that, Update switches
 * between Act and Atk. The up key is buffered by timerAftKeyUp, and separate hold timers keep each
 * axis from flipping direction too quickly.
 */
using UnityEngine;

public class mtr02Ctrl : MonoBehaviour {
	//Inspector入力
	public GameObject efcMtr;  //行動時の素材
	public GameObject seMtrAtk;//噛みつき音

	private Animator animator;						//アニメーション管理
	private ObjPLSeek scObjPLSeek;					//PLの情報
	private ObjData scObjData;						//左右情報管理
	private ObjWStdRun objWStdRun;					//走る制御
	private GameProc scGameProc;                    //game全体情報
	private ObjShake scObjShake;                    //ダメージによる振動
	private static readonly float FORCE_RUN = 30f;	//移動力
	private static readonly float SPEED_MAX = 1.3f; //スピード制限値
	private static readonly float SPEED_MAX_DASH = 1.95f;   //ダッシュ時制限値
	/// <summary>
	/// Limits per axis: within the near values the enemy stops on that axis, and beyond the dash
	/// values it uses the dash limit. The L pairs are larger versions of both.
	/// </summary>
	private static readonly Vector2 DIST_NEAR_PL = new Vector2( 1f , 0.23f );    //近くでの行動制限値
	private static readonly Vector2 DIST_NEAR_PL2 = new Vector2(1.9f, 0.35f); //ダッシュ判定値
	private static readonly Vector2 DIST_NEAR_PLL = new Vector2(1.5f, 1.23f);    //L近くでの行動制限値
	private static readonly Vector2 DIST_NEAR_PL2L = new Vector2(2.4f, 1.35f);    //Lダッシュ判定値
	private Vector2 distNearPL = DIST_NEAR_PL;			//近い距離判定値
	private Vector2 distNearPL2 = DIST_NEAR_PL2;        //ダッシュ切替の為の値
	/// <summary>
	/// Example: an attack starts with timerAtk at 0.517, the effect appears once it falls to 0.417
	/// or below, and Act resumes at 0.
	/// </summary>
	private static readonly float TIME_ANM_ATK = 0.517f;	//攻撃するまで
	private static readonly float TIME_ATK_EFC = 0.1f;		//攻撃時間
	private static readonly float TIME_AFT_MOVE = 0.1f;		//方向転換する際の判断制御
	private float timerAtk = 0f;                //攻撃待ち用
	private bool flagSetEfc;                    //エフェクト設定済み
	/// <summary>
	/// Starts at (0,0), so the first Act frame always sends a speed limit.
	/// </summary>
	private Vector2 oldSpeedSet;
	private float timerAftKeyUp = 0f;   //上キー入力後の猶予時間
	private int flagRunUDOld = 0;           //上昇下降切替を容易にするために 保持するようにした Nearかそうでないか
	private int flagRunLROld = 0;           //切替を容易にするために 保持するようにした Nearかそうでないか
	private float timerAftMoveUD = 0f;      //UD切替直後はちょっと動かないようにする(run直後の慣性で慌ただしく見えるため)
	private float timerAftMoveLR = 0f;      //LR切替直後はちょっと動かないようにする(run直後の慣性で慌ただしく見えるため)
	//状態管理
	public enum eMove {
        None, //動作なし
        Act,	//近くに寄る
		Atk,	//噛みつき中
	}
	private eMove nowMove;  // 現在状態
	
	// Use this for initialization
	void Start () {
		//GameObject取得
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
		//カメラ振動取得
		scObjShake = Camera.main.GetComponent<ObjShake>();
		//Animator取得
		animator = GetComponent<Animator>();
		//PLの情報
		scObjPLSeek = GetComponent<ObjPLSeek>();
		//左右情報管理
		scObjData = GetComponent<ObjData>();
		//走る制御取得
		objWStdRun = GetComponent<ObjWStdRun>();
		objWStdRun.Init(FORCE_RUN, SPEED_MAX , SPEED_MAX);
		// The larger limits apply only in Stage3 area 9 and are chosen once in Start.
		if (GameInfo.StageNum == GameInfo.SNum.Stage3 && GameInfo.AreaNum == 9)
		{
			distNearPL = DIST_NEAR_PLL;
			distNearPL2 = DIST_NEAR_PL2L;
		}
	}

	// Update is called once per frame
	void Update () {
		if (GameInfo.State == GameInfo.States.Game)
		{
			//一定距離以内に来るのを待つ(まだ自発的な動作はしない)
			if (nowMove == eMove.None)
			{
				WoakAINone();
				// Returning here skips every countdown below, so the timers stay frozen while the
				// state is None.
				return;
			}
			else
			{
				if (nowMove == eMove.Atk)
				{
					WoakAIAtk();
					//攻撃中に上キーが押されたら
					//猶予時間を再設定する
					if (InfoKey.OnUp)
					{
						// A press during a bite only refreshes the buffer, so the next bite can
						// begin on the first Act frame after this one ends.
						timerAftKeyUp = Option.TIME_AFT_KEY;
					}
				}
				//上キーが押されたか、押下後の猶予時間中の場合
				else if(InfoKey.OnUp || (timerAftKeyUp > 0f))
				{
					timerAftKeyUp = 0f;
					// Set to exactly TIME_ANM_ATK because WoakAIAtk detects the start by testing
					// equality with that value.
					timerAtk = TIME_ANM_ATK;//攻撃開始
					WoakAIAtk();
				}
				//攻撃中でない場合はAIによる行動
				if (nowMove != eMove.Atk)
				{
					// Also runs on the frame a bite completes, because WoakAIAtk has already set
					// Act.
					WoakAIAct();
				}
			}
			if (timerAftKeyUp > 0f)
			{
				timerAftKeyUp -= Time.deltaTime;
			}
			if (timerAftMoveUD > 0f)
			{
				timerAftMoveUD -= Time.deltaTime;
				if (timerAftMoveUD <= 0f)
				{
					flagRunUDOld = 0;   //一定時間判定が続いたらノーマル状態に戻す やっぱり虚空を見ることがあるので
				}
			}
			if (timerAftMoveLR > 0f)
			{
				timerAftMoveLR -= Time.deltaTime;
				if (timerAftMoveLR <= 0f)
				{
					flagRunLROld = 0;   //一定時間判定が続いたらノーマル状態に戻す やっぱり虚空を見ることがあるので
				}
			}
		}
	}
	//行動AI
	private void WoakAINone()
	{
		//範囲内に入って来たら
		if (animator.GetBool(AnmTrg.NearFlag))
		{
			// Runs once, as the state leaves None. Leaving the trigger later clears NearFlag but
			// never returns the state to None.
			nowMove = eMove.Act;
			scGameProc.PlaySE(SeCtrlForGP.SEs.GetDkE);
			scGameProc.StartBGM(BGMPlayerCtrl.Bgms.MiracleMAXDaekness);
			scObjShake.DamegeShake(ObjShake.Impacts.low);
		}
		else
		{
			//プレイヤの方を向く
			if (scObjPLSeek.GetPLPos().x < transform.position.x)
			{
				//左向きへ
				if (scObjData.FlagLR == ObjData.FLAG_RIGHT)
				{
					// Faces the player while waiting, using SetTurn only when the current facing
					// is wrong.
					scObjData.SetTurn();
				}
			}
			else
			{
				//右向きへ
				if (scObjData.FlagLR == ObjData.FLAG_LEFT)
				{
					scObjData.SetTurn();
				}
			}
		}
	}
	//行動AI 移動行動することを前提とする
	private void WoakAIAct()
	{
		//上下
		int flagRunUD = 0;
		//左右
		int flagRunLR = 0;

		Vector2 posPL = scObjPLSeek.GetPLPos();
		Vector2 distPL = scObjPLSeek.GetPLDist();

		//左右判定
		if (posPL.x < transform.position.x) {
			//プレイヤが自分より左側にいる
			if (distPL.x > distNearPL.x) {
				//近くない
				flagRunLR = -1;
			}
		} else {
			//プレイヤが自分より右側にいる
			if (distPL.x > distNearPL.x) {
				//近くない
				flagRunLR = 1;
			}
		}
		//上下判定
		if (posPL.y < transform.position.y) {
			//プレイヤが自分より下側にいる
			if (distPL.y > distNearPL.y) {
				//近くない
				flagRunUD = -1;
			}
		} else {
			//プレイヤが自分より上側にいる
			if (distPL.y > distNearPL.y) {
				//近くない
				flagRunUD = 1;
			}
		}

		//基本値
		Vector2 speedMax = new Vector2(SPEED_MAX, SPEED_MAX);
		//ダッシュかどうか
		if (distPL.x > distNearPL2.x) {
			// Example with the default limits: a distance of (2.0, 0.3) gives an x limit of 1.95
			// and a y limit of 1.3.
			speedMax.x = SPEED_MAX_DASH;
		}
		if (distPL.y > distNearPL2.y) {
			speedMax.y = SPEED_MAX_DASH;
		}
		//値が変わったら
		if ((speedMax.x != oldSpeedSet.x) || (speedMax.y != oldSpeedSet.y)) {
			//マックス値を設定し直す
			oldSpeedSet = new Vector2(speedMax.x , speedMax.y);		//保持
			// Sent only when either axis limit changes.
			objWStdRun.SetRunSpeedXY(speedMax.x, speedMax.y);
		}
		//方向判定
		if (timerAftMoveLR > 0f) {
			flagRunLR = flagRunLROld;                           //判定時間中は変更禁止
		} else {
			if (flagRunLR == 0 && flagRunLROld != 0) {
				// This is the same hold as in the horizontal-only chase: the timer just set makes
				// the next check skip, so flagRunLROld keeps its old direction.
				timerAftMoveLR = TIME_AFT_MOVE;                 //判定時から特定時間は方向転換禁止時間を設置
			}if (timerAftMoveLR <= 0f){
				flagRunLROld = flagRunLR;                       //方向保持
			}
		}
		if (timerAftMoveUD > 0f) {
			flagRunUD = flagRunUDOld;                           //判定時間中は変更禁止
		} else {
			if (flagRunUD == 0 && flagRunUDOld != 0) {
				timerAftMoveUD = TIME_AFT_MOVE;                 //判定時から特定時間は方向転換禁止時間を設置
			}
			if (timerAftMoveUD <= 0f) {
				flagRunUDOld = flagRunUD;                       //方向保持
			}
		}
		//左右動作設定
		objWStdRun.WorkStdRun(flagRunLR , flagRunUD);
	}
	//行動AI
	private void WoakAIAtk() {
		//攻撃開始時
		if (timerAtk == TIME_ANM_ATK) {
			animator.SetTrigger(AnmTrg.AtkTrigger);			//アニメ再生
			flagSetEfc = false;
			//噛みつき音
			Instantiate(seMtrAtk, transform);
			nowMove = eMove.Atk;
		}
		else if (!flagSetEfc && (timerAtk <= TIME_ANM_ATK - TIME_ATK_EFC))
		{
			//攻撃中エフェクト設置
			flagSetEfc = true;
			GameObject goAtkClone = Instantiate(efcMtr, transform);
			// The effect is offset 0.4 times FlagLR horizontally from the enemy.
			goAtkClone.transform.position = new Vector3(transform.position.x + 0.4f * scObjData.FlagLR , transform.position.y, transform.position.z);
		}
		else if (timerAtk <= 0f) {
			//完遂
			timerAtk = 0f;
			// The bite ends once the timer reaches 0; nothing else returns the state to Act.
			nowMove = eMove.Act;
		}
		//タイマー経過
		if (timerAtk > 0f) {
			timerAtk -= Time.deltaTime; //アニメ遅延用
		}
	}
	//範囲に入ったら
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			// Only the animator flag is set here; WoakAINone reads it back to start the encounter.
			animator.SetBool(AnmTrg.NearFlag, true);
		}
	}
	//範囲から外れたら
	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			animator.SetBool(AnmTrg.NearFlag, false);
		}
	}
}
