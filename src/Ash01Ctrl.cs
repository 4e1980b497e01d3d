/*
 * Runs a multi-phase boss as a Unity component. Each frame in the Game state it first handles
 * incoming hits, then ticks a wait timer, and once that timer has run out it chooses and steps
 * through one attack at a time. The field aiNum selects one of five decision routines. Each
 * routine picks an attack id using a random roll and the player's horizontal distance. SetAtk
 * stores the id and switches to Run, CheckGoAtk switches to Atk once the player is within that
 * attack's range, and each Atk method advances its stage counter atkCnt, using timerWait as the
 * delay before its next stage. A contact while the boss is knocked down moves it to the next
 * phase, and after phase 5 it spawns Sheep as the goal and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start fetches Rigidbody2D, ObjData, Animator, EfcDown, ObjPLSeek, ObjWStdRun and ObjWJmp from
/// this same GameObject, and CheckHit also fetches ObjHitStop, so all of them must be attached
/// alongside this component.
/// </summary>
public class Ash01Ctrl : MonoBehaviour
{
    //===== Multi ==============================
    private static readonly float FORCE_RUN = 30f;       // 走る力
    private static readonly float SPEED_MAX = 1.2f;          // 走る最大速度

    /// <summary>
    /// Passed to objWJmp.Init twice inside a list and once on its own.
    /// </summary>
    private static readonly float FORCE_JMP = 4.8f;      // ジャンプ力

    /// <summary>
    /// Length of the Down state set by CheckHit. A contact reported to CheckHitCH inside this
    /// window advances the phase; otherwise Update lets the boss recover through a short Wait.
    /// </summary>
    private static readonly float TIME_WAIT_DOWN = 8f;   // やられ時間
    /// <summary>
    /// Pause in Wait after CheckHitCH has moved the boss into a new phase.
    /// </summary>
    private static readonly float TIME_WAIT_DMG = 1.5f;  // やられ時間

    /// <summary>
    /// RANGE_FAR and RANGE_MID split each phase's choice into three bands on GetPLDist().x: above
    /// RANGE_FAR, above 2.7 up to RANGE_FAR, and 2.7 or less.
    /// </summary>
    private static readonly float RANGE_FAR = World.SIZE_HALFMAP - 1f;         // 遠距離
    private static readonly float RANGE_MID = 2.7f;         // 中距離

    /// <summary>
    /// Holds the back_krgr instance spawned on entering phase 3; CheckHitCH destroys it when the
    /// last phase ends.
    /// </summary>
    GameObject goBack;
    //===============

    //===== Action ==============================
    const int ATK_1_DOG = 1;         // 斬る
    /// <summary>
    /// The ids are grouped so WorkAction and CheckGoAtk can dispatch by range: 1–2 go to AtkDog,
    /// 10–14 to Atk1X, 20–21 to Atk2X and 30–32 to Atk3X, while 40 and above each have their own
    /// handler. 0 means no attack. A new id that falls outside these ranges and checks never
    /// reaches Atk.
    /// </summary>
    const int ATK_2_DOG_BK = 2;         // 斬るBK

    const int ATK_10_NGAM_A= 10;         // しゅりけん 
    const int ATK_11_NGAM_B= 11;         // しゅりけん3 
    const int ATK_12_NGAM_C= 12;         // しゅりけん3 
    const int ATK_13_BG_A= 13;         // ブーメラン 
    const int ATK_14_BG_B= 14;         // ブーメラン3 
    const int ATK_20_BOOM_A = 20;         // 爆撃 
    const int ATK_21_BOOM_B = 21;         // 爆撃2 
    const int ATK_30_MINE_A = 30;         // 地雷 
    const int ATK_31_MINE_B = 31;         // 地雷 
    const int ATK_32_MINE_C = 32;         // 地雷 
    const int ATK_40_MONYU= 40;         // もにょ 
    const int ATK_41_UNILINE= 41;         // 全体もにょ 
    const int ATK_42_XXX= 42;         // 地雷 
    const int ATK_43_SHOUKAN= 43;         // 召喚
    const int ATK_44_EX= 44;         // EX攻撃
    const int ATK_45_EX2= 45;         // EX2攻撃
    /// <summary>
    /// Chosen only by phases 4 and 5, and only while GameInfo.ControlTgt is CTgt.FH.
    /// </summary>
    const int ATK_50_HACK = 50;      // ハッキング

    /// <summary>
    /// None lets the phase routine choose an attack. Run approaches the player while the chosen
    /// attack waits for range. Atk steps through the attack's stages. Wait pauses until timerWait
    /// runs out. Down is the knocked-down state that lasts TIME_WAIT_DOWN.
    /// </summary>
    enum eMoveKind
    {
        None,
        Wait,
        Run,
        Down,
        Atk,
    }

    /// <summary>
    /// Base launch velocity for Atk1X projectiles; x is multiplied by objData.FlagLR, and ATK_12,
    /// ATK_13 and ATK_14 also use the x value for their vertical speed.
    /// </summary>
    private static readonly Vector2 VEL_NGAM = new Vector2(4f, 0.5f);

    /// <summary>
    /// CheckGoAtk range for ATK_13_BG_A and ATK_14_BG_B.
    /// </summary>
    private static readonly Vector2 RANGE_GB = new Vector2(6f, 4f);

    /// <summary>
    /// These are spin speeds in degrees per second, fed through Quaternion.Euler: wngSpin in
    /// AtkShoukan (100), the two stages of AtkExc (60, then 45), and both stages of AtkExc2 (130).
    /// For example, a full 360° turn at 100 takes 3.6 s.
    /// </summary>
    private static readonly float SPEED_RTT_ATK43 = 100f;
    private static readonly float SPEED_RTT_ATK44 = 60f;
    private static readonly float SPEED_RTT_ATK44E = 45f;
    private static readonly float SPEED_RTT_ATK45E = 130f;

    /// <summary>
    /// Shared scratch value. Atk3X and AtkBatu store a world position here, while AtkShoukan,
    /// AtkExc and AtkExc2 use only x, as a ±1 turning direction.
    /// </summary>
    private Vector2 posTgt = Vector2.zero;

    /// <summary>
    /// Holds the goMonyu instances spawned by AtkMonyu. CheckMonyu scans it for survivors, and
    /// CheckHitCH destroys and clears them on a phase change.
    /// </summary>
    private List<GameObject> listMonyu = new List<GameObject>();
    /// <summary>
    /// Delay before a phase may use ATK_40_MONYU, indexed by aiNum - 1. Start loads 10 s for phase
    /// 1, and CheckHitCH loads 20, 30, 20 and 25 s for phases 2 to 5.
    /// </summary>
    private static readonly List<float> listTimeMonyu = new List<float>() 
    {
        10f, 20f, 30f, 20f, 25f,
    };
    //===============


    public GameObject Sheep;
    /// <summary>
    /// Its ObjCharHitCtrl reports the contacts (flagHitCH, HitGO) that CheckHitCH reads.
    /// </summary>
    public GameObject ObjCharHit;
    public GameObject goMonyu;
    public GameObject efcNgam;
    public GameObject efcNgam2;
    public GameObject efcLsr;
    public GameObject efcN_b;
    public GameObject efcB_bg;
    public GameObject efcBatu;
    public GameObject pictSgrBatu2;
    public GameObject EfcAshHosi;
    public GameObject efcUni;
    public GameObject wngFull;
    public GameObject wngSpin;
    public GameObject wngExc;
    public GameObject wngPictExc;
    public GameObject wngExc2;
    public GameObject wngPictExc2;
    public GameObject pictBrsk;
    public GameObject seSwing01;
    public GameObject seSetMine;
    public GameObject seDmg01;
    public GameObject goEfcDnf;      // エフェクトダウン
    public GameObject efcBarrier;
    public GameObject back_krgr;

    private ObjShake scObjShake;   // 画面振動スクリプト
    private GameProc scGameProc;     // ゲーム進行スクリプト
    private ObjCharHitCtrl scOCH;  // CH接触判定スクリプト
    private Rigidbody2D r2D;                // リジッドボディ
    private ObjData objData;          // ObjData
    private ObjPLSeek scPLSeek;      // プレイヤー捜索
    private EfcDown myEfcDown;       // エフェクトダウン
    private Animator animator;       // アニメータ
    private ObjWStdRun objWStdRun;    // 標準走り
    private ObjWJmp objWJmp;             // ジャンプ

    /// <summary>
    /// CheckHit polls FlagDown here and clears it each time it is set.
    /// </summary>
    private EfcDown scEfcDown;      // エフェクトダウンの設定

    /// <summary>
    /// Starts at its default, None, so the phase routine can choose as soon as the opening wait
    /// from Start runs out.
    /// </summary>
    private eMoveKind moveKind;
    /// <summary>
    /// Phase number 1–5, selecting WorkEnmAI01 to WorkEnmAI05 in WorkAction; reaching 6 ends the
    /// fight.
    /// </summary>
    private int aiNum;
    /// <summary>
    /// Counts down in Update. WorkAction runs only while it is 0 or less, so an attack stage that
    /// sets it delays its next stage by that many seconds.
    /// </summary>
    private float timerWait;
    /// <summary>
    /// How long the boss may stay in Run without reaching attack range before it drops back to None
    /// and chooses again.
    /// </summary>
    private float timerNext;
    /// <summary>
    /// Per-attack accumulator that SetAtk resets to 0. Atk2X, Atk3X and AtkUniLine add elapsed time
    /// to it, and AtkShoukan uses it as the index passed to GetPosRound.
    /// </summary>
    private float timerAtk;
    /// <summary>
    /// Id of the attack now chosen or running; 0 when there is none.
    /// </summary>
    private int numActAtk;
    /// <summary>
    /// Last attack that passed CheckGoAtk. The phase routines use it to avoid repeating some
    /// attacks back to back, and a value of 0 marks the first choice of a phase.
    /// </summary>
    private int numActAtkOld;
    /// <summary>
    /// Stage counter of the current attack, reset to 0 by SetAtk; each Atk method branches on it.
    /// </summary>
    private int atkCnt;
    /// <summary>
    /// One-frame jump request that Update passes to objWJmp.WorkJmp and then clears.
    /// </summary>
    private bool keyJump;
    /// <summary>
    /// True during the AtkDog dash and while Atk50 runs; CheckHit then shows efcBarrier instead of
    /// knocking the boss down.
    /// </summary>
    private bool flagBar;
    /// <summary>
    /// Set by OnTriggerEnter2D for an "ashSaw" effect. Atk2X clears it at its first stage and ends
    /// early when it becomes true.
    /// </summary>
    private bool flagCatch;
    /// <summary>
    /// Set by an "efcMtr" trigger; CheckHitCH consumes it as a contact, just like a hit reported by
    /// scOCH.
    /// </summary>
    private bool flagHitMtr;
    /// <summary>
    /// Rotation in degrees accumulated by the spinning effects of AtkShoukan, AtkExc and AtkExc2;
    /// each of them resets it to 0.
    /// </summary>
    private float angle;
    /// <summary>
    /// Counts down in Update; once it reaches 0 or less, CheckMonyu runs every frame and the phase
    /// routines may choose ATK_40_MONYU.
    /// </summary>
    private float timerMonyu;
    /// <summary>
    /// True while any goMonyu spawned earlier still exists, which blocks a new ATK_40_MONYU.
    /// </summary>
    private bool flagMonyu;
    /// <summary>
    /// Effect owned by the current attack. SetAtk(0) destroys it if it is still present, so damage
    /// that interrupts an attack also removes its effect.
    /// </summary>
    private GameObject goEfcTemp;

    void Start()
    {
        //----- 共通----------
        scObjShake = Camera.main.GetComponent<ObjShake>();   // 画面振動スクリプトを登録
        scOCH = ObjCharHit.GetComponent<ObjCharHitCtrl>();  // 
        r2D = GetComponent<Rigidbody2D>(); // Rigidbodyの取得
        objData = GetComponent<ObjData>();  // 
        animator = GetComponent<Animator>();  //
        scEfcDown = GetComponent<EfcDown>();       // 
        scPLSeek = GetComponent<ObjPLSeek>();
        objWStdRun = GetComponent<ObjWStdRun>();
        objWJmp = GetComponent<ObjWJmp>();
        
        // These Init calls come before any Update, which uses both components every frame.
        objWStdRun.Init(FORCE_RUN, SPEED_MAX);
        objWJmp.Init(new List<float>() { FORCE_JMP, FORCE_JMP }, FORCE_JMP);
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

        // Opening delay of 1.6 s. Because moveKind is None and numActAtkOld is 0, the first choice
        // after this wait is phase 1's opening attack, ATK_42_XXX.
        timerWait = 1.6f;
        timerMonyu = listTimeMonyu[0];
        aiNum = 1;
    }

    /// <summary>
    /// Nothing runs outside GameInfo.States.Game, so all timers freeze there. Hits are checked
    /// before WorkAction so that damage taken this frame cancels the attack before it can take
    /// another step.
    /// </summary>
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            CheckHit();      // やられ判定
            // CheckHitCH returns true only when phase 5 is finished; the boss is removed at once
            // and the rest of the frame is skipped.
            if (CheckHitCH()) {
                DestroyImmediate(gameObject);
                return;
            }

            if (timerWait <= 0f) {
                // Down ran out without a phase-advancing contact, so the boss recovers through a
                // 0.217 s Wait. WorkAction still runs this frame, but the phase routines act only
                // in None, so nothing new is chosen until that Wait ends.
                if (moveKind == eMoveKind.Down) {   // やられ
                    timerWait = 0.217f;
                    moveKind = eMoveKind.Wait;
                    animator.SetTrigger(AnmTrg.EndTrigger);
                }
                WorkAction();
            }
            else {
                timerWait -= Time.deltaTime;
                // Only a Wait ends here. If an attack id is still pending, it resumes as Atk;
                // otherwise None lets the phase routine choose. During Atk stages the timer only
                // gates the next call.
                if (timerWait <= 0f) {
                    if (moveKind == eMoveKind.Wait) {  // 行動無しフラグ
                        if (numActAtk != 0) {
                            moveKind = eMoveKind.Atk;
                        }
                        else {
                            moveKind = eMoveKind.None;
                        }
                    }
                }
            }


            // ジャンプ判定と設定
            ObjWJmp.eState st = objWJmp.WorkJmp(keyJump);
            SetSE(st);
            // keyJump is cleared right after WorkJmp has read it, so the request from Atk3X is
            // seen for a single frame.
            if (keyJump) {
                keyJump = false;
            }

            //=== 猛uのタイマー ========
            if (timerMonyu > 0f) {
                // Once the timer is at 0 or less it is not reloaded until the next phase, so after
                // that the boss may summon again whenever CheckMonyu finds none of the earlier
                // goMonyu left.
                timerMonyu -= Time.deltaTime;
            }
            else {
                CheckMonyu();
            }
            //==========================
        }
    }

    /// <summary>
    /// Called only while timerWait is 0 or less. Any phase above 4 falls through to WorkEnmAI05.
    /// </summary>
    void WorkAction()
    {
        if (aiNum == 1) {
            WorkEnmAI01();
        }
        else if(aiNum == 2) {
            WorkEnmAI02();
        }
        else if (aiNum == 3) {
            WorkEnmAI03();
        }
        else if (aiNum == 4) {
            WorkEnmAI04();
        }
        else {
            WorkEnmAI05();
        }


        // CheckGoAtk is evaluated on every pass, whatever moveKind is, because it is the left
        // operand. It may switch to Atk here, and only when it does not does a Run step toward the
        // player.
        if(!CheckGoAtk() && (moveKind == eMoveKind.Run)) {
            // チェックで攻撃にならなかったら
            scPLSeek.OrientedPlayer();
            // The boss stops running once GetPLDist().x is below 1, but it stays in Run until
            // range is reached or timerNext expires.
            if(scPLSeek.GetPLDist().x >= 1f) {
                objWStdRun.WorkStdRun(objData.FlagLR);
            }
            else {
                objWStdRun.WorkStdRun(0f);
            }
            // When timerNext expires, for example 2.4 s drawn from 1–3 s in phase 1, the pending
            // attack is dropped and the next WorkAction chooses again.
            if (timerNext > 0f) {
                timerNext -= Time.deltaTime;
                if(timerNext <= 0f) {
                    moveKind = eMoveKind.None;
                }
            }
        }

        // The same stage method is called again every time timerWait is 0 or less, until the
        // attack itself calls SetAtk(0).
        if(moveKind == eMoveKind.Atk) {
            if(numActAtk == ATK_1_DOG || numActAtk == ATK_2_DOG_BK) {
                AtkDog();
            }else if (numActAtk >= ATK_10_NGAM_A && numActAtk <= ATK_14_BG_B) {
                Atk1X();
            }
            else if (numActAtk == ATK_20_BOOM_A || numActAtk == ATK_21_BOOM_B) {
                Atk2X();
            }
            else if (numActAtk >= ATK_30_MINE_A && numActAtk <= ATK_32_MINE_C) {
                Atk3X();
            }
            else if (numActAtk == ATK_40_MONYU) {
                AtkMonyu();
            }
            else if (numActAtk == ATK_41_UNILINE) {
                AtkUniLine();
            }
            else if (numActAtk == ATK_42_XXX) {
                AtkBatu();
            }
            else if (numActAtk == ATK_43_SHOUKAN) {
                AtkShoukan();
            }
            else if (numActAtk == ATK_44_EX) {
                AtkExc();
            }
            else if (numActAtk == ATK_45_EX2) {
                AtkExc2();
            }
            else if (numActAtk == ATK_50_HACK) {
                Atk50();
            }
        }// Atk
    }

    /// <summary>
    /// Chooses only in None, and sets timerNext for the approach that follows. The first choice of
    /// the phase is ATK_42_XXX; then ATK_40_MONYU when its timer has run out and no goMonyu
    /// remains; otherwise the distance band and rd, from 0 to 99, decide.
    /// </summary>
    void WorkEnmAI01()
    {
        if (moveKind == eMoveKind.None) {
            scPLSeek.OrientedPlayer();
            // numActAtkOld is 0 at the start and again after every phase change, so each phase
            // opens with its own signature attack.
            if (numActAtkOld == 0) {
                // ONでかつ最初なら
                SetAtk(ATK_42_XXX);
            }
            else if (timerMonyu <= 0f && !flagMonyu) {
                SetAtk(ATK_40_MONYU);
            }
            else {
                Vector2 vv = scPLSeek.GetPLDist();
                int rd = Random.Range(0, 100);
                // In the far band, rd 51–99 picks ATK_42_XXX, or DOG if ATK_42_XXX was the last
                // attack, and 0–50 picks DOG.
                if (vv.x > RANGE_FAR) {          // 遠距離なら
                    if (rd > 50) {    // ブーメラン
                        if (numActAtkOld != ATK_42_XXX) {
                            SetAtk(ATK_42_XXX);
                        }
                        else {
                            SetAtk(ATK_1_DOG);
                        }
                    }
                    else if (rd > 60){    // しゅりけん
                        SetAtk(ATK_10_NGAM_A);
                    }
                    else {
                        SetAtk(ATK_1_DOG);
                    }
                }
                else if (vv.x > RANGE_MID) {   // 中距離なら
                    if (rd > 90) {    // ブーメラン
                        if (numActAtkOld != ATK_42_XXX) {
                            SetAtk(ATK_42_XXX);
                        }
                        else {
                            SetAtk(ATK_10_NGAM_A);
                        }
                    }
                    else if (rd > 30){    // しゅりけん
                        SetAtk(ATK_10_NGAM_A);
                    }
                    else if (rd > 20) {    // 地雷
                        SetAtk(ATK_30_MINE_A);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_10_NGAM_A);
                        }
                    }
                }
                else {  // 近距離なら
                    // In the near band, rd 21–99 gives ATK_30_MINE_A. rd 0–20 gives DOG, or ATK_30
                    // if DOG was the last attack.
                    if (rd > 20) {    // 地雷
                        SetAtk(ATK_30_MINE_A);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            // When CheckOOO is false for the boss's own x, objData.SetTurn is
                            // called before the DOG dash is queued.
                            if (!scPLSeek.CheckOOO(transform.position.x)) objData.SetTurn();
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_30_MINE_A);
                        }
                    }
                }
            }
            // Seconds allowed in Run before this choice is dropped.
            timerNext = Random.Range(1f, 3f);
        }
    }

    /// <summary>
    /// Same structure as phase 1, but it opens with ATK_41_UNILINE and adds ATK_20_BOOM_A: rd 31–80
    /// in the mid band and 21–60 in the near band.
    /// </summary>
    void WorkEnmAI02()
    {
        if (moveKind == eMoveKind.None) {
            scPLSeek.OrientedPlayer();
            if (numActAtkOld == 0) {
                // ONでかつ最初なら
                SetAtk(ATK_41_UNILINE);
            }
            else if (timerMonyu <= 0f && !flagMonyu) {
                SetAtk(ATK_40_MONYU);
            }
            else {
                Vector2 vv = scPLSeek.GetPLDist();
                int rd = Random.Range(0, 100);
                if (vv.x > RANGE_FAR) {          // 遠距離なら
                    if (rd > 50) {    // ブーメラン
                        if (numActAtkOld != ATK_42_XXX) {
                            SetAtk(ATK_42_XXX);
                        }
                        else {
                            SetAtk(ATK_1_DOG);
                        }
                    }
                    else if (rd > 60) {    // しゅりけん
                        SetAtk(ATK_10_NGAM_A);
                    }
                    else {
                        SetAtk(ATK_1_DOG);
                    }
                }
                else if (vv.x > RANGE_MID) {   // 中距離なら
                    if (rd > 90) {    // ブーメラン
                        if (numActAtkOld != ATK_42_XXX) {
                            SetAtk(ATK_42_XXX);
                        }
                        else {
                            SetAtk(ATK_10_NGAM_A);
                        }
                    }
                    else if (rd > 80) {    // しゅりけん
                        SetAtk(ATK_10_NGAM_A);
                    }
                    else if (rd > 30) {    // ばっかん
                        SetAtk(ATK_20_BOOM_A);
                    }
                    else if (rd > 20) {    // 地雷
                        SetAtk(ATK_30_MINE_A);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_10_NGAM_A);
                        }
                    }
                }
                else {  // 近距離なら
                    if (rd > 60) {    // 地雷
                        SetAtk(ATK_30_MINE_A);
                    }
                    else if (rd > 20) {    // ばっかん
                        SetAtk(ATK_20_BOOM_A);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            if (!scPLSeek.CheckOOO(transform.position.x)) objData.SetTurn();
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_30_MINE_A);
                        }
                    }
                }
            }
            // Shorter approach window than phase 1: 0.9–2.5 s.
            timerNext = Random.Range(0.9f, 2.5f);
        }
    }

    /// <summary>
    /// Opens with ATK_43_SHOUKAN and switches to the B variants. In the near band, rd 21–30 repeats
    /// ATK_43 unless it was the last attack, in which case it gives ATK_31.
    /// </summary>
    void WorkEnmAI03()
    {
        if (moveKind == eMoveKind.None) {
            scPLSeek.OrientedPlayer();
            if (numActAtkOld == 0) {
                // ONでかつ最初なら
                SetAtk(ATK_43_SHOUKAN);
            }
            else if (timerMonyu <= 0f && !flagMonyu) {
                SetAtk(ATK_40_MONYU);
            }
            else {
                Vector2 vv = scPLSeek.GetPLDist();
                int rd = Random.Range(0, 100);
                if (vv.x > RANGE_FAR) {          // 遠距離なら
                    if (rd > 50) {    // ブーメラン
                        if (numActAtkOld != ATK_13_BG_A) {
                            SetAtk(ATK_13_BG_A);
                        }
                        else {
                            SetAtk(ATK_1_DOG);
                        }
                    }
                    else if (rd > 60) {    // しゅりけん
                        SetAtk(ATK_11_NGAM_B);
                    }
                    else {
                        SetAtk(ATK_1_DOG);
                    }
                }
                else if (vv.x > RANGE_MID) {   // 中距離なら
                    if (rd > 90) {    // ブーメラン
                        if (numActAtkOld != ATK_13_BG_A) {
                            SetAtk(ATK_13_BG_A);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                    else if (rd > 80) {    // しゅりけん
                        SetAtk(ATK_11_NGAM_B);
                    }
                    else if (rd > 60) {    // ばっかん
                        SetAtk(ATK_20_BOOM_A);
                    }
                    else if (rd > 30) {    // ばっかん
                        SetAtk(ATK_21_BOOM_B);
                    }
                    else if (rd > 20) {    // しゅりけん
                        SetAtk(ATK_31_MINE_B);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_21_BOOM_B);
                        }
                    }
                }
                else {  // 近距離なら
                    if (rd > 60) {    // 地雷
                        SetAtk(ATK_31_MINE_B);
                    }
                    else if (rd > 40) {    // ばっかん
                        SetAtk(ATK_20_BOOM_A);
                    }
                    else if (rd > 30) {    // ばっかん
                        SetAtk(ATK_21_BOOM_B);
                    }
                    else if (rd > 20) {    // 召喚
                        if (numActAtkOld != ATK_43_SHOUKAN) {
                            SetAtk(ATK_43_SHOUKAN);
                        }
                        else {
                            SetAtk(ATK_31_MINE_B);
                        }
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            if (!scPLSeek.CheckOOO(transform.position.x)) objData.SetTurn();
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_31_MINE_B);
                        }
                    }
                }
            }
            // Approach window of 0.75–2 s.
            timerNext = Random.Range(0.75f, 2f);
        }
    }

    /// <summary>
    /// Opens with ATK_44_EX. While GameInfo.ControlTgt is CTgt.FH, half of the choices made after
    /// the ATK_40 check are ATK_50_HACK, because Random.Range(0, 2) returns 0 or 1.
    /// </summary>
    void WorkEnmAI04()
    {
        if (moveKind == eMoveKind.None) {
            scPLSeek.OrientedPlayer();
            if (numActAtkOld == 0) {
                // ONでかつ最初なら
                SetAtk(ATK_44_EX);
            }
            else if (timerMonyu <= 0f && !flagMonyu) {
                SetAtk(ATK_40_MONYU);
            }
            else if(GameInfo.ControlTgt == GameInfo.CTgt.FH && Random.Range(0,2) == 0) {
                SetAtk(ATK_50_HACK);
            }
            else
            {
                Vector2 vv = scPLSeek.GetPLDist();
                int rd = Random.Range(0, 100);
                if (vv.x > RANGE_FAR) {          // 遠距離なら
                    if (rd > 70) {    // ブーメラン
                        if (numActAtkOld != ATK_14_BG_B) {
                            SetAtk(ATK_14_BG_B);
                        }
                        else {
                            SetAtk(ATK_1_DOG);
                        }
                    }
                    else if (rd > 50) {    // しゅりけん
                        SetAtk(ATK_44_EX);
                    }
                    else {
                        SetAtk(ATK_1_DOG);
                    }
                }
                else if (vv.x > RANGE_MID) {   // 中距離なら
                    if (rd > 90) {    // ブーメラン
                        if (numActAtkOld != ATK_14_BG_B) {
                            SetAtk(ATK_14_BG_B);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                    else if (rd > 80) {    // しゅりけん
                        SetAtk(ATK_11_NGAM_B);
                    }
                    else if (rd > 60) {    // しゅりけん
                        SetAtk(ATK_12_NGAM_C);
                    }
                    else if (rd > 30) {    // ばっかん
                        if (numActAtkOld != ATK_44_EX) {
                            SetAtk(ATK_44_EX);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                    else if (rd > 20) {    // 地雷
                        SetAtk(ATK_31_MINE_B);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                }
                else {  // 近距離なら
                    if (rd > 70) {    // 地雷
                        SetAtk(ATK_31_MINE_B);
                    }
                    else if (rd > 40) {    // ばっかん
                        SetAtk(ATK_32_MINE_C);
                    }
                    else if (rd > 20) {    // ばっかん
                        if (numActAtkOld != ATK_44_EX) {
                            SetAtk(ATK_44_EX);
                        }
                        else {
                            SetAtk(ATK_32_MINE_C);
                        }
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            if (!scPLSeek.CheckOOO(transform.position.x)) objData.SetTurn();
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_32_MINE_C);
                        }
                    }
                }
            }
            // Approach window of 0.5–2 s.
            timerNext = Random.Range(0.5f, 2f);
        }
    }

    /// <summary>
    /// Opens with ATK_45_EX2. Unlike phase 4, it chooses ATK_50_HACK every time GameInfo.ControlTgt
    /// is CTgt.FH and the ATK_40 check has not already picked something.
    /// </summary>
    void WorkEnmAI05()
    {
        if (moveKind == eMoveKind.None) {
            scPLSeek.OrientedPlayer();
            if (numActAtkOld == 0) {
                // ONでかつ最初なら
                SetAtk(ATK_45_EX2);
            }
            else if (timerMonyu <= 0f && !flagMonyu) {
                SetAtk(ATK_40_MONYU);
            }
            else if (GameInfo.ControlTgt == GameInfo.CTgt.FH) {
                // Because this branch is checked before the distance bands, none of the bands is
                // reached while control is FH.
                SetAtk(ATK_50_HACK);
            }
            else
            {
                Vector2 vv = scPLSeek.GetPLDist();
                int rd = Random.Range(0, 100);
                if (vv.x > RANGE_FAR) {          // 遠距離なら
                    if (rd > 70) {    // ブーメラン
                        if (numActAtkOld != ATK_14_BG_B) {
                            SetAtk(ATK_14_BG_B);
                        }
                        else {
                            SetAtk(ATK_1_DOG);
                        }
                    }
                    else if (rd > 50) {    // EX攻撃
                        SetAtk(ATK_44_EX);
                    }
                    else {
                        SetAtk(ATK_1_DOG);
                    }
                }
                else if (vv.x > RANGE_MID) {   // 中距離なら
                    if (rd > 90) {    // ブーメラン
                        if (numActAtkOld != ATK_14_BG_B) {
                            SetAtk(ATK_14_BG_B);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                    else if (rd > 75) {    // しゅりけん
                        SetAtk(ATK_11_NGAM_B);
                    }
                    else if (rd > 60) {    // しゅりけん
                        SetAtk(ATK_12_NGAM_C);
                    }
                    else if (rd > 40) {    // ばっかん
                        SetAtk(ATK_21_BOOM_B);
                    }
                    else if (rd > 30) {    // ばっかん
                        if (numActAtkOld != ATK_44_EX) {
                            SetAtk(ATK_44_EX);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                    else if (rd > 20) {    // 地雷
                        SetAtk(ATK_31_MINE_B);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_11_NGAM_B);
                        }
                    }
                }
                else {  // 近距離なら
                    if (rd > 75) {    // 地雷
                        SetAtk(ATK_31_MINE_B);
                    }
                    else if (rd > 50) {    // ばっかん
                        SetAtk(ATK_32_MINE_C);
                    }
                    else if (rd > 40) {    // ばっかん
                        if (numActAtkOld != ATK_45_EX2) {
                            SetAtk(ATK_45_EX2);
                        }
                        else {
                            SetAtk(ATK_21_BOOM_B);
                        }
                    }
                    else if (rd > 20) {    // ばっかん
                        SetAtk(ATK_20_BOOM_A);
                    }
                    else {    // ブーメラン
                        if (numActAtkOld != ATK_1_DOG) {
                            if (!scPLSeek.CheckOOO(transform.position.x)) objData.SetTurn();
                            SetAtk(ATK_1_DOG);
                        }
                        else {
                            SetAtk(ATK_32_MINE_C);
                        }
                    }
                }
            }
            // The shortest approach window of all phases: 0.5–1.5 s.
            timerNext = Random.Range(0.5f, 1.5f);
        }
    }

    /// <summary>
    /// Works in two stages. Stage 0 starts the dash and waits stsAtkDog.TimeAnmAll (0.817 s) with
    /// flagBar on. The next call clears flagBar and ends the attack.
    /// </summary>
    void AtkDog()
    {
        if (atkCnt == 0) {
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtkDog.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            flagBar = true;
            if (numActAtk == ATK_2_DOG_BK) {
                scPLSeek.OrientedPlayerRe();
            }

            // Dash speed is 6.5 scaled by objData.FlagLR, with no vertical speed.
            float x = objData.FlagLR * 6.5f;
            GetComponent<Rigidbody2D>().velocity = new Vector3(x, 0f, 0f);
            timerWait = stsAtkDog.TimeAnmAll;
        }
        else {
            flagBar = false;
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            // Wait of 0.1–0.3 s before the next choice.
            SetTimeWait(0.1f, 0.2f);
        }
    }

    /// <summary>
    /// Stage 0 plays the swing and waits stsAtk1X.TimeEfcSet (0.317 s). The next call launches the
    /// projectiles for numActAtk from the stsAtk1X offset and ends the attack.
    /// </summary>
    private void Atk1X() {
        if(atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk1X.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            Instantiate(seSwing01, transform.parent);
            timerWait = stsAtk1X.TimeEfcSet;
        }
        else {
            if (numActAtk == ATK_10_NGAM_A) {
                // ACT1
                GameObject goo = Instantiate(efcNgam, transform.parent);
                goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                    transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
                Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                // ATK_10 fires a single efcNgam at (4 × FlagLR, 0.5).
                r2Dn.velocity = new Vector2(VEL_NGAM.x * objData.FlagLR, VEL_NGAM.y);
            }
            else if(numActAtk == ATK_11_NGAM_B) {
                for(int i = 0; i < 3; i++) {
                    GameObject goo = Instantiate(efcNgam, transform.parent);
                    goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                        transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
                    Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                    // For i = 0, 1, 2 this gives x speeds of 3, 4 and 5 times FlagLR and y speeds
                    // of 0.5, 0.6 and 0.7.
                    r2Dn.velocity = 
                        new Vector2((VEL_NGAM.x + i * 1f - 1f) * objData.FlagLR, VEL_NGAM.y + i * 0.1f);
                }
            }
            else if (numActAtk == ATK_12_NGAM_C) {
                for (int i = 0; i < 3; i++) {
                    GameObject goo = Instantiate(efcNgam, transform.parent);
                    goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                        transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
                    Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                    // For i = 0, 1, 2 this gives x speeds of 2, 3 and 4 times FlagLR and y speeds
                    // of 3.5, 3.75 and 4.0.
                    r2Dn.velocity =
                        new Vector2((VEL_NGAM.x + i * 1f - 2f) * objData.FlagLR, VEL_NGAM.x + i * 0.25f - 0.5f);
                }
            }
            else if(numActAtk == ATK_13_BG_A) {
                for (int i = 0; i < 4; i++) {
                    float f = Random.Range(-1f, 1f);
                    GameObject goo = Instantiate(efcB_bg, transform.parent);
                    goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                        transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
                    Rigidbody2D r2D1n = goo.GetComponent<Rigidbody2D>();
                    // For i = 0 to 3 this gives x speeds of 1.3, 2.05, 2.8 and 3.55 times FlagLR,
                    // and y speeds of 4.5 plus a random value from -1 to 1.
                    r2D1n.velocity =
                        new Vector2((VEL_NGAM.x + i * 0.75f - 2.7f) * objData.FlagLR, VEL_NGAM.x + f + 0.5f);
                }
            }
            else if (numActAtk == ATK_14_BG_B) {
                for (int i = 0; i < 7; i++) {
                    float f = Random.Range(-1f, 1f);
                    GameObject goo = Instantiate(efcB_bg, transform.parent);
                    goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                        transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
                    Rigidbody2D r2D1n = goo.GetComponent<Rigidbody2D>();
                    // For i = 0 to 6 this gives x speeds from 1.0 to 4.6 in steps of 0.6 times
                    // FlagLR, and the same random y speed as ATK_13.
                    r2D1n.velocity =
                        new Vector2((VEL_NGAM.x + i * 0.6f - 3f) * objData.FlagLR, VEL_NGAM.x + f + 0.5f);
                }
            }

            SetAtk(0);
            moveKind = eMoveKind.Wait;
            timerWait = 1.5f;

            // This call sets the final pause to 1–2 s.
            SetTimeWait(1f, 1f);
        }
    }

    /// <summary>
    /// Works in three stages. Stage 0 animates and waits 0.417 s. Stage 1 spawns EfcAshHosi. Stage
    /// 2 is called every frame until the player catches it (flagCatch) or 8 s have passed.
    /// </summary>
    private void Atk2X() {
        if (atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk2X.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            Instantiate(seSwing01, transform.parent);
            timerWait = stsAtk2X.TimeEfcSet;
            flagCatch = false;
        }
        else if(atkCnt == 1) {
            atkCnt = 2;
            GameObject goo = Instantiate(EfcAshHosi, transform.parent);
            // The spawn point uses stsAtk1X's offset, (0, -0.19), not stsAtk2X's.
            goo.transform.position = new Vector3(transform.position.x + stsAtk1X.EfcOffsetPos.x,
                    transform.position.y + stsAtk1X.EfcOffsetPos.y, 0f);
            AshHosiCtrl ahCtrl = goo.GetComponent<AshHosiCtrl>();
            if(numActAtk == ATK_20_BOOM_A) {
                // The first argument is true when the boss faces ObjData.FLAG_LEFT, and the second
                // is true only for ATK_21_BOOM_B.
                ahCtrl.Init(objData.FlagLR == ObjData.FLAG_LEFT, false);
            }
            else if(numActAtk == ATK_21_BOOM_B) {
                ahCtrl.Init(objData.FlagLR == ObjData.FLAG_LEFT, true);
            }
        }
        else {
            bool flagJudge = false;
            if (flagCatch) {  // プレイヤーが引っ掛け成功したら
                flagJudge = true;
            }
            else {
                // timerAtk starts at 0 from SetAtk and grows by frame time, so the attack ends
                // after just over 8 s if flagCatch is never set.
                if(timerAtk > 8f) {     // 8秒経過したら
                    flagJudge = true;
                }
                else timerAtk += Time.deltaTime;
            }

            if (flagJudge) {
                animator.SetTrigger(AnmTrg.EndTrigger);
                SetAtk(0);
                moveKind = eMoveKind.Wait;

                // Pause of 0.7–0.8 s.
                SetTimeWait(0.7f, 0.1f);
            }
        }
    }

    /// <summary>
    /// Stage 0 animates and waits 0.733 s. Stage 1 records the position, requests a jump and, for
    /// ATK_32, spawns efcLsr. Stage 2 waits stsAtk3X.TimeEfcSet (0.18 s) of frame time and then
    /// fires. The call after that ends the attack.
    /// </summary>
    private void Atk3X() {
        if (atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, stsAtk3X.AtkInt);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            Instantiate(seSetMine, transform.parent);
            // The extra 0.1 s holds stage 1 until just after the 0.633 s animation.
            timerWait = stsAtk3X.TimeAnmAll + 0.1f;
        }
        else if(atkCnt == 1) {
            atkCnt = 2;
            // The launch point is fixed here, before the jump, so the projectiles start from where
            // the boss stood.
            posTgt = transform.position;
            
            // 浮かび上がる
            keyJump = true;

            // ATK_32_MINE_C spawns only this efcLsr at (posTgt.x, 0); stage 2 adds no projectiles
            // for it.
            if (numActAtk == ATK_32_MINE_C) {
                GameObject goo = Instantiate(efcLsr, transform.parent);
                goo.transform.position = new Vector3(posTgt.x, 0f, 0f);
            }
        }
        else if(atkCnt == 2) {
            timerAtk += Time.deltaTime;
            if(timerAtk >= stsAtk3X.TimeEfcSet) {
                atkCnt = 3;
                if(numActAtk == ATK_30_MINE_A) {
                    for(int i = 0; i < 9; i++) {
                        GameObject goo = Instantiate(efcNgam2, transform.parent);
                        goo.transform.position = new Vector3(posTgt.x + stsAtk3X.EfcOffsetPos.x, 
                            posTgt.y + stsAtk3X.EfcOffsetPos.y, 0f);
                        Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                        // Nine projectiles with x speeds from -3 to +3 in steps of 0.75, each with
                        // y speed 3, spread evenly on both sides.
                        r2Dn.velocity = new Vector2(-3f + i * 0.75f, 3f);
                    }
                }
                else if(numActAtk == ATK_31_MINE_B) {
                    for (int i = 0; i < 15; i++) {
                        GameObject goo = Instantiate(efcNgam2, transform.parent);
                        goo.transform.position = new Vector3(posTgt.x + stsAtk3X.EfcOffsetPos.x,
                            posTgt.y + stsAtk3X.EfcOffsetPos.y, 0f);
                        Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                        // Fifteen projectiles with x speeds from -5.25 to +5.25 in steps of 0.75,
                        // each with y speed 3.
                        r2Dn.velocity = new Vector2(-5.25f + i * 0.75f, 3f);
                    }
                }
            }
        }
        else {
            // Reached on the call after stage 2 has fired, because atkCnt is then 3 and timerWait
            // is still 0 or less.
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            SetTimeWait(0.7f, 0.1f);
        }
    }

    /// <summary>
    /// Stage 0 animates and waits 0.217 s, stage 1 spawns the pair, and the next call ends the
    /// attack.
    /// </summary>
    void AtkMonyu() {
        if (atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            timerWait = 0.217f;
        }
        else if (atkCnt == 1) {
            atkCnt = 2;
            GameObject goo = Instantiate(goMonyu, transform.parent);
            // The two goMonyu are placed at fixed world positions, (-2.5, -1.09) and (2.5, -1.09),
            // wherever the boss stands; adding them to listMonyu is what makes CheckMonyu block a
            // repeat.
            goo.transform.position = new Vector3(-2.5f, -1.09f, 0f);
            GameObject goo2 = Instantiate(goMonyu, transform.parent);
            goo2.transform.position = new Vector3(2.5f, -1.09f, 0f);
            listMonyu.Add(goo);
            listMonyu.Add(goo2);
        }
        else {
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            animator.SetTrigger(AnmTrg.EndTrigger);
            // Pause of 0.8–1.2 s.
            SetTimeWait(0.8f, 0.4f);
        }
    }

    /// <summary>
    /// Stage 0 drops wngFull from (0, 4) and waits 1.1 s. Stage 1 spawns the row. Stage 2 holds the
    /// attack for 7 s of frame time before it ends.
    /// </summary>
    void AtkUniLine() {
        if (atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            GameObject goo = Instantiate(wngFull, transform.parent);
            // wngFull falls at 3.5 units per second.
            goo.transform.position = new Vector3(0f, 4f, 0f);
            Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
            r2Dn.velocity = new Vector2(0f, -3.5f);
            timerWait = 1.1f;
        }
        else if (atkCnt == 1) {
            atkCnt = 2;
            for(int i = 0; i < 15; i++) {
                GameObject goo = Instantiate(efcUni, transform.parent);
                // With i from 0 to 14, the row covers x = -6 to 8 at one-unit spacing, falling
                // slowly at 0.35.
                goo.transform.position = new Vector3(-6 + i, 4f, 0f);
                Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                r2Dn.velocity = new Vector2(0f, -.35f);
            }
        }
        else if(atkCnt == 2) {
            timerAtk += Time.deltaTime;
            // During these 7 s the boss neither moves nor chooses, because moveKind stays Atk.
            if(timerAtk >= 7f) atkCnt = 3;
        }
        else {
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            animator.SetTrigger(AnmTrg.EndTrigger);
            SetTimeWait(1f, 0.4f);
        }
    }

    // もにょ設置
    void AtkBatu() {
        // Stage 0 marks a side and waits 2.5 s; stages 1 to 30 each fire one efcBatu, 0.05 s
        // apart, so thirty shots go out before the attack ends at 31.
        if (atkCnt == 0) {
            // ---------
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            posTgt = scPLSeek.GetPLPos();
            posTgt.y = 0f;
            // The target snaps to x = 4 or x = -4 by the sign of the player's x; a player at
            // exactly 0 gives -4.
            if(posTgt.x > 0f) {
                posTgt.x = 4f;
            }else {
                posTgt.x = -4f;
            }
            GameObject goo2 = Instantiate(pictSgrBatu2, transform.parent);
            goo2.transform.position = posTgt;

            // This wait gives the player 2.5 s after pictSgrBatu2 appears before the first shot.
            timerWait = 2.5f;
        }
        else if(atkCnt >= 1 && atkCnt <= 30) {
            if(timerWait <= 0f) {
                float x = Random.Range(-2.5f, 2.5f);
                GameObject goo = Instantiate(efcBatu, transform.parent);
                goo.transform.position = new Vector3(posTgt.x + x, -4.2f, 0f);
                Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                r2Dn.velocity = new Vector2(0f, 8f);

                // Each shot rises from y = -4.2 at speed 8, at a random offset of ±2.5 around
                // posTgt.x.
                atkCnt++;
                timerWait = 0.05f;
            }
        }
        else {
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            animator.SetTrigger(AnmTrg.EndTrigger);
            // Pause of exactly 0.12 s, because the random part is 0.
            SetTimeWait(0.12f, 0f);
        }
    }

    // しょうかん
    private void AtkShoukan() {
        // Stage 0 stops the boss and spins wngSpin one full turn in stage 1. Stages 2 to 37 then
        // fire 36 volleys, 0.1 s apart, before the attack ends.
        if (atkCnt == 0) {
            atkCnt = 1;
            r2D.velocity = Vector3.zero;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger); //*

            // If the player is on the left, the direction sign is +1 and the index starts at 360;
            // otherwise the sign is -1 and the index starts at 0. The sign drives both the spin
            // and the step of the volleys.
            if (scPLSeek.CheckPLLeft()) {
                posTgt.x = 1f;
                timerAtk = 360f;
            }
            else {
                posTgt.x = -1f;
                timerAtk = 0f;
            }

            goEfcTemp = Instantiate(wngSpin, transform.parent);
            goEfcTemp.transform.position = new Vector3(transform.position.x + stsAtk43.EfcOffsetPos.x,
                transform.position.y + stsAtk43.EfcOffsetPos.y, 0f);     // ---
            angle = 0f;
        }
        else if (atkCnt == 1) {
            // At 100 degrees per second, a full turn in either direction takes about 3.6 s.
            if (angle <= -360f || angle >= 360f) {
                DestroyImmediate(goEfcTemp);
                atkCnt = 2;
            }
            else {
                angle += SPEED_RTT_ATK43 * Time.deltaTime * posTgt.x;
                goEfcTemp.transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
        else if (atkCnt >= 2 && atkCnt <= 37) {
            if (timerWait <= 0f) {
                // The direction comes from World.TableRound at the current timerAtk index.
                Vector2 vv = GetPosRound((int)timerAtk);
                for (int i = 0; i < 5; i++) {
                    GameObject goo = Instantiate(efcN_b, transform.parent);
                    // Each volley starts 0.01 lower than the last, so successive volleys do not
                    // overlap exactly.
                    goo.transform.position = new Vector3(transform.position.x + stsAtk43.EfcOffsetPos.x, 
                        transform.position.y + stsAtk43.EfcOffsetPos.y - atkCnt * 0.01f, 0f);
                    Rigidbody2D r2Dn = goo.GetComponent<Rigidbody2D>();
                    // The five projectiles share one direction, with speeds of 3, 3.5, 4, 4.5 and
                    // 5.
                    r2Dn.velocity = new Vector2(vv.x * (3f + i * 0.5f), vv.y * (3f + i * 0.5f));
                }

                // The index moves by 10 per volley against the sign, wrapping within 0–359. For
                // example, with the player on the left it goes 360, 350, 340 and so on; with the
                // player on the right it goes 0, 10, 20. After 36 volleys it has moved 360 in
                // total.
                timerAtk += 10f * -posTgt.x;
                if (timerAtk >= 360f) timerAtk -= 360f;
                else if (timerAtk < 0f) timerAtk += 360f;

                atkCnt++;
                timerWait = 0.1f;
            }
        }
        else {
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            animator.SetTrigger(AnmTrg.EndTrigger);
            // Pause of 1.5–2 s.
            SetTimeWait(1.5f, 0.5f);
        }
    }

    /// <summary>
    /// Stage 0 spins wngPictExc 95 degrees at 60°/s (about 1.6 s) and removes it. Stage 2 spawns
    /// wngExc and waits 1.1 s. Stage 3 turns it 95 degrees at 45°/s (about 2.1 s). The final call,
    /// 0.2 s later, removes it.
    /// </summary>
    void AtkExc() {
        if (atkCnt == 0) {
            atkCnt = 1;
            r2D.velocity = Vector3.zero;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger); //*

            if (scPLSeek.CheckPLLeft()) {
                posTgt.x = 1f;
                timerAtk = 360f;
            }
            else {
                posTgt.x = -1f;
                timerAtk = 0f;
            }

            goEfcTemp = Instantiate(wngPictExc, transform.parent);
            goEfcTemp.transform.position = transform.position;     // ---
            angle = 0f;
        }
        else if (atkCnt == 1) {
            // The sign in posTgt.x decides which way the effect turns, so whichever limit of ±95
            // is reached ends this stage.
            if (angle <= -95f || angle >= 95f) {
                DestroyImmediate(goEfcTemp);
                atkCnt = 2;
            }
            else {
                angle += SPEED_RTT_ATK44 * Time.deltaTime * posTgt.x;
                goEfcTemp.transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
        else if(atkCnt == 2) {
            atkCnt++;
            goEfcTemp = Instantiate(wngExc, transform.parent);
            goEfcTemp.transform.position = transform.position;     // ---
            angle = 0f;
            // wngExc stays in goEfcTemp until the final stage, so if damage interrupts the attack,
            // SetAtk(0) removes it.
            timerWait = 1.1f;
        }
        else if (atkCnt == 3) {
            // Crossing ±95 only starts a 0.2 s hold; the effect is destroyed on the next call.
            if (angle <= -95f || angle >= 95f) {
                atkCnt++;
                timerWait = 0.2f;
            }
            else {
                angle += SPEED_RTT_ATK44E * Time.deltaTime * posTgt.x;
                goEfcTemp.transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
        else {
            // Pause of 0.15–0.3 s.
            DestroyImmediate(goEfcTemp);
            animator.SetTrigger(AnmTrg.EndTrigger);
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            SetTimeWait(0.15f, 0.15f);
        }
    }

    /// <summary>
    /// Follows the same stages as AtkExc, but with the wngPictExc2 and wngExc2 effects and full
    /// 360° turns at 130°/s, about 2.8 s each.
    /// </summary>
    void AtkExc2()
    {
        if (atkCnt == 0) {
            atkCnt = 1;
            r2D.velocity = Vector3.zero;
            animator.SetInteger(AnmTrg.AtkInt, 4);
            animator.SetTrigger(AnmTrg.AtkTrigger); //*

            if (scPLSeek.CheckPLLeft()) {
                posTgt.x = 1f;
                timerAtk = 360f;
            }
            else {
                posTgt.x = -1f;
                timerAtk = 0f;
            }

            goEfcTemp = Instantiate(wngPictExc2, transform.parent);
            goEfcTemp.transform.position = transform.position;     // ---
            angle = 0f;
        }
        else if (atkCnt == 1) {
            // At 130 degrees per second, a full turn takes about 2.77 s.
            if (angle <= -360f || angle >= 360f) {
                DestroyImmediate(goEfcTemp);
                atkCnt = 2;
            }
            else {
                angle += SPEED_RTT_ATK45E * Time.deltaTime * posTgt.x;
                goEfcTemp.transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
        else if (atkCnt == 2) {
            atkCnt++;
            goEfcTemp = Instantiate(wngExc2, transform.parent);
            goEfcTemp.transform.position = transform.position;     // ---
            angle = 0f;
            timerWait = 1.1f;
        }
        else if (atkCnt == 3) {
            if (angle <= -360f || angle >= 360f) {
                atkCnt++;
                timerWait = 0.2f;
            }
            else {
                angle += SPEED_RTT_ATK45E * Time.deltaTime * posTgt.x;
                goEfcTemp.transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
        else {
            DestroyImmediate(goEfcTemp);
            animator.SetTrigger(AnmTrg.EndTrigger);
            SetAtk(0);
            moveKind = eMoveKind.Wait;

            SetTimeWait(0.15f, 0.15f);
        }
    }

    // ハッキング攻撃
    private void Atk50()
    {
        // If control is no longer FH, the attack is dropped within 0.01 s. If control is FH but
        // TfCtrlFH is null or GameInfo.FlagSetFH is set, atkCnt stays 0 and the start is retried
        // on the next call.
        if (atkCnt == 0) {
            if (GameInfo.ControlTgt != GameInfo.CTgt.FH) {
                SetAtk(0);
                moveKind = eMoveKind.Wait;
                scGameProc.SetBGMVolume(BGMPlayerCtrl.eVolume.Normal);
                flagBar = false;
                SetTimeWait(0.01f);
            }
            else if (GameInfo.TfCtrlFH != null && !GameInfo.FlagSetFH) {   // 変更箇所で
                // Starting the hack turns on flagBar, sets the BGM to Hack volume, sets
                // GameInfo.FlagFHHack, and sets InfoKey.KeyLR_Hack toward TfCtrlFH's side of the
                // boss.
                animator.SetInteger(AnmTrg.AtkInt, 5);
                animator.SetTrigger(AnmTrg.AtkTrigger); //*
                goEfcTemp = Instantiate(pictBrsk, transform.parent);
                goEfcTemp.transform.position = Vector3.zero;
                scGameProc.SetBGMVolume(BGMPlayerCtrl.eVolume.Hack);
                flagBar = true;

                GameInfo.FlagFHHack = true;

                // Stage 1 keeps KeyLR_Hack at +1 while TfCtrlFH starts to the right of the boss;
                // stage 2 keeps it at -1 otherwise.
                if (GameInfo.TfCtrlFH.position.x > transform.position.x) {
                    InfoKey.KeyLR_Hack = 1f;
                    atkCnt = 1;
                }
                else {
                    InfoKey.KeyLR_Hack = -1f;
                    atkCnt = 2;
                }
            }
        }
        else {
            // A change of control target clears FlagFHHack, so the check below ends the hack on
            // this same call.
            if (GameInfo.ControlTgt != GameInfo.CTgt.FH) {
                GameInfo.FlagFHHack = false;
            }

            // The hack runs for as long as GameInfo.FlagFHHack stays true; once it is false, the
            // effect, flagBar and BGM volume are restored together.
            if (!GameInfo.FlagFHHack) {
                DestroyImmediate(goEfcTemp);
                animator.SetTrigger(AnmTrg.EndTrigger);
                SetAtk(0);
                moveKind = eMoveKind.Wait;
                scGameProc.SetBGMVolume(BGMPlayerCtrl.eVolume.Normal);

                flagBar = false;
                SetTimeWait(0.2f, 0.1f);
            }
            else {
                // Stage 1 holds +1 until TfCtrlFH reaches x ≥ 6 or becomes null, then releases the
                // key and moves to stage 3.
                if (atkCnt == 1) {
                    if (GameInfo.TfCtrlFH == null) {
                        atkCnt = 3;
                    }
                    else {
                        // The limit of 6 here is the mirror of -6 in stage 2.
                        if (GameInfo.TfCtrlFH.position.x >= 6f) {
                            InfoKey.KeyLR_Hack = 0f;
                            atkCnt = 3;
                        }
                    }
                }
                else if (atkCnt == 2) {
                    if (GameInfo.TfCtrlFH == null) {
                        atkCnt = 3;
                    }
                    else {
                        if (GameInfo.TfCtrlFH.position.x <= -6f) {
                            InfoKey.KeyLR_Hack = 0f;
                            atkCnt = 3;
                        }
                    }
                }
                else if (atkCnt == 3) {
                    // Stage 3 waits until TfCtrlFH exists again and GameInfo.FlagSetFH is false,
                    // then aims again from the current positions, so stages 1 to 3 repeat for as
                    // long as the hack lasts.
                    if (GameInfo.TfCtrlFH != null && !GameInfo.FlagSetFH) {
                        if (GameInfo.TfCtrlFH.position.x > transform.position.x) {
                            InfoKey.KeyLR_Hack = 1f;
                            atkCnt = 1;
                        }
                        else {
                            InfoKey.KeyLR_Hack = -1f;
                            atkCnt = 2;
                        }
                    }
                }
            }// else flagTemp
        }
    }

    /// <summary>
    /// Gives a fixed wait with no random part.
    /// </summary>
    private void SetTimeWait(float tConst) {
        SetTimeWait(tConst, 0f);
    }

    /// <summary>
    /// The result ranges from tConst to tConst + tAddRand. For example, (0.7, 0.1) gives 0.7–0.8 s,
    /// and a tAddRand of 0 or less gives exactly tConst.
    /// </summary>
    private void SetTimeWait(float tConst, float tAddRand) {
        float tm = tConst;
        if (tAddRand > 0f) {
            tm += Random.Range(0f, tAddRand);
        }
        timerWait = tm;
    }

    /// <summary>
    /// Resets timerAtk and atkCnt so that every attack begins at stage 0. A nonzero id enters Run
    /// to approach the player. An id of 0 stops running and removes goEfcTemp but leaves moveKind
    /// unchanged, so callers set Wait or Down themselves.
    /// </summary>
    private void SetAtk(int num) {
        numActAtk = num;
        timerAtk = 0f;
        atkCnt = 0;
        if (num != 0) {
            moveKind = eMoveKind.Run;
        }
        else {
            objWStdRun.WorkStdRun(0f);
            if(goEfcTemp != null) {
                Destroy(goEfcTemp);
            }
        }
    }

    // 攻撃発動判定
    bool CheckGoAtk()
    {
        // Returns true and sets Atk when the player is within the range of the pending attack's
        // family; it also records numActAtkOld, so only attacks that actually start count as the
        // last attack.
        bool flagAct = false;
        if(numActAtk >= ATK_10_NGAM_A && numActAtk <= ATK_12_NGAM_C) {
            // Phases 3 and above widen the range for ATK_10 to ATK_12 from (3, 4) to (3.7, 4.25).
            if (aiNum <= 2) {
                if (scPLSeek.CheckPlayerFind(stsAtk1X.Range)) {
                    flagAct = true;
                }
            }
            else {
                if(scPLSeek.CheckPlayerFind(new Vector2(stsAtk1X.Range.x + 0.7f,
                    stsAtk1X.Range.y + 0.25f))) {
                    flagAct = true;
                }
            }
        }
        else if (numActAtk == ATK_13_BG_A || numActAtk == ATK_14_BG_B) {
            if (scPLSeek.CheckPlayerFind(RANGE_GB)) {
                flagAct = true;
            }
        }
        else if(numActAtk == ATK_20_BOOM_A || numActAtk == ATK_21_BOOM_B) {
            if (scPLSeek.CheckPlayerFind(stsAtk2X.Range)) {
                flagAct = true;
            }
        }
        else if (numActAtk >= ATK_30_MINE_A && numActAtk <= ATK_32_MINE_C) {
            if(scPLSeek.CheckPlayerFind(stsAtk3X.Range)) {
                flagAct = true;
            }
        }
        else if(numActAtk == ATK_43_SHOUKAN) {
            if (scPLSeek.CheckPlayerFind(stsAtk43.Range) 
                && transform.position.x >= -5f 
                && transform.position.x <= 5f) {
                // ATK_43 also requires the boss itself to stand within x = -5 to 5.
                flagAct = true;
            }
        }
        else if (numActAtk == ATK_44_EX || numActAtk == ATK_45_EX2) {
            if (scPLSeek.CheckPlayerFind(new Vector2(6f, 10f))) {
                flagAct = true;
            }
        }
        else if ((numActAtk == ATK_40_MONYU) 
            || (numActAtk == ATK_42_XXX) 
            || (numActAtk == ATK_41_UNILINE)
            || (numActAtk == ATK_1_DOG) || (numActAtk == ATK_2_DOG_BK)
            || (numActAtk == ATK_50_HACK)) {
            // These attacks start at once, with no range check.
            flagAct = true;
        }

        // An id of 0 matches no branch here, so with no pending attack this returns false and
        // leaves moveKind unchanged.
        if (flagAct) {
            moveKind = eMoveKind.Atk;
            numActAtkOld = numActAtk;
        }

        return flagAct;
    }

    private void SetSE(ObjWJmp.eState st)
    {
        // 効果音 ジャンプ
        if (st == ObjWJmp.eState.takeOff 
            || (st == ObjWJmp.eState.WJump)) {
            // Both takeOff and WJump play Jump01, and landing plays Jump02; any other state plays
            // nothing.
            scGameProc.PlaySE(SeCtrlForGP.SEs.Jump01);
        }
        // 効果音　着地
        else if (st == ObjWJmp.eState.landing) {
            scGameProc.PlaySE(SeCtrlForGP.SEs.Jump02);
        } 
    }

    // やられ判定
    void CheckHit()
    {
        // The damage flag from EfcDown is consumed at once, whether or not it causes a knockdown.
        if (scEfcDown.FlagDown) {
            scEfcDown.ClearFlag();       // フラグを初期化
            // While flagBar is set, a hit only spawns efcBarrier and a 0.15 s hit stop; the attack
            // continues.
            if (flagBar) {  // バリアだったら
                GameObject goo = Instantiate(efcBarrier, transform.parent);
                goo.transform.position = new Vector3(
                    transform.position.x,
                    transform.position.y,
                    transform.position.z);     // ---
                GetComponent<ObjHitStop>().SetHitStop(0.15f);
            }
            else {
                scObjShake.DamegeShake(ObjShake.Impacts.mid);   // 振動実行
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);       // やられエフェクト表示

                objWStdRun.WorkStdRun(0f);  // 歩行停止

                // Cancels the current attack, including goEfcTemp, before entering Down.
                SetAtk(0);
                GetComponent<ObjHitStop>().SetHitStop(0.15f);   // 停止 ---
                animator.SetTrigger(AnmTrg.DmgTrigger);       // やられモーションをセット
                // A further hit while already Down restarts this 8 s window.
                timerWait = TIME_WAIT_DOWN;       // やられ状態の設定
                moveKind = eMoveKind.Down;         // やられ
            }
        }// flagDown
    }//function

    // ハートの接触だったらtrueを返す
    bool CheckHitCH() {
        // Returns true only when phase 5 ends. A contact counts only while Down; at other times
        // the flags are still cleared and nothing happens.
        bool flagHit = false;
        bool flagFinish = false;

        // The efcMtr flag set by OnTriggerEnter2D is cleared here on every call, so a contact that
        // arrives outside Down is not carried over.
        if (flagHitMtr) {
            flagHitMtr = false;
            flagHit = true;
        }

        // 自分にハートが当たった
        if (scOCH.flagHitCH) {
            // ----- 
            scOCH.ClearFlagHitCH();   // フラグは初期化

            // プレイヤーの当たり判定をプレイヤーの方に
            if(moveKind == eMoveKind.Down) {
                // A contact during Down sets the touching object's vertical speed to 4, keeping
                // its horizontal speed.
                Rigidbody2D r2Ds = scOCH.HitGO.GetComponent<Rigidbody2D>();
                if (r2Ds != null) {
                    r2Ds.velocity = new Vector2(r2Ds.velocity.x, 4f);
                }
            }
            flagHit = true;
        }

        // A contact during Down advances the phase, removes every remaining goMonyu and resets
        // numActAtkOld so that the next phase opens with its signature attack.
        if(flagHit && moveKind == eMoveKind.Down) {
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);       // やられエフェクト表示

            // 猛攻を消す
            for(int i = 0; i < listMonyu.Count; i++) {
                if(listMonyu[i] != null) {
                    Destroy(listMonyu[i]);
                }
            }
            listMonyu.Clear();
            numActAtkOld = 0;


            aiNum++;

            // キーを獲得したら
            if (aiNum == 6) {   // 汚染行動のとき
                // Reaching phase 6 clears the phase-3 background, switches the BGM, spawns Sheep
                // at (0, -0.2) as the goal, and returns true so that Update destroys the boss.
                if(goBack != null) DestroyImmediate(goBack);
                GameProc gproc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
                gproc.StartBGMNormal(GameInfo.SNum.Stage7);
                GameObject go7 = Instantiate(Sheep, transform.parent);
                go7.transform.position = new Vector3(0, -0.2f, 0);
                gproc.SetGoGoal(go7);
                flagFinish = true;
            }
            else {
                // For example, moving to phase 3 loads listTimeMonyu[2], which is 30 s.
                timerMonyu = listTimeMonyu[aiNum - 1];
                // Only the move into phase 3 adds the back_krgr background and changes the BGM.
                if (aiNum == 3) {
                    goBack = Instantiate(back_krgr, transform.parent);
                    scGameProc.PlaySE(SeCtrlForGP.SEs.GetDkE);
                    scGameProc.StartBGM(BGMPlayerCtrl.Bgms.Voltage_Freakout);
                }

                animator.SetTrigger(AnmTrg.EndTrigger);      // エンドモーションをセット

                Instantiate(seDmg01, transform.parent);

                scObjShake.DamegeShake(ObjShake.Impacts.mid);   // ---
                // The new phase starts with a 1.5 s Wait and then moves to None, so its opening
                // attack is chosen right after.
                timerWait = TIME_WAIT_DMG;       // やられ状態の設定
                moveKind = eMoveKind.Wait;         // 待機
            }
        }

        return flagFinish;
    }

    // 猛攻発射の有無をチェック
    private void CheckMonyu()
    {
        // Sets flagMonyu if any listed goMonyu still exists; when every one is gone, the list is
        // emptied.
        flagMonyu = false;
        if(listMonyu.Count > 0) {   
            foreach(GameObject g in listMonyu) {
                if(g != null) {
                    flagMonyu = true;
                    break;
                }
            }

            if (!flagMonyu) {   //　全て消えていたら
                listMonyu.Clear();
            }
        }
    }

    /// <summary>
    /// Reacts only to objects tagged Efc that have an ObjEfc; other triggers are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Efc) {  // エフェクトだったら
            ObjEfc objEfc = other.gameObject.GetComponent<ObjEfc>();
            if (objEfc != null) {
                // An "ashSaw" effect is destroyed on contact and sets flagCatch for Atk2X; an
                // "efcMtr" effect is left in place and counts as a contact in CheckHitCH.
                if (objEfc.GetName() == "ashSaw") {     // あしの狙撃だったら
                    flagCatch = true;
                    Destroy(other.gameObject);          // 消える
                }
                else if (objEfc.GetName() == "efcMtr") {     // ダメージ武器出現だったら
                    flagHitMtr = true;
                }
            }
        }
    }

    // GetPosRound
    public static Vector2 GetPosRound(int angle) {
        while (angle < 0) angle = 0;
        while (angle >= World.NUM_TABLE_ROUND) angle -= World.NUM_TABLE_ROUND;

        // Negative indices become 0, and larger ones are reduced by World.NUM_TABLE_ROUND until
        // they are below it, before the table is read.
        return new Vector2(World.TableRound[angle].x, World.TableRound[angle].y);
    }

    // 攻撃の種類と値数
    class StsAtk {
        /// <summary>
        /// Holds per-family attack settings. AtkInt is the animator value; TimeAnmAll and
        /// TimeEfcSet are the stage waits used by the Atk methods; Range is what CheckGoAtk passes
        /// to CheckPlayerFind; and EfcOffsetPos is the spawn offset from the boss.
        /// </summary>
        public int AtkInt { get; private set; }
        public float TimeAnmAll { get; private set; }
        public float TimeEfcSet { get; private set; }
        public Vector2 Range { get; private set; } = Vector2.zero;
        public Vector2 EfcOffsetPos { get; private set; } = Vector2.zero;

        public StsAtk(int _AtkInt, float _TimeAnmAll, float _TimeEfcSet, Vector2 _Range, Vector2 _EfcOffsetPos) {
            AtkInt = _AtkInt;
            TimeAnmAll = _TimeAnmAll;
            TimeEfcSet = _TimeEfcSet;
            Range = new Vector2(_Range.x, _Range.y);
            EfcOffsetPos = new Vector2(_EfcOffsetPos.x, _EfcOffsetPos.y);
        }

        public void SetNextAnm(int _AtkInt, float _TimeAnmAll, float _TimeEfcSet) {
            AtkInt = _AtkInt;
            TimeAnmAll = _TimeAnmAll;
            TimeEfcSet = _TimeEfcSet;
        }
    }
    /// <summary>
    /// AtkDog reads only TimeAnmAll (0.817 s) and AtkInt from this entry.
    /// </summary>
    static readonly StsAtk stsAtkDog = new StsAtk(0, 0.817f, 0f, Vector2.zero, Vector2.zero);
    /// <summary>
    /// Atk1X waits 0.317 s before firing; CheckGoAtk uses the (3, 4) range, and Atk2X also borrows
    /// the (0, -0.19) offset.
    /// </summary>
    static readonly StsAtk stsAtk1X = new StsAtk(1, 0.617f, 0.317f, new Vector2(3f, 4f), new Vector2(0f, -0.19f));
    /// <summary>
    /// Only Range (2.1, 3), AtkInt and TimeEfcSet (0.417 s) are read, by CheckGoAtk and Atk2X.
    /// </summary>
    static readonly StsAtk stsAtk2X = new StsAtk(2, 0.617f, 0.417f, new Vector2(2.1f, 3f), new Vector2(0f, -0.2f));
    /// <summary>
    /// Atk3X waits 0.633 + 0.1 s before jumping and 0.18 s before firing, with projectiles starting
    /// 0.85 below the recorded position.
    /// </summary>
    static readonly StsAtk stsAtk3X = new StsAtk(3, 0.633f, 0.18f, new Vector2(1f, 8f), new Vector2(0f, -0.85f));
    /// <summary>
    /// AtkShoukan uses the (0, 0.55) offset for wngSpin and its volleys, and CheckGoAtk uses the
    /// (5, 8) range.
    /// </summary>
    static readonly StsAtk stsAtk43 = new StsAtk(4, 0.217f, 0, new Vector2(5f, 8f), new Vector2(0f, 0.55f)); //*
}
