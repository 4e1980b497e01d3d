/*
 * Pairs footholds by number. When this object collides with an FH or stepMove object carrying the
 * same NumPA, it records the partner's position. On the next Update during play, it spawns an
 * effect and removes itself. Before the removal, children with known tags are told to leave
 * through their exit methods.
 */
using UnityEngine;

public class ObjFHPA : MonoBehaviour
{
	public enum eNumPA { No1, No2, No3, No4 }
	public eNumPA NumPA;		// この足場で手に入るNo
	public GameObject goEfcDnf;
	public GameObject goEfcAdd;

	private bool flagDest = false;			// 当たってきたPA足場を指定の座標へ移動させたので、もういらない


	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (GameInfo.State == GameInfo.States.Game)
		{
			if (flagDest)
			{
				// goEfcAdd, when set, appears at the partner's hit position. Otherwise goEfcDnf is
				// started at this object's own position.
				if (goEfcAdd != null)
				{
					GameObject tmpGO = Instantiate(goEfcAdd, transform.parent);
					tmpGO.transform.position = PosHitHnm;
				}
				else
				{
					GameObject tmpGO = Instantiate(goEfcDnf, transform.parent);
					tmpGO.GetComponent<EfcDnfProc>().Init(transform.position);
				}

				OffChildGo();
				// The immediate destroy happens in the same frame, after the children have been
				// released.
				DestroyImmediate(this.gameObject);
			}
		}
	}

	// 子の設定を解除する
	void OffChildGo()
	{
		// Only direct children are visited. Children with other tags stay attached.
		foreach (Transform child in transform)
		{
			GameObject goChild = child.gameObject;
			if (goChild.tag == NameTag.stepMove)
			{
				ObjSptStepMove scSptStepMove = goChild.GetComponent<ObjSptStepMove>();
				if (scSptStepMove != null)
				{
					scSptStepMove.ExitStepMove();
				}
			}
			else if (goChild.tag == NameTag.Player)
			{
				ObjWJmp scWjmp = goChild.GetComponent<ObjWJmp>();
				if (scWjmp != null)
				{
					scWjmp.ExitStepMove(this.gameObject.name);
				}
			}
			else if (goChild.tag == NameTag.goal)
			{
				ObjOnStepMove scOnStepMove = goChild.GetComponent<ObjOnStepMove>();
				if (scOnStepMove != null)
				{
					scOnStepMove.ExitStepMove();
				}
			}
			else if (goChild.tag == NameTag.rBox)
			{
				hitJumpObjCtrl scHitJump = goChild.GetComponent<hitJumpObjCtrl>();
				if (scHitJump != null)
				{
					scHitJump.ExitStepMove();
				}
			}
		}
	}

	public eNumPA getNumPA()
	{
		return NumPA;
	}

	/// <summary>
	/// World position of the matching partner at first contact, with z dropped.
	/// </summary>
	private Vector2 PosHitHnm = Vector2.zero;
	/* 当たり判定 ********************************************** */
	void OnCollisionEnter2D(Collision2D other)
	{
		// Only the first matching collision counts; once flagDest is set, later ones are ignored.
		if (!flagDest)
		{
			if (other.gameObject.tag == NameTag.FH || other.gameObject.tag == NameTag.stepMove)
			{
				ObjFHPA scFHPA = other.gameObject.GetComponent<ObjFHPA>();
				if (scFHPA != null && scFHPA.getNumPA() == NumPA)
				{
					flagDest = true;
					PosHitHnm = new Vector2(other.transform.position.x, other.transform.position.y);
				}
			}
		}
	}
}
