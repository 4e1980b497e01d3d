/*
 * Makes a sheep run away from the player while the player is inside a box around it, and stand
 * still otherwise. flagTypeR selects faster settings and a larger box, and these are given to
 * ObjWStdRun once in Start.
 */
using UnityEngine;

public class Sheep03Ctrl : MonoBehaviour {
	//Inspector入力
	public GameObject goSheep;	//向き制御用

	private static readonly float FORCE_RUN = 25f;      //移動力
    private static readonly float SPEED_MAX = 2.5f;		//スピード
	private static readonly Vector2 POS_CHECK_PL = new Vector2( 1.6f , 1.6f );    //近く判定値

	private static readonly float FORCE_RUN_R = 25f;      //移動力
	private static readonly float SPEED_MAX_R = 6.25f;      //スピード
	private static readonly Vector2 POS_CHECK_PL_R = new Vector2(2f, 4f);//近く判定値

	private float forceRun = FORCE_RUN;
	private float speedMax = SPEED_MAX;
	private Vector2 posCheckPL = POS_CHECK_PL;
	private ObjWStdRun objWStdRun;				//走る制御
	private ObjPLSeek objPLSeek;				//PLの位置方向情報管理

	public bool flagTypeR;
	
	// Use this for initialization
	void Start () {
		//走る制御取得
		objWStdRun = GetComponent<ObjWStdRun>();
		//PLの位置方向情報
		objPLSeek = GetComponent<ObjPLSeek>();
		// Read only in Start, so changing it later has no effect.
		if(flagTypeR){
			forceRun = FORCE_RUN_R;
			speedMax = SPEED_MAX_R;
			posCheckPL = POS_CHECK_PL_R;
		}
		//パラメータ設定
		objWStdRun.Init(forceRun, speedMax, goSheep.GetComponent<Animator>());
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInfo.State == GameInfo.States.Game)
		{
			//自動走行処理
			WorkAI();
		}
	}

	//AI処理
	private void WorkAI()
	{
		//近くにPLが居るか見て
		bool flagNear = false;
		Vector2 distPL = objPLSeek.GetPLDist();
		//基準距離判定
		if ((distPL.y < posCheckPL.y) && (distPL.x < posCheckPL.x)) {
			flagNear = true;
		}
		//左右
		float flagLR = 0f;
		//近くに居る場合は逃げる
		if (flagNear){
			// Runs away from the player: a player on the left gives +1, and on the right gives -1.
			if (objPLSeek.CheckPLLeft()) {
				flagLR = 1f;
			} else {
				flagLR = -1f;
			}
		}
		// Outside the box 0 is sent, which stops the run.
		objWStdRun.WorkStdRun(flagLR);
	}
}
