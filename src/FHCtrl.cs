/*
 * Drives a falling piece through four states. It waits briefly, then falls under player or hack
 * steering, then becomes set once it lands. Start chooses side, fall and rotation speeds from the
 * troubleshooter option, and memory settings adjust them. Landing sets gravity back on and reports
 * GameInfo.SetFlagSetFH(true). A landing can come from the first collision, the ringo up-key back
 * flow, or neutral hack input. SetNextMode moves the piece to UI layers as a kinematic body, and
 * ClearSelf reports a landing and destroys the piece unless it is riding a moving step.
 */
using UnityEngine;

public class FHCtrl : MonoBehaviour
{
    /// <summary>
    /// The default value, first, is the starting state. Update does nothing in next, which only
    /// SetNextMode enters; Start skips speed setup when already in next.
    /// </summary>
    private enum eKind : int
    {
        first = 0,  // セットした瞬間
        move,   // 落下中
        set,    // その位置で、ゲーム再開
        next    // ムービーなど
    }

    public GameObject efcFHStop;
    public GameObject efcFHBackFlow;
    public float initOffsetPosY;
    /// <summary>
    /// Gravity scale applied when a collision lands the piece; 0 means use 1 instead.
    /// </summary>
    public float SetGrv;
    public bool existAnmRun;   
    public bool existAnmStp;
    /// <summary>
    /// When true, the up key has no effect during the fall.
    /// </summary>
    public bool FlagNotUpKey;
    /// <summary>
    /// Becomes true on any landing and is never reset in this class.
    /// </summary>
    public bool FlagSetFH { get; private set; }

    private static readonly float SPEED_LR_SCH = 3f;
    private static readonly float SPEED_DOWN_SCH = 0.7f;
    private static readonly float SPEED_ROLL_SCH = 160f;
    private static readonly float SPEED_LR_KHA = 3.5f;
    private static readonly float SPEED_DOWN_KHA = 0.6f;
    private static readonly float SPEED_ROLL_KHA = 270f;
    private static readonly float SPEED_LR_MYU = 3.5f;
    private static readonly float SPEED_DOWN_MYU = 0.5f;
    private static readonly float SPEED_ROLL_MYU = 180f;
    private static readonly float SPEED_LR_RGA = 4.5f;
    private static readonly float SPEED_DOWN_RGA = 0.65f;
    private static readonly float SPEED_ROLL_RGA = 150f;
    private static readonly float BACKFLOW_RGA = 6f;

    /// <summary>
    /// Overrides whichever troubleshooter rotation speed was chosen when the bike memory is active.
    /// </summary>
    private static readonly float SPEED_ROLL_BYKE = 720f;

    private static readonly float SPEED_MAX_DOWN = 10f;

    /// <summary>
    /// Seconds spent in the first state before the fall starts.
    /// </summary>
    private static readonly float TIME_WAIT_FIRST = 0.2f;

    private Rigidbody2D rigid2D;
    private ObjSptStepMove objSptStepMove;
    private GameProc scGameProc;
    private eKind kind;
    private Option.eTroubleshooter TrbSt;

    private float timerWaitFirst = TIME_WAIT_FIRST;
    /// <summary>
    /// These defaults equal the sachi values and stay in use if the option matches none of the four
    /// troubleshooters.
    /// </summary>
    private float speedDown = SPEED_DOWN_SCH;
    private float speedLR = SPEED_LR_SCH;
    private float roll = SPEED_ROLL_SCH;
    /// <summary>
    /// Guards the landing transition, so later collisions and the back flow do nothing once the
    /// piece is set.
    /// </summary>
    private bool flagSet;
    /// <summary>
    /// True when no stop effect prefab is assigned; this disables the kyoha up-key hover.
    /// </summary>
    private bool flagNonStop;
    /// <summary>
    /// While true and down is not held, the fall speed stays 0, so the piece hovers in place.
    /// </summary>
    private bool flagStop;
    /// <summary>
    /// Instance of the stop effect; Update destroys it as soon as flagStop is false.
    /// </summary>
    private GameObject goFHStopEfc;

