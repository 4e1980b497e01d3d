/*
 * Manages mayu's summoned goAyu object and static flags read by CharCtrl. Summoning clears
 * FlagActMyu, so CharCtrl stops moving mayu. A voluntary recall through SetAyu(false) restores it
 * at once. Setting FlagOnAyu false any other way arms flagOffAyuStop. The next Update in Game
 * state then starts a hit stop, spawns goMissRing at Ayu's last position and plays AyuMiss.
 * FlagActMyu returns after TIME_HITSTOP.
 */
using UnityEngine;

public class CharMyu : MonoBehaviour
{
    public GameObject goAyu;
    public GameObject goMissRing;

    private GameObject goAyuSave;
    private Transform tfPlayers;
    private Animator animator;
    private ObjData scOD;
    private ObjWJmp objWJmp;
    private ObjHitStop objHitStop;
    private GameProc scGameProc;

    /// <summary>
    /// Static; while false, CharCtrl gives mayu's own object no movement input and no summon.
    /// </summary>
    public static bool FlagActMyu { get; set; } = true;

    private static readonly float POSY_ADD_INIT = 0.6f;

    private Vector3 posLastAyu = Vector3.zero;
    private static readonly int ANM_EVTINT_AYU_ON = 3;
    private static readonly int ANM_EVTINT_AYU_ON_SP = 4;
    private static readonly float TIME_HITSTOP = 0.15f;
    /// <summary>
    /// Backing field; the FlagOnAyu setter also updates FlagActMyu or flagOffAyuStop.
    /// </summary>
    private static bool FlagOnAyuEnt = false;
    public static bool FlagOnAyu
    {
        get 
        {
            return FlagOnAyuEnt;
        }
        set 
        { 
            FlagOnAyuEnt = value; 
            if(!FlagOnAyuEnt)
            {
                flagOffAyuStop = true;
            }
            else
            {
                FlagActMyu = false;
            }
        }
    }
    /// <summary>
    /// Statics shared by all instances; Start resets them so values from an earlier scene do not
    /// carry over.
    /// </summary>
    private static bool flagOffAyuStop = false;
    private static float timerAyuOff = 0f;

    public void Init(Transform tfPLs, GameProc _scGameProc)
    {
        scOD = GetComponent<ObjData>();
        animator = GetComponent<Animator>();
        objWJmp = GetComponent<ObjWJmp>();
        objHitStop = GetComponent<ObjHitStop>();
        tfPlayers = tfPLs;
        scGameProc = _scGameProc;
    }

    private void Start()
    {
        FlagActMyu = true;
        FlagOnAyuEnt = false;
        flagOffAyuStop = false;
        timerAyuOff = 0f;
    }

    private void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (flagOffAyuStop)
            {
                flagOffAyuStop = false;
                timerAyuOff = TIME_HITSTOP;
                objHitStop.SetHitStop(TIME_HITSTOP);
                Instantiate(goMissRing, GetAyuPos(), Quaternion.identity, transform.parent);
                GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().PlaySE(SeCtrlForGP.SEs.AyuMiss);
            }
            if (timerAyuOff > 0f)
            {
                // Counted in unscaled time, so it runs out at the same real-time rate whatever
                // Time.timeScale is.
                timerAyuOff -= Time.unscaledDeltaTime;
                if(timerAyuOff <= 0f)
                {
                    FlagActMyu = true;
                }
            }
        }
    }

    public void SetAyu(bool flagOn)
    {
        if (!FlagOnAyu)
        {
            if (flagOn)
            {
                // The new object is parented to tfPlayers and placed 0.6 above mayu.
                goAyuSave = Instantiate(goAyu, new Vector3(transform.position.x, transform.position.y + POSY_ADD_INIT,
                    transform.position.z), Quaternion.identity, tfPlayers);
                goAyuSave.GetComponent<AyuCtrl>().Init(gameObject);
                int animEvtInt = ANM_EVTINT_AYU_ON;
                if (scGameProc.CheckBGMBoss())
                {
                    animEvtInt = ANM_EVTINT_AYU_ON_SP;
                }
                animator.SetInteger(AnmTrg.EvtInt, animEvtInt);
                animator.SetTrigger(AnmTrg.EvtTrigger);
                FlagOnAyu = true;
            }
        }
        else
        {
            if (!flagOn)
            {
                // Destroyed at once, so later null checks on goAyuSave already see it gone in the
                // same frame.
                Object.DestroyImmediate(goAyuSave);
                animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_AYU_ON);
                animator.SetTrigger(AnmTrg.EvtTrigger);
                FlagOnAyu = false;
                // Cleared right after the setter armed it, so a voluntary recall skips the miss
                // effect.
                flagOffAyuStop = false;
                FlagActMyu = true;
            }
        }
    }

    /// <summary>
    /// While Ayu is out, returns its position and stores it. Otherwise it returns the last stored
    /// position, or Vector3.zero if none was ever stored.
    /// </summary>
    public Vector3 GetAyuPos()
    {
        Vector3 posRet = Vector3.zero;
        if (FlagOnAyu)
        {
            if (goAyuSave != null)
            {
                posRet = goAyuSave.transform.position;
                posLastAyu = posRet;
            }
        }
        else
        {
            posRet = posLastAyu;
        }
        return posRet;
    }

    /// <summary>
    /// Ignores FlagOnAyu and returns zero once the object is gone, unlike GetAyuPos.
    /// </summary>
    public Vector2 GetAyuPosSimple()
    {
        Vector2 posRet = Vector2.zero;
        if (goAyuSave != null)
        {
            posRet = goAyuSave.transform.position;
            posLastAyu = posRet;
        }
        return posRet;
    }
}
