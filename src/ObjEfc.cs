/*
 * Gives an effect object a kind and a power, and on trigger contact decides whether the effect is
 * destroyed. Opposing plain player and enemy attacks destroy each other. A penetrating attack
 * survives and removes a plain opposing one. Step or wall contact removes the effect unless flags
 * prevent it. Kind is copied into nowKind at Start, and GetKind and SetKind work on that copy, so
 * later edits to Kind are not seen.
 */
using UnityEngine;

public class ObjEfc : MonoBehaviour
{
	public enum eKind { AtkP, AtkE, Danger, Key, AtkP_penet, AtkE_penet }
	public eKind Kind;
	public bool HitEfc;
	public bool HitStep;
	public bool FlagOneShot;
	public bool FlagOnWall;
	public string Name;
	public float Power;
	public GameObject goHitSE;

	private eKind nowKind;


	// Use this for initialization
	void Start()
	{
		nowKind = Kind;
	}

	// Update is called once per frame
	void Update()
	{
	}


	public eKind GetKind()
	{
		return nowKind;
	}
	public string GetName()
	{
		return Name;
	}
	public float GetPower()
	{
		return Power;
	}
	public void SetKind(eKind val)
	{
		nowKind = val;
	}
	/// <summary>
	/// With no parent given, the sound object goes under this effect's own parent. Nothing is
	/// spawned while goHitSE is unset.
	/// </summary>
	public void SetHitSE(Transform parentTS)
	{
		if (goHitSE != null)
		{
			if (parentTS == null)
			{
				parentTS = this.transform.parent;
			}
			Instantiate(goHitSE, parentTS);
		}
	}


	// 当たり判定
	void OnTriggerEnter2D(Collider2D other)
	{
		// Key and penetrating kinds skip this whole handler, so contact never destroys them here.
		if (nowKind != eKind.Key && nowKind != eKind.AtkP_penet && nowKind != eKind.AtkE_penet)
		{
			// 攻撃同士の攻防
			if (HitEfc)
			{
				if (other.tag == NameTag.Efc || other.tag == NameTag.PLEX || other.tag == NameTag.rBox)
				{
					ObjEfc scObjEfcOther = other.gameObject.GetComponent<ObjEfc>();
					if (scObjEfcOther != null)
					{
						eKind kindOther = scObjEfcOther.GetKind();
						if (kindOther == eKind.AtkP && nowKind == eKind.AtkE ||
							kindOther == eKind.AtkE && nowKind == eKind.AtkP)
						{
							// The sound is taken from the other effect and placed under this
							// effect's parent before both objects are destroyed.
							scObjEfcOther.SetHitSE(this.transform.parent);
							Destroy(other.gameObject);
							Destroy(this.gameObject);
						}
						else if (kindOther == eKind.AtkP_penet && nowKind == eKind.AtkE ||
							kindOther == eKind.AtkE_penet && nowKind == eKind.AtkP)
						{
							scObjEfcOther.SetHitSE(this.transform.parent);
							Destroy(this.gameObject);
						}
					}
				}
			}

			if (HitStep)
			{
				if (other.tag == NameTag.step || other.tag == NameTag.stepMove)
				{
					Destroy(this.gameObject);
				}
			}

			// Stepでは消えないオブジェクトという設定があるので
			if (other.tag == NameTag.Wall && !FlagOnWall)
			{
				// Walls remove the effect even when HitStep is false, unless FlagOnWall is set.
				Destroy(this.gameObject);
			}
		}
	}
}