    // Use this for initialization
    void Start()
    {
        rigid2D = this.gameObject.GetComponent<Rigidbody2D>();
        objSptStepMove = this.gameObject.GetComponent<ObjSptStepMove>();
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

        if (this.kind != eKind.next)
        {
            // Clears the global landed flag while this piece is still falling.
            GameInfo.SetFlagSetFH(false);

            TrbSt = SysData.GetTroubleshooter();
            if (TrbSt == Option.eTroubleshooter.sachi)
            {
                speedLR = SPEED_LR_SCH;
                speedDown = SPEED_DOWN_SCH;
                roll = SPEED_ROLL_SCH;
            }
            else if (TrbSt == Option.eTroubleshooter.kyoha)
            {
                speedLR = SPEED_LR_KHA;
                speedDown = SPEED_DOWN_KHA;
                roll = SPEED_ROLL_KHA;
            }
            else if (TrbSt == Option.eTroubleshooter.mayu)
            {
                speedLR = SPEED_LR_MYU;
                speedDown = SPEED_DOWN_MYU;
                roll = SPEED_ROLL_MYU;
            }
            else if (TrbSt == Option.eTroubleshooter.ringo)
            {
                speedLR = SPEED_LR_RGA;
                speedDown = SPEED_DOWN_RGA;
                roll = SPEED_ROLL_RGA;
            }
            if (SysData.GetMemory() == MemImgCtrl.EnMem.mem08Byk)
            {
                roll = SPEED_ROLL_BYKE;
            }
            if (efcFHStop == null)
            {
                flagNonStop = true;
            }
            if (SysData.GetMemory() == MemImgCtrl.EnMem.mem04Ufo)
            {
                // Applied after the troubleshooter choice; for example, mayu's 0.5 becomes 0.375.
                speedDown *= 0.75f;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // All state logic runs only in the Game state, so pauses freeze timers and input handling.
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (kind == eKind.first)
            {
                this.timerWaitFirst -= Time.deltaTime;
                if (this.timerWaitFirst <= 0f)
                {
                    kind = eKind.move;
                    // 初速
                    this.rigid2D.velocity = new Vector2(this.rigid2D.velocity.x, -speedDown);
                }
                // The control target can already be switched during the opening wait.
                CheckKeyInputFirst();
            }
            else if (kind == eKind.move)
            {
                workMove();
            }
            else if (kind == eKind.set)
            {
                workSet();
            }

            // Clearing flagStop anywhere, including on landing, removes the hover effect on the
            // next frame.
            if (!flagStop)
            {
                if (goFHStopEfc != null)
                {
                    DestroyImmediate(goFHStopEfc);
                }
            }
        }
    }

    private void workMove()
    {
        // While control is still BefFH, no velocity is written and the body keeps its current
        // motion.
        if (GameInfo.ControlTgt != GameInfo.CTgt.BefFH)
        {
            // Hack steering takes precedence over direct FH control.
            if (GameInfo.FlagFHHack)
            {
                EHHackMove();
            }
            else if (GameInfo.ControlTgt == GameInfo.CTgt.FH)
            {
                CheckKeyInputMove();
            }
        }
    }

    private void workSet()
    {
        // In the set state, pressing A only ends hack mode.
        if (GameInfo.FlagFHHack && InfoKey.OnBtnA)
        {
            GameInfo.FlagFHHack = false;
        }
    }

    /// <summary>
    /// Builds this frame's velocity from input and writes it at the end, unless the ringo back flow
    /// has already set its own.
    /// </summary>
    private void CheckKeyInputMove()
    {
        bool flagCh = false;
        float fSpdLR = 0f;
        float fSpdD = 0f;
        bool isSetFH = false;

        if (InfoKey.OnBtnA)
        {
            GameInfo.ChangeControlTgt();
            flagCh = true;
            scGameProc.PlaySE(SeCtrlForGP.SEs.ChangeCHFH);
            scGameProc.SetCmrMode(CmrCtrl.CameraMode.PlayerZoom);
        }

        // On the switch frame, sideways motion stops and the fall continues unless the piece is
        // hovering.
        if (flagCh)
        {
            fSpdLR = 0f;
            if (!flagStop)
            {
                fSpdD = -speedDown;
            }
        }
        else
        {
            // Any of these presses ends a kyoha hover.
            if(InfoKey.OnDown ||
                InfoKey.OnLeft ||
                InfoKey.OnRight ||
                InfoKey.OnBtnB ||
                InfoKey.OnBtnC)
            {
                flagStop = false;
            }
            if (InfoKey.OnUp)
            {
                // An empty branch makes the up key do nothing when FlagNotUpKey is set.
                if(FlagNotUpKey) { }
                // トラブって飛び上がったら何かが起こるのを防止
                else if (TrbSt == Option.eTroubleshooter.kyoha)
                {
                    // The hover starts only once until released, and only if a stop prefab exists.
                    if (!flagNonStop)
                    {
                        if (!flagStop)
                        {
                            flagStop = true;
                            goFHStopEfc = Instantiate(efcFHStop, transform);
                            scGameProc.PlaySE(SeCtrlForGP.SEs.FHStop);
                        }
                    }
                }
                else if (TrbSt == Option.eTroubleshooter.ringo)
                {
                    // Ringo's up key sets the piece like a landing, but throws it upward at 6 with
                    // gravity 1. It also spawns the back-flow effect at the same position and
                    // scale.
                    if (efcFHBackFlow != null && !flagSet)
                    {
                        flagSet = true;
                        kind = eKind.set;
                        flagStop = false;
                        FlagSetFH = true;
                        GameInfo.SetFlagSetFH(true);
                        rigid2D.gravityScale = 1f;
                        scGameProc.PlaySE(SeCtrlForGP.SEs.FHCtrlOff);

                        rigid2D.velocity = new Vector2(0f, BACKFLOW_RGA);
                        var efc = Instantiate(efcFHBackFlow, transform.parent);
                        efc.transform.position = new Vector3(
                            this.transform.position.x,
                            this.transform.position.y,
                            this.transform.position.z);
                        efc.transform.localScale = new Vector3(
                            this.transform.localScale.x,
                            this.transform.localScale.y,
                            this.transform.localScale.z);
                        isSetFH = true;
                    }
                }
            }
            // Holding down forces a fall at 10, even while hovering.
            if (InfoKey.PressDown)
            {
                fSpdD = -SPEED_MAX_DOWN;
            }
            else if (!flagStop)
            {
                fSpdD = -speedDown;
            }
            // Only exact values of -1 or 1 steer. Motion toward an edge is refused past
            // ±World.SIZE_HALFMAP; for example, a piece beyond the right edge can only move left.
            if(InfoKey.KeyLR == -1f)
            {
                if(transform.position.x > -World.SIZE_HALFMAP)
                {
                    fSpdLR = -speedLR;
                }
            }
            else if(InfoKey.KeyLR == 1f)
            {
                if (transform.position.x < World.SIZE_HALFMAP)
                {
                    fSpdLR = speedLR;
                }
            }
            else
            {
                if(rigid2D.velocity.x != 0f)
                {
                    fSpdLR = 0f;
                }
            }
            // B turns clockwise and C counterclockwise at roll degrees per second; for example,
            // kyoha's 270 at 60 fps is 4.5 degrees per frame.
            if (InfoKey.PressBtnB)
            {
                transform.Rotate(0f, 0f, -roll * Time.deltaTime);
            }
            else if (InfoKey.PressBtnC)
            {
                transform.Rotate(0f, 0f, roll * Time.deltaTime);
            }
        }
        // isSetFH keeps the back-flow upward velocity from being overwritten by this frame's input
        // velocity.
        if(!isSetFH)
        {
            rigid2D.velocity = new Vector2(fSpdLR, fSpdD);
        }
    }

    /// <summary>
    /// During the opening wait, A can switch control and the camera, but nothing else.
    /// </summary>
    private void CheckKeyInputFirst()
    {
        if (InfoKey.OnBtnA)
        {
            GameInfo.ChangeControlTgt();
            scGameProc.PlaySE(SeCtrlForGP.SEs.ChangeCHFH);
            scGameProc.SetCmrMode(CmrCtrl.CameraMode.PlayerZoom);
        }
    }

    /// <summary>
    /// Works like CheckKeyInputMove but is driven by KeyLR_Hack. It always clears a hover and falls
    /// at speedDown. Pressing A also ends hack mode. A neutral value of exactly 0 sets the piece
    /// where it is with gravity 1, ignoring SetGrv.
    /// </summary>
    private void EHHackMove()
    {
        bool flagCh = false;
        float fSpdLR = 0f;
        float fSpdD = 0f;
        bool isSetFH = false;

        if (InfoKey.OnBtnA)
        {
            GameInfo.ChangeControlTgt();
            flagCh = true;
            scGameProc.PlaySE(SeCtrlForGP.SEs.ChangeCHFH);
            scGameProc.SetCmrMode(CmrCtrl.CameraMode.PlayerZoom);
            GameInfo.FlagFHHack = false;
        }

        if (flagCh)
        {
            fSpdLR = 0f;
            if (!flagStop)
            {
                fSpdD = -speedDown;
            }
        }
        else
        {
            flagStop = false;
            fSpdD = -speedDown;
            if (InfoKey.KeyLR_Hack == -1f)
            {
                if (transform.position.x > -World.SIZE_HALFMAP)
                {
                    fSpdLR = -speedLR;
                }
            }
            else if (InfoKey.KeyLR_Hack == 1f)
            {
                if (transform.position.x < World.SIZE_HALFMAP)
                {
                    fSpdLR = speedLR;
                }
            }
            else if (InfoKey.KeyLR_Hack == 0f)
            {
                flagSet = true;
                kind = eKind.set;
                FlagSetFH = true;
                GameInfo.SetFlagSetFH(true);
                rigid2D.gravityScale = 1f;
                scGameProc.PlaySE(SeCtrlForGP.SEs.FHCtrlOff);
                isSetFH = true;
            }
        }
        if (!isSetFH)
        {
            rigid2D.velocity = new Vector2(fSpdLR, fSpdD);
        }
    }

    /// <summary>
    /// The first collision with anything lands the piece, even during the opening wait; later
    /// collisions are ignored.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (!flagSet)
        {
            flagSet = true;
            kind = eKind.set;
            flagStop = false;
            FlagSetFH = true;
            GameInfo.SetFlagSetFH(true);
            if (SetGrv != 0f)
            {
                rigid2D.gravityScale = SetGrv;
            }
            else
            {
                rigid2D.gravityScale = 1f;
            }
            scGameProc.PlaySE(SeCtrlForGP.SEs.FHCtrlOff);
        }
    }

