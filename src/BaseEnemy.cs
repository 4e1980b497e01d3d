/*
 * Base class for enemies that take damage through trigger contacts. A subclass calls Init with its
 * starting hp during its own setup. Init also caches the camera shake, Animator, ObjData and
 * ObjPLSeek used here and by the subclass. OnTriggerEnter2D only lowers hp and plays feedback;
 * ikaCtrl removes itself in its own Update once hp reaches zero.
 */
using UnityEngine;

public class BaseEnemy : MonoBehaviour
{
    public enum eStates
    {
        Normal,
        Dodge,
        Guard,
        Attck,
        DontFight,
    }
    /// <summary>
    /// Fixed amount of hp lost on contact with a hitJump-tagged collider.
    /// </summary>
    protected static readonly float DMG_STAMP_CH = 10;

    public GameObject goEfcDnf = null;
    public GameObject seHitJump;
    public bool flagNoHitJump;

    protected float hp { get; set; }
    protected bool FlagDmg { get; set; }

    protected ObjShake scObjShake;
    protected Animator animator;
    protected ObjData objData;
    protected ObjPLSeek seObjPLSeek;

    protected eStates states = eStates.Normal;

    public bool flagWeakPLEX = false;
    public bool flagUseDnf = false;

    protected void Init(float _hp)
    {
        hp = _hp;
        scObjShake = Camera.main.GetComponent<ObjShake>();
        animator = GetComponent<Animator>();
        objData = GetComponent<ObjData>();
        seObjPLSeek = GetComponent<ObjPLSeek>();
    }

    public void SetShake(ObjShake.Impacts impact)
    {
        scObjShake.DamegeShake(impact);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        bool flagDmg = false;

        // With flagWeakPLEX set, any PLEX-tagged contact is lethal. It is checked first, so it
        // takes precedence over the power-based branch below.
        if (flagWeakPLEX && other.tag == NameTag.PLEX)
        {
            hp = 0;
            flagDmg = true;

        }
        else if ((other.tag == NameTag.Efc) || (other.tag == NameTag.PLEX))
        {
            ObjEfc ScOE = other.gameObject.GetComponent<ObjEfc>();
            if (ScOE != null)
            {
                // Only Danger, AtkP and AtkP_penet effects deal damage. Other kinds can still be
                // destroyed by the one-shot check below. hp is not clamped, so it can drop below
                // zero.
                if ((ScOE.GetKind() == ObjEfc.eKind.Danger) || (ScOE.GetKind() == ObjEfc.eKind.AtkP) || (ScOE.GetKind() == ObjEfc.eKind.AtkP_penet))
                {
                    hp -= ScOE.GetPower();
                    ScOE.SetHitSE(transform.parent);
                    flagDmg = true;
                }
                if (ScOE.FlagOneShot)
                {
                    Destroy(other.gameObject);
                }
            }
        }
        else if ((other.tag == NameTag.hitJump) && (!flagNoHitJump))
        {
            hp -= DMG_STAMP_CH;
            Instantiate(seHitJump, transform.parent);

            HitJumpProc scHJ = other.gameObject.GetComponent<HitJumpProc>();
            if (scHJ != null)
            {
                scHJ.SetEnmJump();
            }
            flagDmg = true;
        }

        // A surviving hit gives a low shake, plus the damage animation only in the Normal state. A
        // fatal hit gives a mid shake and, with flagUseDnf, the Dnf animation and the Dnf layer.
        if (flagDmg)
        {
            FlagDmg = true;
            if (hp > 0)
            {
                SetShake(ObjShake.Impacts.low);
                if (states == eStates.Normal)
                {
                    if (animator != null)
                    {
                        animator.SetTrigger(AnmTrg.DmgTrigger);
                    }

                }
            }
            else
            {
                SetShake(ObjShake.Impacts.mid);
                if (flagUseDnf)
                {
                    animator.SetBool(AnmTrg.FlagDnf, true);
                    animator.SetTrigger(AnmTrg.DmgTrigger);
                    gameObject.layer = NameLyr.Dnf;
                }
            }
        }
    }
}
