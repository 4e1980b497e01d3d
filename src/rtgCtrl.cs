/*
 * Controls a boss whose phase is the integer mode, 1 to 5, advanced by one for each hit taken
 * outside the wait period. Modes 1 and 2 patrol horizontally between about ±5.1. From mode 3, the
 * boss rises from one of four bottom columns and dives back; SetPosApp picks a different column
 * for each cycle, and from mode 4 SetPosSaw spawns saws in other columns. OnTriggerEnter2D only
 * raises flagHit, which the current mode's routine consumes. The fifth hit restores the stage BGM
 * and removes the boss with its helpers.
 */
using System.Collections.Generic;
using UnityEngine;

public class rtgCtrl : MonoBehaviour
{
    enum eMoveKind { None, MoveL, MoveR, MoveU, MoveD}
    
    /// <summary>
    /// Speeds in units per second: 1.5 in mode 1, 3 in mode 2, 2.25 rising in modes 3 to 5 (4.5
    /// when diving), and 2.5 passed to saws.
    /// </summary>
    static readonly float COEF_MOVE01       = 1.5f;            // 移動係数01
    static readonly float COEF_MOVE02       = COEF_MOVE01 * 2; // 移動係数02
    static readonly float COEF_MOVE03       = COEF_MOVE01 * 1.5f; // 移動係数03
    static readonly float COEF_MOVE04       = 2.5f;            // 移動係数04
    /// <summary>
    /// Dive floor, and the Y at which the boss and the saws are placed in a column.
    /// </summary>
    public  static readonly float POSY_BTM  = -4f;          // 縦移動限界(下)
    static readonly float POSY_TOP          = 0f;           // 縦移動限界(上)
    /// <summary>
    /// Lower ceiling used in modes 4 and 5, shortening the rise to 3.5 units.
    /// </summary>
    static readonly float POSY_TOP_AFT3     = -0.5f;        // 縦移動限界(上 Step3以降)
    /// <summary>
    /// This wait also makes the boss invulnerable, since hits are ignored while timerWait is
    /// positive.
    /// </summary>
    static readonly float TIME_WAIT_DMG     = 1f;           // ダメージ受けた時の待機時間
    static readonly Vector2 POS_STEP1_PL    = new Vector2(-5f, 1.9f);  // 遊撃機の位置(プレイヤー
    static readonly Vector2 POS_STEP1_SP    = new Vector2(5f, 1.9f);  // 遊撃機の位置(スポナー
    /// <summary>
    /// Four spawn columns indexed 0..3; the value 9 passed to SetPosApp means that there is no
    /// previous column.
    /// </summary>
    static readonly List<float> LIST_POSX_APP   = new List<float> {-5f, -1.5f, 1.5f, 5f};

    public GameObject goPI;         // 演出
    public GameObject goStep1;      // Step1のときのUFO
    public GameObject goMet;        // Step2以降のときのメット
    public GameObject goSaw;        // 丸ノコ
    public GameObject goEfcDnf;     // 被撃破時のエフェクト
    
    public GameObject seDmg;        // ダメージ時に出すサウンド
    public GameObject goCarMD;      // 車MD
    
    private ObjShake        scObjShake;     // 「ObjShake」のキャッシュ
    private ObjPLSeek       scObjPLSeek;
    private Animator        animator;       // 「Animator」のキャッシュ

    private GameObject myStep1PL, myStep1SP, myGoMet;       // 遊撃機オブジェクト、メットオブジェクト
    /// <summary>
    /// Created on the second hit and destroyed only on defeat.
    /// </summary>
    private GameObject goCarMD1, goCarMD2, goCarMD3;        // 車MDオブジェクト
    private eMoveKind moveKind;

    /// <summary>
    /// Selects which WorkEnmAI routine runs; each handled hit increments it.
    /// </summary>
    private int mode = 1;
    /// <summary>
    /// Set by OnTriggerEnter2D and cleared by the running mode routine, so each hit is handled
    /// once.
    /// </summary>
    private bool flagHit;       // 被撃破フラグ
    /// <summary>
    /// Column index (0..3) of the current spawn, used to keep the next spawn and the saws out of
    /// it.
    /// </summary>
    private int posCountApp;    // 湧きカウント
    private float timerWait;    // 待機時間