    /// <summary>
    /// Moves the piece and its direct children to the UI layer. It sets the sorting layer on its
    /// own renderer, or on each child's renderer if it has none. The body becomes kinematic, so it
    /// keeps its current velocity without gravity.
    /// </summary>
    public void SetNextMode()
    {
        kind = eKind.next;

        gameObject.layer = NameLyr.UI;
        // Only direct children are changed; deeper descendants keep their layers.
        foreach (Transform child in transform)
        {
            child.gameObject.layer = NameLyr.UI;
        }

        var spRend = gameObject.GetComponent<SpriteRenderer>();
        if(spRend != null)
        {
            spRend.sortingLayerName = NameLyr.SR_UI;
        }
        else
        {
            foreach (Transform child in transform)
            {
                spRend = child.gameObject.GetComponent<SpriteRenderer>();
                if (spRend != null)
                {
                    spRend.sortingLayerName = NameLyr.SR_UI;
                }
            }
        }

        // 重力無視して落下する
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
    }

    /// <summary>
    /// Besides reporting a landing, the object is destroyed only when the ObjSptStepMove on the
    /// same object reports that it is not moving.
    /// </summary>
    public void ClearSelf()
    {
        if(!flagSet)
        {
            // 徒歩ステージの場合セットなしでクリアされる場合がある
            // そのときは陸でFH着地とみなす
            GameInfo.SetFlagSetFH(true);
        }
        // スポットを消したいのがメインだが、
        // ゲーム中に通りすぎたときもこれが必要
        if (!objSptStepMove.flagMove)
        {
            Destroy(this.gameObject);
        }
    }
}
