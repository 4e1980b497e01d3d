/*
 * Rides moving platforms. It becomes a child of any stepMove object it collides with and returns
 * to the parent recorded at Start when contact ends or ExitStepMove is called.
 */
using UnityEngine;

public class ObjOnStepMove : MonoBehaviour
{
	private Transform myParentTF;

	// Use this for initialization
	void Start()
	{
		myParentTF = transform.parent;
	}

	// 足場に乗ったか
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == NameTag.stepMove)
		{
			this.transform.SetParent(other.transform);
		}
	}

	// 足場から降りたか
	void OnCollisionExit2D(Collision2D other)
	{
		if (other.gameObject.tag == NameTag.stepMove)
		{
			// 元に戻す
			this.transform.SetParent(myParentTF);
		}
	}


	// ++++++++ publicな関数

    public void ExitStepMove()
    {
		// ObjFHPA calls this just before destroying itself, so this object is moved back out from
		// under it first.
		this.transform.SetParent(myParentTF);
	}
}
