/*
 * Enemy that cycles between attacking, being stunned and being downed. In Atk mode it keeps
 * lobbing efcB_bg projectiles. A hit from the effect named HnmEfc puts it in Dmg for 5 s. Another
 * hit during Dmg, reported by EfcDown or by the ObjCharHitCtrl on ObjCharHit, downs it for good.
 * Otherwise it waits 1 s and resumes attacking. All of this pauses outside the Game state.
 */
using UnityEngine;

public class cpnCtrl : MonoBehaviour
{
    public GameObject ObjCharHit;
    public GameObject efcB_bg;
    public GameObject seDmg01;
    public GameObject goEfcDnf = null;

    static readonly string NAME_EFC_HIT = "HnmEfc";
    static readonly float TIME_DMG = 5;
    static readonly float TIME_WAIT = 1.0f;
    static readonly float TIME_WAIT_AFTATK = 0.2f;

    enum eMode
    {
        Wait = 0,
        Atk,
        Dmg,
        Dnf,
    }
    /// <summary>
    /// Starts in Atk with timerAtk at zero, so the first shot fires on the first active frame.
    /// </summary>
    eMode mode = eMode.Atk;

    ObjShake scObjShake;
    ObjCharHitCtrl scOCH;
    ObjData objData;
    ObjPLSeek myObjPLSeek;
    EfcDown myEfcDown;
    Animator animator;
    CapsuleCollider2D myCollider;
    float timerAtk;
    float timerDmg;
    float timerBefAtk;

    void Start()
    {
        scObjShake = Camera.main.GetComponent<ObjShake>();
        scOCH = ObjCharHit.GetComponent<ObjCharHitCtrl>();
        objData = GetComponent<ObjData>();
        animator = GetComponent<Animator>();
        myObjPLSeek = GetComponent<ObjPLSeek>();
        myEfcDown = GetComponent<EfcDown>();
        myCollider = GetComponent<CapsuleCollider2D>();
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        // Dnf is final: once it is reached, no hit check, shooting or mode change happens again.
        if (mode != eMode.Dnf)
        {
            CheckHitCH();

            // Wait atack
            if (timerAtk > 0)
            {
                timerAtk -= Time.deltaTime;
            }
            else
            {
                if (mode == eMode.Atk)
                {
                    WorkAtk();
                    timerAtk = TIME_WAIT_AFTATK;
                    myObjPLSeek.OrientedPlayer(true);
                }
            }

            // Wait Dmg
            if (timerDmg > 0)
            {
                timerDmg -= Time.deltaTime;
                if (timerDmg <= 0)
                {
                    timerBefAtk = TIME_WAIT;
                    mode = eMode.Wait;
                    animator.SetTrigger(AnmTrg.EndTrigger);
                    myCollider.enabled = true;
                }
            }
            else if (timerBefAtk > 0)
            {
                timerBefAtk -= Time.deltaTime;
                if (timerBefAtk <= 0)
                {
                    mode = eMode.Atk;
                }
            }
        }
    }

    void WorkAtk()
    {
        // Horizontal speed is 1.5 plus up to 0.05 of jitter either way. For example, 1.53 becomes
        // -1.53 when facing left. Vertical speed is 2.9, which gives an arc.
        float vx = Random.Range(-0.05f, 0.05f);
        int flipLR = 1;
        if (objData.FlagLR == ObjData.FLAG_LEFT)
        {
            flipLR = -1;
        }

        GameObject efc = Instantiate(efcB_bg, transform.parent);
        efc.transform.position = new Vector3(transform.position.x, transform.position.y + 0.2f);
        efc.GetComponent<Rigidbody2D>().velocity = new Vector2((1.5f + vx) * flipLR, 2.9f);
    }

    void CheckHitCH()
    {
        bool flagDmg = false;
        // Both hit sources are consumed on every call, even outside Dmg. A hit reported in another
        // mode is therefore discarded rather than downing the enemy later.
        if (myEfcDown.FlagDown)
        {
            myEfcDown.ClearFlag();
            flagDmg = true;
        }

        if (scOCH.flagHitCH)
        {
            scOCH.ClearFlagHitCH();
            // A character that hits it during Dmg is bounced upward with y velocity 4 and keeps
            // its x velocity.
            if (mode == eMode.Dmg)
            {
                Rigidbody2D r2d = scOCH.HitGO.GetComponent<Rigidbody2D>();
                if (r2d != null)
                {
                    r2d.velocity = new Vector2(r2d.velocity.x, 4);
                }
            }
            flagDmg = true;
        }

        if (flagDmg)
        {
            if (mode == eMode.Dmg)
            {
                mode = eMode.Dnf;
                gameObject.tag = NameTag.Untagged;
                gameObject.layer = NameLyr.Picture;
                animator.SetBool(AnmTrg.FlagDnf, true);
                animator.SetTrigger(AnmTrg.EndTrigger);
                Instantiate(seDmg01, transform.parent);
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (mode != eMode.Dnf)
        {
            if (other.tag == NameTag.Efc)
            {
                eMode befMode = mode;
                ObjEfc ScOE = other.gameObject.GetComponent<ObjEfc>();
                if (ScOE != null)
                {
                    if (ScOE.GetName() == NAME_EFC_HIT)
                    {
                        // A repeat hit while already in Dmg restarts the 5 s timer and replays the
                        // effect, sound and shake. The animation trigger and collider disable only
                        // happen on entering Dmg.
                        mode = eMode.Dmg;
                        timerDmg = TIME_DMG;
                        Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                        Instantiate(seDmg01, transform.parent);
                        if (befMode != eMode.Dmg)
                        {
                            animator.SetTrigger(AnmTrg.DmgTrigger);
                            myCollider.enabled = false;
                        }
                        scObjShake.DamegeShake(ObjShake.Impacts.mid);
                        GetComponent<ObjHitStop>().SetHitStop(0.15f);
                    }
                }
            }
        }
    }
}
