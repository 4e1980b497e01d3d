/*
 * Each frame, checks whether the linked ObjCharHitCtrl has a pending hit. If so, it clears the
 * hit, launches the hit object upward, fires the animator trigger and spawns the sound prefab
 * under this object's parent. Every eighth hit gives a low bounce instead of a high one.
 */
using UnityEngine;

public class AnmrCtrl : MonoBehaviour
{
	public	GameObject	ObjCharHit;
	public GameObject sePuni01;

	Animator animator;
	ObjPLSeek myObjPLSeek;
    ObjCharHitCtrl scOCH;
	
	/// <summary>
	/// Counts handled hits. When it reaches conutLoJump (8), that hit gets vertical speed 3.5
	/// instead of 7 and the count resets to 0. For example, hits 1 to 7 launch at 7, and hit 8
	/// launches at 3.5.
	/// </summary>
	int counterLoJump = 0;
    static readonly int COUNT_LO_JUMP = 8;
    int conutLoJump = COUNT_LO_JUMP;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator> ();
		myObjPLSeek = GetComponent<ObjPLSeek> ();
        scOCH = ObjCharHit.GetComponent<ObjCharHitCtrl>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (scOCH.flagHitCH) {
            // The flag is cleared first, so one hit is handled in only one frame.
            scOCH.ClearFlagHitCH();

			counterLoJump++;
            if (conutLoJump == counterLoJump) {
                Rigidbody2D r2d = scOCH.HitGO.gameObject.GetComponent<Rigidbody2D>();
                if (r2d != null)
                {
                    r2d.velocity = new Vector2(r2d.velocity.x, 3.5f);
                }
                counterLoJump = 0;
            }
            else
            {
                Rigidbody2D r2d = scOCH.HitGO.gameObject.GetComponent<Rigidbody2D>();
                if (r2d != null)
                {
                    r2d.velocity = new Vector2(r2d.velocity.x, 7f);
                }
            }
            animator.SetTrigger(AnmTrg.EvtTrigger);
			Instantiate (sePuni01, transform.parent);
		}
	}
}
