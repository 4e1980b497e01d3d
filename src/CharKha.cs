/*
 * Throwing action for the kyoha troubleshooter. CharCtrl calls Init from ReInit and calls TrwNgam
 * on a C press. A throw spawns goNgam beside the character, plays a throw animation and starts a
 * 0.3 s reload. Further throws are refused until Update has counted the reload down and put State
 * back to none.
 */
using UnityEngine;

public class CharKha : MonoBehaviour
{
    public GameObject goNgam;

    private Transform tfPlayers;
    private Animator animator;
    private ObjData scOD;
    private ObjWJmp objWJmp;

    public eState State { get; private set; }
    private float timerReload;

    private static readonly int ANM_EVTINT_TRW = 10;
    private static readonly int ANM_EVTINT_TRW_AIR = 11;
    private static readonly float TIME_RELOAD_NGAM = 0.3f;

    public enum eState
    {
        none = 0,
        stThrow,
        reload
    }

    public void Init(Transform tfPLs)
    {
        scOD = GetComponent<ObjData>();
        animator = GetComponent<Animator>();
        objWJmp = GetComponent<ObjWJmp>();
        tfPlayers = tfPLs;
    }

    private void Update()
    {
        if (timerReload > 0f)
        {
            timerReload -= Time.deltaTime;
            // A throw sets stThrow, but the next Update with the timer running overwrites it with
            // reload.
            State = eState.reload;
            if (timerReload <= 0f)
            {
                State = eState.none;
            }
        }
    }

    /// <summary>
    /// Returns false while a throw or reload is under way, which lets CharCtrl buffer the press.
    /// </summary>
    public bool TrwNgam()
    {
        bool flagRet = false;
        if (State == eState.none)
        {
            bool flagLeft = scOD.FlagLR == ObjData.FLAG_LEFT;
            // Spawn point is 0.5 ahead in the facing direction and 0.25 lower, e.g. x 3.0 facing
            // left spawns at x 2.5.
            float ofs = 0.5f;
            if (flagLeft)
            {
                ofs *= -1;
            }
            Instantiate(goNgam, new Vector3(transform.position.x + ofs, transform.position.y - 0.25f,
                transform.position.z), Quaternion.identity, tfPlayers).
                GetComponent<ngamCtrl>().Init(flagLeft);
            int animEvtInt = ANM_EVTINT_TRW;
            if (objWJmp.flagAir)
            {
                animEvtInt = ANM_EVTINT_TRW_AIR;
            }
            animator.SetInteger(AnmTrg.EvtInt, animEvtInt);
            animator.SetTrigger(AnmTrg.EvtTrigger);
            timerReload = TIME_RELOAD_NGAM;
            State = eState.stThrow;
            flagRet = true;
        }
        return flagRet;
    } 
}
