/*
 * Acts as a switch that reverses goOri's gravity while anything with one of the listed tags
 * overlaps it. Trigger callbacks add and remove contacts in listHitTag. Update derives on/off from
 * whether the list is empty and changes gravity and the animator only when that state changes. The
 * gravity strength is 1.0, or 3.5 when flagHiJump is set; on makes it negative, and off restores
 * it to positive.
 */
using System.Collections.Generic;
using UnityEngine;

public class OriSwCtrl : MonoBehaviour
{
    public GameObject goOri;

    public bool flagHiJump;

    static private readonly float GRV_NOLMAL = 1.0f;
    static private readonly float GRV_HIGHJUMP = 3.5f;

    private Animator animator;

    /// <summary>
    /// flagOnOld holds the previous frame's state, so gravity and animation are set only on a
    /// change and not every frame.
    /// </summary>
    private bool flagOn;
    private bool flagOnOld;

    // 反転させる重力
    private float grv = GRV_NOLMAL;

    // 自身に接触しているもの
    private List<GameObject> listHitTag = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        if (flagHiJump)
        {
            grv = GRV_HIGHJUMP;
        }
        else
        {
            grv = GRV_NOLMAL;
        }

        // goOri starts with positive gravity, which matches the switch being off.
        goOri.GetComponent<Rigidbody2D>().gravityScale = grv;
    }

    void Update()
    {
        // Count is tested before the destroyed entries are purged. A frame where only destroyed
        // objects remain still counts as on, and the switch turns off on the following frame.
        if (listHitTag.Count > 0)
        {
            flagOn = true;

            // Destroy対策
            for (int i = 0; i < listHitTag.Count; i++)
            {
                if (listHitTag[i] == null)
                {
                    listHitTag.RemoveAt(i);
                }
            }
        }
        else
        {
            flagOn = false;
        }

        if (flagOn != flagOnOld)
        {
            if (flagOn)
            {
                goOri.GetComponent<Rigidbody2D>().gravityScale = -grv;

                // スイッチアニメ変更
                animator.SetBool(AnmTrg.OnFlag, true);
            }
            else
            {
                goOri.GetComponent<Rigidbody2D>().gravityScale = grv;

                // スイッチアニメ変更
                animator.SetBool(AnmTrg.OnFlag, false);
            }
        }
        flagOnOld = flagOn;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.FH || other.tag == NameTag.Player || other.tag == NameTag.PLEX
            || other.tag == NameTag.Enemy || other.tag == NameTag.mob || other.tag == NameTag.stepMove)
        {
            // An object entering through several colliders is added once per collider, and each
            // exit removes one occurrence. The switch stays on until all of them have left.
            listHitTag.Add(other.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.FH || other.tag == NameTag.Player || other.tag == NameTag.PLEX
            || other.tag == NameTag.Enemy || other.tag == NameTag.mob || other.tag == NameTag.stepMove)
        {
            listHitTag.Remove(other.gameObject);
        }
    }
}
