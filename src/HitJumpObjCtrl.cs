/*
 * Lets a target object ride moving steps. While any stepMove-tagged trigger overlaps, the target
 * is parented to it and retagged as stepMove. Update restores the saved parent and tag once no
 * overlaps remain, and ExitStepMove forces that restore. Init must run before any trigger or
 * Update touches the target.
 */
using UnityEngine;

public class hitJumpObjCtrl : MonoBehaviour
{
    private GameObject TgtParentGO;
    private Transform InitParentTF;
    private string InitTag;
    /// <summary>
    /// Number of moving-step triggers currently overlapping. For example, two enters and one exit
    /// leave 1, so the target stays attached.
    /// </summary>
    private int countHitStepMove = 0;

    public bool flagMove { get; private set; }

    public void Init(GameObject pGo)
    {
        TgtParentGO = pGo;
        InitParentTF = pGo.transform.parent;
        InitTag = TgtParentGO.tag;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (flagMove)
        {
            // The restore happens on the next Update after the count drops, not inside the exit
            // callback.
            if (countHitStepMove <= 0)
            {
                flagMove = false;
                countHitStepMove = 0;
                TgtParentGO.transform.SetParent(InitParentTF);
                TgtParentGO.tag = InitTag;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == NameTag.stepMove)
        {
            countHitStepMove++;
            if (!flagMove)
            {
                flagMove = true;
                TgtParentGO.transform.SetParent(other.transform);
                TgtParentGO.tag = NameTag.stepMove;
            }
            // Reparenting on every enter means the most recently entered step carries the target.
            TgtParentGO.transform.SetParent(other.transform);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == NameTag.stepMove)
        {
            countHitStepMove--;
        }
    }
    
    public void ExitStepMove()
    {
        flagMove = false;
        countHitStepMove = 0;
        TgtParentGO.transform.SetParent(InitParentTF);
        TgtParentGO.tag = InitTag;
    }
}
