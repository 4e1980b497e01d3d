using UnityEngine;

/// <summary>
/// Sets the NearFlag animator bool while the player is inside either of the HitPLCtrl areas.
/// </summary>
public class Sheep06Ctrl : MonoBehaviour {
	//Inspector入力
	public GameObject goObjHitPL;

	private HitPLCtrl scHitPLCtrl;	//主人公との当たり判定

	private Animator animator;		//アニメーション管理
	/// <summary>
	/// The bool is only written when the state changes, not on every frame.
	/// </summary>
	private bool flagSetApr = false;				//近い通知済み

	// Use this for initialization
	void Start () {
		scHitPLCtrl = goObjHitPL.GetComponent<HitPLCtrl>();	//主人公との当たり判定
		animator = GetComponent<Animator>();		//アニメーション管理
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInfo.State == GameInfo.States.Game) {
			//動かない場合
			if (!flagSetApr) {
				//近くに来たら
				if (scHitPLCtrl.flagInPL || scHitPLCtrl.flagInPLEX) {
					animator.SetBool(AnmTrg.NearFlag, true);
					flagSetApr = true;
				}
			} else {
				//遠くに居る場合
				if (!scHitPLCtrl.flagInPL && !scHitPLCtrl.flagInPLEX) {
					animator.SetBool(AnmTrg.NearFlag, false);
					flagSetApr = false;
				}
			}
		}
	}
}
