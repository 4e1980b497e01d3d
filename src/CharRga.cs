/*
 * Box action for the ringo troubleshooter. WorkBox places a box, and a second WorkBox moves the
 * character onto it and enters reload. WorkBoxExp explodes a placed box instead. Each action needs
 * timerWaitTrw to be exactly 0; it then starts a 0.2 s wait, and Update snaps the timer back to 0
 * and rechecks the box. Reload ends on landing, through CharCtrl.SetSE calling WorkReLoad, or in
 * Update once the character is grounded. The rBoxIcon ribbon is set to match every state change.
 */
using UnityEngine;

public class CharRga : MonoBehaviour
{
    public GameObject rBox;
    public GameObject rBoxIcon;

    private Transform tfPlayers;
    private Rigidbody2D rigid2D;
    private Animator animator;
    private ObjData scOD;
    private ObjWJmp objWJmp;
    private GameObject goBox;
    /// <summary>
    /// Static, so other code can mark the box as gone; Update then returns the box state to none.
    /// </summary>
    public static bool FlagDestBox { get; set; } = false;
    private RBoxCtrl scBox;
    private RBoxIconCtrl scRibbon;

    public eState State { get; private set; } = 0;
    private float timerWaitTrw;

    private static readonly int ANM_EVTINT_TRW = 10;
    private static readonly int ANM_EVTINT_TRW_AIR = 11;
    private static readonly int ANM_EVTINT_MOVE = 20;


    private static readonly float TIME_WAIT_TRW = 0.2f;
    private static readonly float SPEED_MOVE_Y_MIN = 0.25f;
    private static readonly float SPEED_MOVE_Y_MAX = 3.7f;

    public enum eState
    {
        none = 0,
        box,
        exp,
        reload
    }

    public void Init(Transform tfPLs)
    {
        rigid2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        scOD = GetComponent<ObjData>();
        objWJmp = GetComponent<ObjWJmp>();
        tfPlayers = tfPLs;
        scRibbon = rBoxIcon.GetComponent<RBoxIconCtrl>();
    }

    private void Update()
    {
        // The timer is set to exactly 0 when it expires, because WorkBox and WorkBoxExp test for
        // equality with 0.
        if (timerWaitTrw > 0f)
        {
            timerWaitTrw -= Time.deltaTime;
            if(timerWaitTrw <= 0f)
            {
                timerWaitTrw = 0f;
                CheckExistBox();
            }
        }
        else
        {
            // Reload ends only after the wait has expired and the character is on the ground.
            if (State == eState.reload && !objWJmp.flagAir)
            {
                State = eState.none;
                scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.None);
            }
            if (State == eState.box)
            {
                if (FlagDestBox)
                {
                    State = eState.none;
                    scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.None);
                }
            }
        }
    }

    public bool WorkBox()
    {
        bool flagRet = false;
        if (timerWaitTrw == 0f)
        {
            // Run first so that a box that is gone or opened frees the state to place a new one.
            CheckExistBox();
            if (State == eState.none)
            {
                bool flagLeft = scOD.FlagLR == ObjData.FLAG_LEFT;
                FlagDestBox = false;
                goBox = Instantiate(rBox, new Vector3(transform.position.x, transform.position.y + 0.1f,
                        transform.position.z), Quaternion.identity, tfPlayers);
                scBox = goBox.GetComponent<RBoxCtrl>();
                scBox.Init();
                scBox.SetBox(flagLeft, rigid2D);
                int animEvtInt = ANM_EVTINT_TRW;
                if (objWJmp.flagAir)
                {
                    animEvtInt = ANM_EVTINT_TRW_AIR;
                }
                animator.SetInteger(AnmTrg.EvtInt, animEvtInt);
                animator.SetTrigger(AnmTrg.EvtTrigger);
                timerWaitTrw = TIME_WAIT_TRW;
                State = eState.box;
                scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.Box);
                flagRet = true;
            }
            else if (State == eState.box)
            {
                // Moves the character onto the box, then forces an upward vertical speed.
                Vector3 posBox = goBox.transform.position;
                transform.position =
                    new Vector3(posBox.x, posBox.y, posBox.z);
                // Vertical speed is clamped into [0.25, 3.7]: falling at -2 becomes 0.25, 5
                // becomes 3.7, and 1 stays 1.
                float speedCut = rigid2D.velocity.y;
                if (speedCut > SPEED_MOVE_Y_MIN)
                {
                    if (speedCut > SPEED_MOVE_Y_MAX)
                    {
                        speedCut = SPEED_MOVE_Y_MAX;
                    }
                }
                else
                {
                    speedCut = SPEED_MOVE_Y_MIN;
                }
                rigid2D.velocity = new Vector2(rigid2D.velocity.x, speedCut);
                animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_MOVE);
                animator.SetTrigger(AnmTrg.EvtTrigger);
                scBox.SetMove();
                timerWaitTrw = TIME_WAIT_TRW;
                State = eState.reload;
                scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.Rel);
                flagRet = true;
            }
        }
        return flagRet;
    }

    public bool WorkBoxExp()
    {
        bool flagRet = false;
        // Only a box still in the box state can explode; after a move, State is reload and this
        // returns false.
        if (timerWaitTrw == 0f)
        {
            CheckExistBox();
            if (State == eState.box)
            {
                scBox.SetExplosion();
                timerWaitTrw = TIME_WAIT_TRW;
                State = eState.exp;
                scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.Exp);
                flagRet = true;
            }
        }
        return flagRet;
    }

    public void WorkReLoad()
    {
        if (State == eState.reload)
        {
            State = eState.none;
            scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.None);
        }
    }

    /// <summary>
    /// The box counts as present only if both references are set and it is not open. Otherwise box
    /// and exp fall back to none; reload is left for landing or Update to clear.
    /// </summary>
    private bool CheckExistBox()
    {
        bool flagRet = false;
        if (goBox != null && scBox != null)
        {
            if (!scBox.flagOpen)
            {
                flagRet = true;
            }
        }
        if (!flagRet)
        {
            if (State == eState.box ||
                State == eState.exp)
            {
                State = eState.none;
                scRibbon.SetRibbon(RBoxIconCtrl.eNameRibbon.None);
            }
        }

        return flagRet;
    }
}
