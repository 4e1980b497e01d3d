using UnityEngine;

/// <summary>
/// Bouncy enemy: a stomp launches the hitter upward at 4, and every conutHiJump-th stomp launches
/// it at 8 instead.
/// </summary>
public class KmrCtrl : MonoBehaviour {
	//Inspector入力
	public GameObject ObjCharHit;
	public GameObject sePuni01;

	public GameObject goMem;
	private Animator animator;
	private ObjPLSeek myObjPLSeek;
	private ObjCharHitCtrl scOCH;   //PLの攻撃情報用
	private static readonly int COUNT_HI_JUMP = 8;		//ここまで我慢する
	private int counterHiJump;			//カウンタ
	private int conutHiJump = COUNT_HI_JUMP;			//高く跳ねるまでの回数
	
	// Use this for initialization
	void Start () {
		//Animator取得
		animator = GetComponent<Animator>();
		//情報取得
		myObjPLSeek = GetComponent<ObjPLSeek>();
		//スクリプト取得
		scOCH = ObjCharHit.GetComponent<ObjCharHitCtrl>();
		if (GameInfo.StageNum != GameInfo.SNum.Stage2)
		{
			goMem.SetActive(false);
		}
		//メモリ効果
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem01Kmr) {
			// With the mem01Kmr memory the 8-hit cycle drops to 4 (8 / 2).
			conutHiJump /= 2;	//半分にして早く回数にする
		}
	}
	
	// Update is called once per frame
	void Update () {
		//ダメージ判定
		if (scOCH.flagHitCH)
		{
			scOCH.ClearFlagHitCH();
			//ジャンプ 回数経過しているかどうかで強さが違う
			counterHiJump++;					//カウント
			//回数分来たら
			if (conutHiJump == counterHiJump) {
				//高く跳ね上げる
				Rigidbody2D scRigid2D = scOCH.HitGO.GetComponent<Rigidbody2D>();
				if(scRigid2D != null){
					// Only the vertical velocity is replaced; the hitter's horizontal speed is
					// kept.
					scRigid2D.velocity = new Vector2(scRigid2D.velocity.x, 8f);
				}
				counterHiJump = 0;				//カウント初期化
			} else {
				//（今までと同じくらい）小さくあげる
				Rigidbody2D scRigid2D = scOCH.HitGO.GetComponent<Rigidbody2D>();
				if (scRigid2D != null) {
					scRigid2D.velocity = new Vector2(scRigid2D.velocity.x, 4f);
				}
			}
			//アニメ開始 足を上下させるだけ
			animator.SetTrigger(AnmTrg.EvtTrigger);
			//パチ音
			Instantiate(sePuni01, transform.parent);
		}
	}
}
