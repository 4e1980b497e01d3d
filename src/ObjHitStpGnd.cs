/*
 * Marks the object for removal on its first hit. A hit is a step-type surface, or an Enemy when
 * hitEnemy is set, and it plays the chosen sound once through the GameProc found at Start. The
 * removal happens in Update: FH-tagged objects clear themselves through FHCtrl, and others are
 * destroyed at once.
 */
using UnityEngine;

public class ObjHitStpGnd : MonoBehaviour
{
	public bool hitEnemy;
	public SeCtrlForGP.SEs se;

	private GameProc scGameProc;

	private bool flagDel = false;


	// Use this for initialization
	void Start()
	{
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
	}

	// Update is called once per frame
	void Update()
	{
		if (flagDel)
		{
			// 削除時関数を呼び出すオブジェクトの場合
			if (this.gameObject.tag == NameTag.FH)
			{
				FHCtrl scFH = this.GetComponent<FHCtrl>();
				if (scFH != null)
				{
					scFH.ClearSelf();
				}
			}
			else
			{
				DestroyImmediate(this.gameObject);
			}
		}
	}


	// 当たり判定
	void OnCollisionEnter2D(Collision2D other)
	{
		bool flagHit = false;
		if (other.gameObject.tag == NameTag.step || other.gameObject.tag == NameTag.stepMove || other.gameObject.tag == NameTag.stepPass)
		{
			flagHit = true;
		}
		if (hitEnemy && other.gameObject.tag == NameTag.Enemy)
		{
			flagHit = true;
		}

		// flagDel stops a second contact from replaying the sound.
		if (flagHit && !flagDel)
		{
			flagDel = true;
			scGameProc.PlaySE(se);
		}
	}

	// 当たり判定
	void OnTriggerEnter2D(Collider2D other)
	{
		// Trigger contacts count only for enemies; step surfaces are handled by the collision
		// callback alone.
		bool flagHit = false;
		// Step,StepMoveに設置できないものはここで判定

		if (hitEnemy && other.gameObject.tag == NameTag.Enemy)
		{
			flagHit = true;
		}

		if (flagHit && !flagDel)
		{
			flagDel = true;
			scGameProc.PlaySE(se);
		}
	}
}
