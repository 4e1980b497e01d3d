/*
 * Makes this object a child of a target at a fixed local offset while keeping its current world z.
 * With Target set to Char, it looks up the Player-tagged object at Start. SetParent does the same
 * for any transform it is given.
 */
using UnityEngine;

public class ObjEquip : MonoBehaviour
{
	public enum eTgt { Char, None }
	public eTgt Target;
	public Vector2 PosAdd;

	private GameObject goTarget;


	// Use this for initialization
	void Start()
	{
		if (Target == eTgt.Char)
		{
			if (GetPlayerGO())
			{
				this.transform.parent = goTarget.transform;
				this.transform.localPosition = new Vector3(PosAdd.x, PosAdd.y, this.transform.position.z);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
	}


	public void SetParent(Transform pTf, Vector2 _PosAdd)
	{
		this.transform.parent = pTf;
		this.transform.localPosition = new Vector3(_PosAdd.x, _PosAdd.y, this.transform.position.z);
	}


	/// <summary>
	/// Caches the first Player-tagged object found. Returns false while none exists, which leaves
	/// the object unparented.
	/// </summary>
	bool GetPlayerGO()
	{
		if (goTarget == null)
		{
			goTarget = GameObject.FindGameObjectWithTag(NameTag.Player);
		}
		if (goTarget != null)
		{
			return true;
		}
		return false;
	}
}
