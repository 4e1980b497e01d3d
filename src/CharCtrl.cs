/*
 * Drives one player character each frame. It reads keys from InfoKey, feeds horizontal input to
 * ObjWStdRun and the B button to ObjWJmp, then plays a sound based on the jump state that comes
 * back. ReInit sets run speed and jump forces from the troubleshooter chosen in SysData, and it
 * initialises the matching CharKha, CharMyu or CharRga component, which CheckKeyInput then drives
 * on button C. While no key is pressed, a timer triggers idle animations. A hit from a harmful Efc
 * trigger causes a miss, unless the mem07Bns memory is active; that memory is then used up for a
 * short blinking invincibility.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharCtrl : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned once in Start beside the character, only when the memory is mem10Imt, the
    /// stage is not Home, the place is not Stage5 area 9, and this object is not tagged PLEX.
    /// </summary>
    public GameObject goImt;
    /// <summary>
    /// Prefab spawned under tfPlayers at the character's position each time SetNonMiss runs.
    /// </summary>
    public GameObject NonMissPict;

    private Animator animator;
    private ObjData objData;
    private ObjWStdRun objWStdRun;
    private ObjWJmp objWJmp;
    private Renderer myRend;

    private CharKha scCharKha;
    private CharMyu scCharMyu;
    private CharRga scCharRga;

    private GameProc scGameProc;

    /// <summary>
    /// Only the mayu branch of ReInit on a PLEX-tagged object changes this, to FORCE_RUN_AYU.
    /// </summary>
    private float forceRun = FORCE_RUN_NORMAL;
    /// <summary>
    /// The default SPEED_MAX_SCH is kept by the final else branch of ReInit, which covers sachi and
    /// any troubleshooter not named there.
    /// </summary>
    private float speedMaxRun = SPEED_MAX_SCH;
    /// <summary>
    /// Parent for spawned objects, and passed to the character components in ReInit. ReInit hands
    /// on whatever value is here when it runs, so it is null unless SetTfPLs ran before Start.
    /// </summary>
    private Transform tfPlayers;
    /// <summary>
    /// Copy of SysData's troubleshooter, taken in ReInit; Update, CheckKeyInput, WorkChar and SetSE
    /// all branch on this copy, so a change in SysData only shows after the next ReInit.
    /// </summary>
    private Option.eTroubleshooter TrbSt;

    public static readonly float GRAVI_DEFAULT = 3f;
    /// <summary>
    /// Idle wait is TIME_EVTINT_WAIT seconds plus a random extra in [0, TIME_EVTINT_WAIT_ADDRAND),
    /// e.g. 8 + 2.3 = 10.3 s without a key before the wait animation.
    /// </summary>
    private static readonly float TIME_EVTINT_WAIT = 8f;
    private static readonly float TIME_EVTINT_WAIT_ADDRAND = 4f;
    /// <summary>
    /// EvtInt values sent with EvtTrigger; ANM_EVTINT_WAIT + 1 is the variant used under boss BGM.
    /// </summary>
    private static readonly int ANM_EVTINT_WAIT = 0;
    private static readonly int ANM_EVTINT_CHANGE_FH = 2;
    private static readonly float FORCE_RUN_NORMAL = 50f;
    private static readonly float FORCE_RUN_AYU = 10f;
    private static readonly float SPEED_MAX_SCH = 2.9f;
    private static readonly float JMP_FRC_SCH = 5.0f;
    private static readonly float SPEED_MAX_KHA = 2.5f;
    private static readonly float JMP_FRC_KHA = 4.8f;
    private static readonly float SPEED_MAX_MYU = 2.1f;
    private static readonly float JMP_FRC_MYU = 3f;
    private static readonly float JMP_FRC_MYU2 = 4.25f;
    private static readonly float JMP_FRC_MYU_HIT = 4.7f;
    private static readonly float SPEED_MAX_AYU = 3.3f;
    private static readonly float JMP_FRC_AYU = 6.1f;
    private static readonly float SPEED_MAX_RGA = 2.7f;
    private static readonly float JMP_FRC_RGA = 4f;
    private static readonly float JMP_FRC_RGA2 = 4.65f;
    /// <summary>
    /// Added only to the first jumpForce entry while the memory is mem01Kmr, e.g. sachi's first
    /// entry becomes 5.0 + 0.25 = 5.25.
    /// </summary>
    private static readonly float JMP_FRC_MEM01 = 0.25f;
    /// <summary>
    /// Added to the maximum run speed while the memory is mem02Egt, e.g. kyoha runs at 2.5 + 0.15 =
    /// 2.65.
    /// </summary>
    private static readonly float SPEED_MAX_MEM02 = 0.15f;

    /// <summary>
    /// Rebuilt on each ReInit and handed to objWJmp.Init; it has three entries for sachi and for
    /// mayu's own object, and two for the rest.
    /// </summary>
    private List<float> jumpForce;
    /// <summary>
    /// Captured in Start and restored by ResetPos; only x and y are kept, so a reset puts z at 0.
    /// </summary>
    private Vector2 posInit = Vector2.zero;

    /// <summary>
    /// Idle threshold compared against InfoKey.TimerNoKey; set to half of TIME_EVTINT_WAIT (4 s)
    /// while boss BGM plays.
    /// </summary>
    private float timeAnmWait = TIME_EVTINT_WAIT;
    /// <summary>
    /// Random extra added to timeAnmWait; it starts at 0 and is re-rolled each time a wait
    /// animation fires.
    /// </summary>
    private float valTimerNoKeyRand;

    /// <summary>
    /// Input buffer: after a C press that fails, the action is retried every frame until it
    /// succeeds or this counts down to zero.
    /// </summary>
    private float timerAftKeyBtnC;

    /// <summary>
    /// Static, so it is shared by every CharCtrl. ReInit clears it, so one setting causes one
    /// rerun, by the first instance whose Update sees it during Game.
    /// </summary>
    public static bool FlagReInit { get; set; } = false;

    /// <summary>
    /// True only while InvMode is blinking; while it is set, a harmful hit does not call
    /// SetStateMiss.
    /// </summary>
    private bool flagInv;
    /// <summary>
    /// Makes the boss-BGM check in WorkChar happen once per idle stretch, not every frame.
    /// </summary>
    private bool flagWaitCheck;

    /// <summary>
    /// True between entering and leaving a trigger tagged hide.
    /// </summary>
    public bool FlagHide { get; set; }

    private void Start()
    {
        animator = GetComponent<Animator>();
        objData = GetComponent<ObjData>();
        objWStdRun = GetComponent<ObjWStdRun>();
        objWJmp = GetComponent<ObjWJmp>();
        myRend = GetComponent<Renderer>();
        // Must be found before ReInit, because ReInit's default branch and CharMyu.Init use
        // scGameProc.
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

        posInit = new Vector2(transform.position.x, transform.position.y);

        ReInit();
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem10Imt)
        {
            if (GameInfo.StageNum != GameInfo.SNum.Home)
            {
                if (GameInfo.StageNum != GameInfo.SNum.Stage5 || GameInfo.AreaNum != 9)
                {
                    if (transform.tag != NameTag.PLEX)
                    {
                        if (goImt != null)
                        {
                            float imt_offs = -0.4f;
                            if (objData.FlagLeft)
                            {
                                imt_offs = -imt_offs;
                            }
                            GameObject goImtSave = Instantiate(goImt, transform.parent);
                            // The copy takes this character's facing flag; the x offset is -0.4
                            // when FlagLeft is false and +0.4 when it is true.
                            goImtSave.GetComponent<ObjData>().InitData(-100, transform.position.x + imt_offs, transform.position.y, true, objData.FlagLeft);
                        }
                    }
                }
            }
        }
    }

    public void SetTfPLs(Transform tfPLs)
    {
        tfPlayers = tfPLs;
    }

    /// <summary>
    /// Chooses the run force, top speed, jump force list and initial jump value for the current
    /// troubleshooter, and initialises that troubleshooter's component with tfPlayers.
    /// </summary>
    private void ReInit()
    {
        float mem_offs = 0f;
        if (SysData.GetMemory() == MemImgCtrl.EnMem.mem01Kmr)
        {
            mem_offs = JMP_FRC_MEM01;
        }
        float spMaxOffs = 0f;
        if (SysData.GetMemory() == MemImgCtrl.EnMem.mem02Egt)
        {
            spMaxOffs = SPEED_MAX_MEM02;
        }

        TrbSt = SysData.GetTroubleshooter();
        float jmp = 0f;
        if (TrbSt == Option.eTroubleshooter.kyoha)
        {
            scCharKha = GetComponent<CharKha>();
            scCharKha.Init(tfPlayers);
            speedMaxRun = SPEED_MAX_KHA;
            jumpForce = new List<float>(new float[] {
                JMP_FRC_KHA + mem_offs, JMP_FRC_KHA });
            // Kyoha starts with the first, memory-adjusted entry.
            jmp = jumpForce[0];
        }
        else if(TrbSt == Option.eTroubleshooter.mayu)
        {
            // Under mayu, only the object not tagged PLEX gets CharMyu; the PLEX object uses the
            // AYU speed, jump and run-force constants instead.
            if(transform.tag != NameTag.PLEX)
            {
                scCharMyu = GetComponent<CharMyu>();
                scCharMyu.Init(tfPlayers, scGameProc);
                speedMaxRun = SPEED_MAX_MYU;
                jumpForce = new List<float>(new float[] {
                    JMP_FRC_MYU + mem_offs, JMP_FRC_MYU2, JMP_FRC_MYU2 });
                // Mayu's initial jump value JMP_FRC_MYU_HIT is not one of the list entries.
                jmp = JMP_FRC_MYU_HIT;
            }
            else
            {
                speedMaxRun = SPEED_MAX_AYU;
                jumpForce = new List<float>(new float[] {
                    JMP_FRC_AYU, JMP_FRC_MYU2 });
                forceRun = FORCE_RUN_AYU;
                jmp = jumpForce[0];
            }
        }
        else if (TrbSt == Option.eTroubleshooter.ringo)
        {
            scCharRga = GetComponent<CharRga>();
            scCharRga.Init(tfPlayers);
            speedMaxRun = SPEED_MAX_RGA;
            jumpForce = new List<float>(new float[] {
                JMP_FRC_RGA + mem_offs, JMP_FRC_RGA2 });
            // Ringo starts from the second value JMP_FRC_RGA2, not the first entry.
            jmp = JMP_FRC_RGA2;
        }
        else
        {
            // Sachi and any other troubleshooter use three entries of JMP_FRC_SCH; only the first
            // carries the mem01Kmr bonus.
            jumpForce = new List<float>(new float[] {
                JMP_FRC_SCH + mem_offs, JMP_FRC_SCH, JMP_FRC_SCH });
            jmp = jumpForce[0];
            if (scGameProc.CheckBGMBoss())
            {
                timeAnmWait = TIME_EVTINT_WAIT * 0.5f;
            }
        }
        // The mem02Egt bonus is added here for every branch, e.g. sachi gets 2.9 + 0.15 = 3.05.
        objWStdRun.Init(forceRun, speedMaxRun + spMaxOffs);
        objWJmp.Init(jumpForce, jmp);

        FlagReInit = false;
    }

    private void Update()
    {
        // Only in Game state does input reach the movement components; in MoveSelect, run is still
        // stepped with zero input.
        if( GameInfo.State == GameInfo.States.Game)
        {
            if (FlagReInit)
            {
                ReInit();
            }
            float keyLR = 0f;
            bool onBtnB = false;
            // Under BefChar, and under FH, keyLR stays 0 and onBtnB false, but run and jump are
            // still stepped below so motion keeps being processed.
            if(GameInfo.ControlTgt != GameInfo.CTgt.BefChar)
            {
                if (GameInfo.ControlTgt == GameInfo.CTgt.Char)
                {   // character
                    WorkChar();
                    keyLR = InfoKey.KeyLR;
                    onBtnB = InfoKey.OnBtnB;
                    if (TrbSt == Option.eTroubleshooter.sachi)
                    {
                        // sachi also jumps on button C.
                        onBtnB = InfoKey.OnBtnB || InfoKey.OnBtnC;
                    }
                    else if (TrbSt == Option.eTroubleshooter.mayu)
                    {
                        // While mayu is not active, mayu's own object gets no movement input; a
                        // PLEX-tagged object still moves.
                        if (!CharMyu.FlagActMyu && transform.tag != NameTag.PLEX)
                        {
                            keyLR = 0f;
                            onBtnB = false;
                        }
                    }
                }
                else if (GameInfo.ControlTgt == GameInfo.CTgt.FH)
                {   // fukuraHuman
                    // The FH branch only checks for the A-button swap; passing false makes a swap
                    // select the PlayerZoom camera.
                    if (GameInfo.FlagSetFH || GameInfo.FlagEmptyFH)
                    {
                        CheckKeyInput(false);
                    }
                }
            }
            objWStdRun.WorkStdRun(keyLR);
            // The state returned by the jump step decides which sound SetSE plays.
            ObjWJmp.eState workState = objWJmp.WorkJmp(onBtnB);
            SetSE(workState);
        }
        else if(GameInfo.State == GameInfo.States.MoveSelect)
        {
            objWStdRun.WorkStdRun(0f);
        }
    }

    /// <summary>
    /// Handles button input first, then counts idle time and fires wait animations.
    /// </summary>
    private void WorkChar()
    {
        CheckKeyInput(true);
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (TrbSt == Option.eTroubleshooter.kyoha ||
                TrbSt == Option.eTroubleshooter.ringo)
            {
                // Only runs while the wait is at its full value. Once TimerNoKey passes half of it
                // (4 s), boss BGM is checked once per idle stretch and, if it is playing, the wait
                // is cut to 4 s with no random extra.
                if (timeAnmWait >= TIME_EVTINT_WAIT)
                {
                    if (InfoKey.TimerNoKey >= TIME_EVTINT_WAIT * 0.5f)
                    {
                        if (!flagWaitCheck)
                        {
                            if (scGameProc.CheckBGMBoss())
                            {
                                timeAnmWait = TIME_EVTINT_WAIT * 0.5f;
                                valTimerNoKeyRand = 0f;
                            }
                            flagWaitCheck = true;
                        }
                    }
                    else
                    {
                        // A key press that brings TimerNoKey back under 4 s rearms the one-time
                        // check.
                        if (flagWaitCheck)
                        {
                            flagWaitCheck = false;
                        }
                    }
                }

                // When the threshold is reached, the timer is cleared even in the air, so the
                // count starts over. Only a grounded character picks the next threshold and plays
                // the animation.
                if (InfoKey.TimerNoKey >= timeAnmWait + valTimerNoKeyRand)
                {
                    InfoKey.ClearTimerNoKey();
                    if (!objWJmp.flagAir)
                    {
                        bool flgBosBgm = false;
                        if (TrbSt == Option.eTroubleshooter.kyoha ||
                            TrbSt == Option.eTroubleshooter.ringo)
                        {
                            if (scGameProc.CheckBGMBoss())
                            {
                                // Random.Range(0, 10) with int arguments returns 0 to 9, so 8 of
                                // 10 values choose the boss variant.
                                if (Random.Range(0, 10) < 8)
                                {   // 80%
                                    flgBosBgm = true;
                                }
                                timeAnmWait = TIME_EVTINT_WAIT * 0.5f;
                                // Under boss BGM the next threshold is 4 s plus up to 1 s, e.g. 4
                                // + 0.6 = 4.6 s.
                                valTimerNoKeyRand = Random.Range(0f, 1f);
                            }
                            else
                            {
                                timeAnmWait = TIME_EVTINT_WAIT;
                                valTimerNoKeyRand = Random.Range(0f, TIME_EVTINT_WAIT_ADDRAND);
                            }
                        }
                        else
                        {
                            timeAnmWait = TIME_EVTINT_WAIT;
                            valTimerNoKeyRand = Random.Range(0f, TIME_EVTINT_WAIT_ADDRAND);
                        }
                        if (flgBosBgm)
                        {
                            animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_WAIT + 1);
                            animator.SetTrigger(AnmTrg.EvtTrigger);
                        }
                        else
                        {
                            animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_WAIT);
                            animator.SetTrigger(AnmTrg.EvtTrigger);
                        }
                    }
                }
            }

            // The same idle check for every troubleshooter. Outside kyoha and ringo, it resets the
            // wait to 8 s plus up to 4 s, so a halved wait that ReInit set for sachi lasts only
            // until the first wait animation.
            if (InfoKey.TimerNoKey >= timeAnmWait + valTimerNoKeyRand)
            {
                InfoKey.ClearTimerNoKey();
                if (!objWJmp.flagAir)
                {
                    bool flgBosBgm = false;
                    if (TrbSt == Option.eTroubleshooter.kyoha ||
                        TrbSt == Option.eTroubleshooter.ringo)
                    {
                        if (scGameProc.CheckBGMBoss())
                        {
                            if (Random.Range(0, 10) < 8)
                            {   // 80%
                                flgBosBgm = true;
                            }
                            timeAnmWait = TIME_EVTINT_WAIT * 0.5f;
                            valTimerNoKeyRand = Random.Range(0f, 1f);
                        }
                        else
                        {
                            timeAnmWait = TIME_EVTINT_WAIT;
                            valTimerNoKeyRand = Random.Range(0f, TIME_EVTINT_WAIT_ADDRAND);
                        }
                    }
                    else
                    {
                        timeAnmWait = TIME_EVTINT_WAIT;
                        valTimerNoKeyRand = Random.Range(0f, TIME_EVTINT_WAIT_ADDRAND);
                    }
                    if (flgBosBgm)
                    {
                        animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_WAIT + 1);
                        animator.SetTrigger(AnmTrg.EvtTrigger);
                    }
                    else
                    {
                        animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_WAIT);
                        animator.SetTrigger(AnmTrg.EvtTrigger);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Button A swaps the control target through GameInfo and picks the camera from tgtChar. Button
    /// C runs the current troubleshooter's action, but only while the character is the control
    /// target.
    /// </summary>
    private void CheckKeyInput(bool tgtChar)
    {
        if (InfoKey.OnBtnA)
        {
            if (GameInfo.ControlTgt == GameInfo.CTgt.Char)
            {
                // The change animation plays only on the ground; the swap itself happens in the
                // air as well.
                if (!objWJmp.flagAir)
                {
                    animator.SetInteger(AnmTrg.EvtInt, ANM_EVTINT_CHANGE_FH);
                    animator.SetTrigger(AnmTrg.EvtTrigger);
                }
                if (TrbSt == Option.eTroubleshooter.mayu)
                {
                    // Recalls mayu's companion before swapping. Only mayu's own object holds CharMyu;
                    // the PLEX one has none, and mayu's object answers the same press.
                    if (scCharMyu != null)
                    {
                        scCharMyu.SetAyu(false);
                    }
                }
            }
            GameInfo.ChangeControlTgt();
            scGameProc.PlaySE(SeCtrlForGP.SEs.ChangeCHFH);
            // The camera follows the caller, not the new target: a call from the character selects
            // Default, and a call from the FH branch selects PlayerZoom.
            if (tgtChar)
            {
                scGameProc.SetCmrMode(CmrCtrl.CameraMode.Default);
            }
            else
            {
                scGameProc.SetCmrMode(CmrCtrl.CameraMode.PlayerZoom);
            }
        }

        if (GameInfo.ControlTgt == GameInfo.CTgt.Char)
        {
            if (TrbSt == Option.eTroubleshooter.kyoha)
            {
                // A fresh press, or a buffered one, tries a throw. A success plays Swing01 and
                // clears the buffer. A fresh press that fails, such as during reload, starts the
                // buffer at Option.TIME_AFT_KEY_L.
                if (InfoKey.OnBtnC || timerAftKeyBtnC > 0f)
                {
                    timerAftKeyBtnC = 0f;
                    if (scCharKha.TrwNgam())
                    {
                        scGameProc.PlaySE(SeCtrlForGP.SEs.Swing01);
                    }
                    else
                    {
                        if (InfoKey.OnBtnC)
                        {
                            timerAftKeyBtnC = Option.TIME_AFT_KEY_L;
                        }
                    }
                }
                // Counted down after the attempt, so a buffered throw is tried at least once more
                // on the next frame.
                if(timerAftKeyBtnC > 0f)
                {
                    timerAftKeyBtnC -= Time.deltaTime;
                }
            }
            else if(TrbSt == Option.eTroubleshooter.mayu)
            {
                if (InfoKey.OnBtnC)
                {
                    if (transform.tag != NameTag.PLEX)
                    {
                        // Summons only if nothing is out, mayu is active and the character is on
                        // the ground; otherwise, when something is out, the press recalls it.
                        if (!CharMyu.FlagOnAyu && CharMyu.FlagActMyu && !objWJmp.flagAir)
                        {
                            scCharMyu.SetAyu(true);
                            scGameProc.PlaySE(SeCtrlForGP.SEs.AyuOn);
                        }
                        else if (CharMyu.FlagOnAyu)
                        {
                            scCharMyu.SetAyu(false);
                        }
                    }
                }
            }
            else if(TrbSt == Option.eTroubleshooter.ringo)
            {
                // Holding down with C tries an explosion first. If there is nothing to explode, it
                // falls through to WorkBox, which places a box or moves to it. A fresh press that
                // fails starts the buffer at Option.TIME_AFT_KEY.
                if (InfoKey.OnBtnC || timerAftKeyBtnC > 0f)
                {
                    bool flagExp = false;
                    if (InfoKey.PressDown)
                    {
                        if (scCharRga.WorkBoxExp())
                        {
                            timerAftKeyBtnC = 0f;
                            flagExp = true;
                        }
                    }
                    if(!flagExp)
                    {
                        if (scCharRga.WorkBox())
                        {
                            timerAftKeyBtnC = 0f;
                        }
                        else
                        {
                            if (InfoKey.OnBtnC)
                            {
                                timerAftKeyBtnC = Option.TIME_AFT_KEY;
                            }
                        }
                    }
                }
                if (timerAftKeyBtnC > 0f)
                {
                    timerAftKeyBtnC -= Time.deltaTime;
                }
            }
        }
    }

    /// <summary>
    /// Take-off and a WJump share Jump01. Landing plays Jump02 and, for ringo, ends the reload
    /// state in CharRga.
    /// </summary>
    private void SetSE(ObjWJmp.eState st)
    {
        if (st == ObjWJmp.eState.takeOff ||
            st == ObjWJmp.eState.WJump)
        {
            scGameProc.PlaySE(SeCtrlForGP.SEs.Jump01);
        }
        else if (st == ObjWJmp.eState.landing)
        {
            scGameProc.PlaySE(SeCtrlForGP.SEs.Jump02);
            if (TrbSt == Option.eTroubleshooter.ringo)
            {
                scCharRga.WorkReLoad();
            }
        }
    }

    /// <summary>
    /// Uses up the memory by setting mem00None both in SysData and in the displayed image. It then
    /// resets stage data, optionally moves back to posInit, shows NonMissPict and starts the blink.
    /// </summary>
    public void SetNonMiss(bool resetPos)
    {
        scGameProc.PlaySE(SeCtrlForGP.SEs.memBns);
        SysData.SetMemory(MemImgCtrl.EnMem.mem00None);
        scGameProc.SetMemImg(MemImgCtrl.EnMem.mem00None);
        scGameProc.ReSetStageData();

        if (resetPos)
        {
            ResetPos();
        }
        Instantiate(NonMissPict, transform.position, Quaternion.identity, tfPlayers);
        // Started by name, which needs the method name to match the string.
        StartCoroutine("InvMode");
    }

    public void ResetPos()
    {
        transform.position = new Vector3(posInit.x, posInit.y);
    }

    /// <summary>
    /// Seven cycles of 0.05 s at alpha 0.25 and 0.05 s at full alpha give 0.7 s of scaled game time
    /// without a miss.
    /// </summary>
    private IEnumerator InvMode()
    {
        flagInv = true;
        for (int count = 7; count > 0; count--)
        {
            myRend.material.color = new Color(1f, 1f, 1f, 0.25f);
            yield return new WaitForSeconds(0.05f);
            myRend.material.color = new Color(1f, 1f, 1f, 1f);
            yield return new WaitForSeconds(0.05f);
        }
        flagInv = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Efc)
        {
            ObjEfc ofc = other.gameObject.GetComponent<ObjEfc>();
            if (ofc != null)
            {
                if (ofc.GetKind() == ObjEfc.eKind.Danger ||
                    ofc.GetKind() == ObjEfc.eKind.AtkE ||
                    ofc.GetKind() == ObjEfc.eKind.AtkE_penet)
                {
                    ofc.SetHitSE(transform.parent);
                    // A PLEX-tagged object is destroyed on a harmful hit and never causes a miss.
                    if (transform.tag == NameTag.PLEX)
                    {
                        Destroy(gameObject);
                        return;
                    }
                    if (SysData.GetMemory() == MemImgCtrl.EnMem.mem07Bns)
                    {
                        bool resetPos = false;
                        // Only a Danger hit sends the character back to posInit; AtkE and
                        // AtkE_penet hits leave it where it is.
                        if (ofc.GetKind() == ObjEfc.eKind.Danger)
                        {
                            resetPos = true;
                        }
                        SetNonMiss(resetPos);
                        return;
                    }
                    else
                    {
                        if (!flagInv)
                        {
                            GameInfo.SetStateMiss();
                        }
                    }
                }
            }
        }
        else if (other.tag == NameTag.hide)
        {
            FlagHide = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving any hide trigger clears the flag, even if another hide trigger still overlaps.
        if (other.tag == NameTag.hide)
        {
            FlagHide = false;
        }
    }
}
