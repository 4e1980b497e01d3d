/*
 * Runs a ground enemy that, when the player is within a fixed range, may hop at them in an arc
 * carrying an attack effect. BaseEnemy supplies hp, states, animator, objData and seObjPLSeek.
 * While Normal, WorkEnmAI polls on short timerWait delays; while Attck, it hands every frame to
 * WorkAtk. WorkAtk steps through None, Set and Jump, and WorkJmpLocal, reading HitJumpProc,
 * reports the landing that ends the attack.
 */
using UnityEngine;

public class okmCtrl : BaseEnemy
{
    enum eStatesAtk
    {
        None = 0,
        Set,
        Jump
    }

    static readonly float HP_MAX = 30;  // 体力(MAX)
    /// <summary>
    /// Launch velocity; WorkAtk mirrors X by facing, giving (±3, 6).
    /// </summary>
    static readonly Vector2 V2_JMP_FRC = new Vector2(3f, 6f);    // 攻撃用ジャンプ力
    static readonly Vector2 DIST_ATK = new Vector2(2.9f, 1.5f);     // 攻撃する範囲
    static readonly Vector2 OFFSET_EFC_ATK = new Vector2(0.04f, -0.38f);    // 攻撃エフェクトのオフセット表示位置

    public GameObject efcOkmAtk;        // 攻撃エフェクト
    public GameObject goHitJumpEnm;
    public GameObject goSdw;    // 影オブジェクト

    private HitJumpProc hitJumpProc;
    private Rigidbody2D r2d;
    private eStatesAtk statesAtk;   // 攻撃内の状態
    /// <summary>
    /// timerWait counts down in Update and gates new decisions; timerAtk counts up inside an attack
    /// and drives its 0.5 s wind-up and 10 s cap.
    /// </summary>
    private float timerWait, timerAtk;  // 行動間の待機時間, 攻撃内時間

    private GameObject goEfc;   // エフェクトのオブジェクト

    /// <summary>
    /// Set when the ground contact is lost during a jump and cleared on landing; WorkJmpLocal
    /// reports a landing only after this was set.
    /// </summary>
    public bool flagAir { get; private set; }   // 空中のフラグ

    void Start()
    {
        Init(HP_MAX);

        hitJumpProc = goHitJumpEnm.GetComponent<HitJumpProc>();
        r2d         = GetComponent<Rigidbody2D>();

        hitJumpProc.Init(this.gameObject, 4f);
    }

    void Update()
    {
        if(GameInfo.State == GameInfo.States.Game)
        {
            WorkEnmAI();

            // Checked after the AI step, so a frame that brings hp to zero still runs one AI step
            // first.
            if(hp <= 0)
            {
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                DestroyImmediate(this.gameObject);
            }

            if(timerWait > 0)
                timerWait -= Time.deltaTime;
        }
    }

    // プレイヤーが攻撃範囲内かチェック
    bool CheckAtk()
    {
        return seObjPLSeek.CheckPlayerFind(DIST_ATK);
    }

    // 敵のAIワーク
    void WorkEnmAI()
    {
        if(states == eStates.Normal)
        {
            if(timerWait <= 0)
            {
                if(CheckAtk())
                {
                    // Random.Range(0, 100) yields 0..99, so rolls of 31..99 start an attack, 69
                    // chances in 100; other rolls retry after 0.5 s, and an out-of-range player is
                    // rechecked after 0.1 s.
                    int randAtkFlg = Random.Range(0, 100);
                    if(randAtkFlg > 30)
                    {
                        states      = eStates.Attck;
                        statesAtk   = eStatesAtk.None;

                        // 攻撃するなら反転をチェック
                        SetAtkDirec();

                        // Calling WorkAtk here runs the None step, which starts the animation, in
                        // the same frame as the decision.
                        WorkAtk();
                    }
                    else
                        timerWait   = 0.5f;
                }
                else
                    timerWait   = 0.1f;
            }
        }
        else if(states == eStates.Attck)
        {
            WorkAtk();
        }
    }

    // 攻撃を開始する前に向きをチェック
    void SetAtkDirec()
    {
        bool flagPlLeft     = seObjPLSeek.CheckPLLeft();
        float posX          = transform.position.x;

        // Turning toward a left-side player is allowed only while x is at least -4, and toward a
        // right-side player only while x is at most 4; at x = -5 facing right, it keeps facing
        // right even if the player is to its left.
        if(flagPlLeft && objData.FlagLR == ObjData.FLAG_RIGHT && posX >= -4)
        {
            objData.SetTurn();
        }
        else if(!flagPlLeft && objData.FlagLR == ObjData.FLAG_LEFT && posX <= 4)
        {
            objData.SetTurn();
        }
    }

    // 攻撃内の動作
    void WorkAtk()
    {
        // On entry, timerAtk is reset and the wind-up animation (AtkInt 0) starts.
        if(statesAtk == eStatesAtk.None)    // 状態がNoneのときは(溜め開始)と見なす
        {
            timerAtk    = 0f;
            animator.SetInteger(AnmTrg.AtkInt, 0);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            statesAtk   = eStatesAtk.Set;
        }
        else if(statesAtk == eStatesAtk.Set && timerAtk >= 0.5f)
        {
            // Reached once timerAtk reaches 0.5 s of wind-up; the jump animation (AtkInt 1)
            // starts.
            animator.SetInteger(AnmTrg.AtkInt, 1);
            animator.SetTrigger(AnmTrg.AtkTrigger);

            // エフェクトと放物線
            float lrf   = objData.FlagLR == ObjData.FLAG_LEFT? -1f : 1f;    // 左右値
            float posX  = OFFSET_EFC_ATK.x * lrf;
            // Parented to the enemy so the effect travels with the jump until it is destroyed on
            // landing.
            goEfc   = Instantiate(efcOkmAtk, this.transform);
            goEfc.transform.position = new Vector3(transform.position.x + posX, transform.position.y + OFFSET_EFC_ATK.y, transform.position.z);

            // 放物線
            r2d.velocity = new Vector2(V2_JMP_FRC.x * lrf, V2_JMP_FRC.y);
            statesAtk   = eStatesAtk.Jump;
        }
        else if(statesAtk == eStatesAtk.Jump)
        {
            bool flagLanding    = WorkJmpLocal();
                                
            // The 10 s cap ends the attack even if no landing is ever reported.
            if(flagLanding || timerAtk >= 10f)
            {
                animator.SetInteger(AnmTrg.AtkInt, 2);
                animator.SetTrigger(AnmTrg.AtkTrigger);

                DestroyImmediate(goEfc);

                states      = eStates.Normal;
                // After landing, a 3 s pause passes before the range is checked again.
                timerWait   = 3f;
            }
        }

        // Added after the state step, so the first call sets 0 and then adds one frame's
        // deltaTime.
        timerAtk    += Time.deltaTime;
    }

    // ジャンプ中の着地チェック(着地した時はtrue)
    bool WorkJmpLocal()
    {
        bool flagReturn = false;

        // A landing counts only when contact returns after flagAir was set and HitJumpProc reports
        // a fall hit, so the first frames of a jump, still on the ground, return false.
        if(hitJumpProc.flagOnStep)
        {
            if(flagAir && hitJumpProc.flagHitFall)  // 空中から着地した場合
            {
                flagAir = false;
                flagReturn = true;
                goSdw.SetActive(true);
            }
        }
        else
        {
            if(!flagAir)                            // 空中に出た場合
            {
                flagAir = true;
                goSdw.SetActive(false);
            }
        }

        return flagReturn;
    }
}