    void Start()
    {
        scObjShake  = Camera.main.GetComponent<ObjShake>();
        scObjPLSeek = GetComponent<ObjPLSeek>();
        animator    = GetComponent<Animator>(); 

        // The two Step1 objects are placed at (-5, 1.9) and (5, 1.9) and live until defeat.
        myStep1PL   = Instantiate(goStep1, transform.parent);   // 遊撃機生成
        myStep1PL.transform.position = new Vector3(POS_STEP1_PL.x, POS_STEP1_PL.y, 0);

        myStep1SP   = Instantiate(goStep1, transform.parent);   // 遊撃機生成
        myStep1SP.transform.position = new Vector3(POS_STEP1_SP.x, POS_STEP1_SP.y, 0);

        Instantiate(goPI, transform.parent);                        // 演出生成

        // No mode routine runs for the first 1.5 s.
        timerWait   = 1.5f;
        moveKind    = eMoveKind.MoveR;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameInfo.State == GameInfo.States.Game)
        {
            // 待機時間
            if(timerWait <= 0)
            {
                // Only one mode routine runs per frame, and none while timerWait is positive, so
                // the boss freezes during the start delay and after each hit.
                if (mode == 1)
                {
                    WorkEnmAI01();
                }
                else if (mode == 2)
                {
                    WorkEnmAI02();
                }
                else if (mode == 3)
                {
                    WorkEnmAI03();
                }
                else if (mode == 4)
                {
                    WorkEnmAI04();
                }
                else if(mode == 5)
                {
                    WorkEnmAI05();
                }
            }
            else
            {
                timerWait   -= Time.deltaTime;
            }
        }
    }

    // 敵のAIワーク01
    void WorkEnmAI01()
    {
        float move = Time.deltaTime * COEF_MOVE01;  // 移動量

        // 移動処理
        if (moveKind == eMoveKind.MoveL)
        {
            transform.position      = new Vector3(transform.position.x - move, transform.position.y, transform.position.z);

            // Direction flips once x passes ±5.1, so the boss slightly overshoots before turning.
            if(transform.position.x < -5.1f)
                moveKind = eMoveKind.MoveR;
        }
        else if (moveKind == eMoveKind.MoveR)
        {
            transform.position      = new Vector3(transform.position.x + move, transform.position.y, transform.position.z);

            if (transform.position.x > 5.1f)
                moveKind = eMoveKind.MoveL;
        }

        // ダメージ発生期間
        if (flagHit)
        {
            flagHit = false;
            scObjShake.DamegeShake(ObjShake.Impacts.high);
            animator.SetTrigger(AnmTrg.DmgTrigger);
            timerWait   = TIME_WAIT_DMG;
            Instantiate(seDmg, transform.parent);
            // Mode 1 ends with the first hit; mode 2 patrols at double speed.
            mode++;
            GetComponent<ObjHitStop>().SetHitStop(0.15f);

            // The met is parented to the boss and placed on it, so it follows the boss.
            myGoMet     = Instantiate(goMet, transform);
            myGoMet.transform.position= new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
    }

    // 敵のAIワーク02
    void WorkEnmAI02()
    {
        float move = Time.deltaTime * COEF_MOVE02;  // 移動量

        // 移動処理
        if (moveKind == eMoveKind.MoveL)
        {
            transform.position = new Vector3(transform.position.x - move, transform.position.y, transform.position.z);

            if (transform.position.x < -5.1f)
                moveKind = eMoveKind.MoveR;
        }
        else if (moveKind == eMoveKind.MoveR)
        {
            transform.position = new Vector3(transform.position.x + move, transform.position.y, transform.position.z);

            if (transform.position.x > 5.1f)
                moveKind = eMoveKind.MoveL;
        }

        // ダメージ発生期間
        if (flagHit)
        {
            flagHit = false;
            scObjShake.DamegeShake(ObjShake.Impacts.high);
            animator.SetTrigger(AnmTrg.DmgTrigger);
            timerWait   = TIME_WAIT_DMG;
            Instantiate(seDmg, transform.parent);
            mode++;
            GetComponent<ObjHitStop>().SetHitStop(0.15f);

            // The met spawned in mode 1 is removed when mode 2 ends.
            DestroyImmediate(myGoMet);    // めっと削除

            // 車MD
            goCarMD1    = Instantiate(goCarMD, transform.parent);
            goCarMD2    = Instantiate(goCarMD, transform.parent);
            goCarMD3    = Instantiate(goCarMD, transform.parent);
            // Three cars sit on y -3.6 at x -3.5, 0 and 3.5.
            goCarMD1.transform.position = new Vector3(-3.5f, -3.6f, 0);
            goCarMD2.transform.position = new Vector3(0, -3.6f, 0);
            goCarMD3.transform.position = new Vector3(3.5f, -3.6f, 0);

            // 湧き位置
            SetPosApp(9);
            // SetPosApp(9) has already placed the boss at the floor of a random column, so the
            // vertical cycle starts by rising.
            moveKind = eMoveKind.MoveU;
        }
    }

    // 敵のAIワーク03
    void WorkEnmAI03()
    {
        // 移動処理
        float move;
        // A cycle rises at 2.25 units/s from -4 to 0 (about 1.8 s), dives at 4.5 units/s (about
        // 0.9 s), then restarts in another column.
        if (moveKind == eMoveKind.MoveU)
        {
            move                    = Time.deltaTime * COEF_MOVE03;
            transform.position      = new Vector3(transform.position.x, transform.position.y + move, transform.position.z);

            if (transform.position.y >= POSY_TOP)
                moveKind = eMoveKind.MoveD;
        }
        else if (moveKind == eMoveKind.MoveD)
        {
            move                    = Time.deltaTime * (COEF_MOVE03 * 2);
            transform.position      = new Vector3(transform.position.x, transform.position.y - move, transform.position.z);

            if (transform.position.y <= POSY_BTM)
            {
                moveKind = eMoveKind.MoveU;
                // Passing the current column makes SetPosApp choose a different one.
                SetPosApp(posCountApp);
            }
        }

        // ダメージ発生期間
        if (flagHit)
        {
            flagHit = false;
            scObjShake.DamegeShake(ObjShake.Impacts.high);
            animator.SetTrigger(AnmTrg.DmgTrigger);
            timerWait = TIME_WAIT_DMG;
            Instantiate(seDmg, transform.parent);
            // mode becomes 4 before SetPosApp(9), so that call already spawns the first saw
            // through SetPosSaw.
            mode++;
            GetComponent<ObjHitStop>().SetHitStop(0.15f);

            // 湧き位置
            SetPosApp(9);
            moveKind = eMoveKind.MoveU;
        }
    }

    // 敵のAIワーク04
    void WorkEnmAI04()
    {
        // 移動処理
        float move;
        if (moveKind == eMoveKind.MoveU)
        {
            move = Time.deltaTime * COEF_MOVE03;
            transform.position = new Vector3(transform.position.x, transform.position.y + move, transform.position.z);

            // From mode 4, the rise stops at -0.5 instead of 0.
            if (transform.position.y >= POSY_TOP_AFT3)
                moveKind = eMoveKind.MoveD;
        }
        else if (moveKind == eMoveKind.MoveD)
        {
            move = Time.deltaTime * (COEF_MOVE03 * 2);
            transform.position = new Vector3(transform.position.x, transform.position.y - move, transform.position.z);

            if (transform.position.y <= POSY_BTM)
            {
                moveKind = eMoveKind.MoveU;
                SetPosApp(posCountApp);
            }
        }

        // ダメージ発生期間
        if (flagHit)
        {
            flagHit = false;
            scObjShake.DamegeShake(ObjShake.Impacts.high);
            animator.SetTrigger(AnmTrg.DmgTrigger);
            timerWait = TIME_WAIT_DMG;
            Instantiate(seDmg, transform.parent);
            // The increment to 5 precedes SetPosApp(9), so the saws spawned here already follow
            // the mode-5 pattern.
            mode++;
            GetComponent<ObjHitStop>().SetHitStop(0.15f);

            // めっと
            myGoMet     = Instantiate(goMet, transform);
            // The met returns for the final mode, again as a child placed on the boss.
            myGoMet.transform.position= new Vector3(transform.position.x, transform.position.y, transform.position.z);

            // 湧き位置
            SetPosApp(9);
            moveKind = eMoveKind.MoveU;
        }
    }

    // 敵のAIワーク05(Final)
    void WorkEnmAI05()
    {
        // 移動処理
        float move;
        if (moveKind == eMoveKind.MoveU)
        {
            move = Time.deltaTime * COEF_MOVE03;
            transform.position = new Vector3(transform.position.x, transform.position.y + move, transform.position.z);

            if (transform.position.y >= POSY_TOP_AFT3)
                moveKind = eMoveKind.MoveD;
        }
        else if (moveKind == eMoveKind.MoveD)
        {
            move = Time.deltaTime * (COEF_MOVE03 * 2);
            transform.position = new Vector3(transform.position.x, transform.position.y - move, transform.position.z);

            if (transform.position.y <= POSY_BTM)
            {
                moveKind = eMoveKind.MoveU;
                SetPosApp(posCountApp);
            }
        }

        // 撃破
        if (flagHit)
        {
            // The fifth handled hit defeats the boss; unlike earlier hits, it starts no wait or
            // shake.
            flagHit = false;

            GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().StartBGMNormal(GameInfo.SNum.Stage3);

            DestroyImmediate(goCarMD1); // 車MD削除
            DestroyImmediate(goCarMD2);
            DestroyImmediate(goCarMD3);

            DestroyImmediate(myStep1PL);        // 遊撃機削除
            DestroyImmediate(myStep1SP);

            // The defeat effect is placed at the boss's last position before the boss removes
            // itself.
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
            DestroyImmediate(this.gameObject);  // 削除
        }
    }

    // 当たり判定
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == NameTag.Efc)
        {
            ObjEfc objEfc   = other.gameObject.GetComponent<ObjEfc>();
            if(objEfc != null)
            {
                // Only the AtkP, AtkP_penet and Danger effect kinds count as hits.
                if(objEfc.GetKind() == ObjEfc.eKind.AtkP || objEfc.GetKind() == ObjEfc.eKind.AtkP_penet || objEfc.GetKind() == ObjEfc.eKind.Danger)
                {
                    // Hits during timerWait still play the hit sound and a mid shake, but they do
                    // not advance the mode.
                    if (timerWait <= 0)
                        flagHit = true;
                    objEfc.SetHitSE(this.transform.parent);
                    scObjShake.DamegeShake(ObjShake.Impacts.mid);
                }

                // One-shot effects are destroyed on contact whatever their kind.
                if(objEfc.FlagOneShot)
                {
                    Destroy(other.gameObject);
                }
            }
        }
    }

    // 配置位置セット
    public void SetPosApp(int befPos)
    {
        int pos     = 0;
        // Without a previous column, any of the four columns may be chosen.
        if(befPos == 9)             // プレイヤー攻撃前
        {
            pos     = Random.Range(0, 4);
        }
        else                        // プレイヤー攻撃後
        {
            // A roll of 0..2 that equals the previous column becomes 3, so the boss never repeats
            // its column; with a previous column of 1, rolls 0, 1 and 2 give 0, 3 and 2, each with
            // chance 1/3.
            pos     = Random.Range(0, 3);
            if(befPos != 3)
            {
                if (pos == befPos)
                    pos = 3;
            }
        }

        // The boss jumps to the floor of the chosen column, and the choice is remembered for the
        // next cycle and for the saws.
        transform.position  = new Vector3(LIST_POSX_APP[pos], POSY_BTM, transform.position.z);
        posCountApp         = pos;
        // From mode 4, every new column brings saws.
        if (mode >= 4)
        {
            SetPosSaw();
        }
    }

    // 丸ノコの配置位置調整
    public void SetPosSaw()
    {
        // Mode 4 spawns one saw, in a column picked by the same substitution rule, so it never
        // shares the boss's column.
        if(mode == 4)
        {
            // 出す位置を選ぶ(湧き位置と重なる時は3番目)
            int pos       = Random.Range(0, 3);
            if (posCountApp != 3)
            {
                if (pos == posCountApp)
                    pos = 3;
            }

            // 丸ノコを出す
            GameObject goObj = Instantiate(goSaw, transform.parent);
            goObj.transform.position = new Vector3(LIST_POSX_APP[pos], POSY_BTM, goObj.transform.position.z);

            // A saw in column 0 gets half speed and the two-argument Init; saws elsewhere get full
            // speed and the -0.5 ceiling.
            if (pos == 0)
            {
               goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04 * 0.5f);
            }
            else
                goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04, POSY_TOP_AFT3);
        }
        else
        {
            // 0番目
            if (posCountApp != 0)
            {
                // Column 0 gets a saw with chance 2/3 (rolls 0 and 1 of 0..2).
                int RandZeroObj = Random.Range(0, 3);
                if(RandZeroObj <= 1)
                {
                    GameObject goObj = Instantiate(goSaw, transform.parent);
                    goObj.transform.position = new Vector3(LIST_POSX_APP[0], POSY_BTM, goObj.transform.position.z);
                    goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04 * 0.5f);
                }
            }

            // 1番目
            if (posCountApp != 1)
            {
                // Columns 1 to 3 each get a saw unless the boss is there, so mode 5 spawns two or
                // three saws per cycle.
                GameObject goObj    = Instantiate(goSaw, transform.parent);
                goObj.transform.position = new Vector3(LIST_POSX_APP[1], POSY_BTM, goObj.transform.position.z);
                goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04, POSY_TOP_AFT3);
            }

            // 2番目
            if (posCountApp != 2)
            {
                GameObject goObj    = Instantiate(goSaw, transform.parent);
                goObj.transform.position = new Vector3(LIST_POSX_APP[2], POSY_BTM, goObj.transform.position.z);
                goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04, POSY_TOP_AFT3);
            }

            // 3番目
            if (posCountApp != 3)
            {
                GameObject goObj    = Instantiate(goSaw, transform.parent);
                goObj.transform.position = new Vector3(LIST_POSX_APP[3], POSY_BTM, goObj.transform.position.z);
                goObj.GetComponent<rtgSawCtrl>().Init(this.gameObject, COEF_MOVE04, POSY_TOP_AFT3);
            }
        }
    }
}
