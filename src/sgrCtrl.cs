/*
 * Runs a boss enemy as a per-frame state machine, acting only while GameInfo.State is Game. Player
 * hits push it toward positive x, and crossing POSX_END1 and then POSX_END2 moves it from phase 1
 * to phase 2 to phase 3. Each phase picks an attack, and WorkAtks steps that attack through atkCnt
 * stages paced by the single shared timerWait countdown. OnTriggerEnter2D only sets flags. The
 * next Update applies knockback from those flags or, for the rim tag, spawns the goal, switches
 * the BGM and destroys the boss.
 */
using UnityEngine;

public class sgrCtrl : MonoBehaviour
{
    //共通SE
    //バトン砲攻撃SE
    public GameObject seGB;
    //パチンコ攻撃SE
    public GameObject seCP;
    //被ダメージSE
    public GameObject seHit;
    /// <summary>
    /// Prefab spawned under the same parent at POS_GOAL when the boss is defeated, then handed to
    /// GameProc.SetGoGoal.
    /// </summary>
    public GameObject goal09a;

    private ObjShake scObjShake;
    private ObjPLSeek scObjPLSeek;
    private Animator animator;
    private Rigidbody2D r2d;
    /// <summary>
    /// Threshold on GetPLDist(true).x, shared by CheckNear (animator near flag) and the near band
    /// of the phase 2 and phase 3 attack tables.
    /// </summary>
    private static readonly float POSX_NEAR = 1.8f;
    /// <summary>
    /// Boss x position at or beyond which phase 1 ends and the stone-then-jump sequence starts
    /// phase 2.
    /// </summary>
    private static readonly float POSX_END1 = 2.51f;
    /// <summary>
    /// Boss x position at or beyond which phase 2 ends and phase 3 begins the same way.
    /// </summary>
    private static readonly float POSX_END2 = 4.0f;
    private static readonly Vector2 POS_GOAL = new Vector2(-5.0f, -0.17f);
    private eMoveKind kind;
    private enum eMoveKind
    {
        Init,
        Mode1st,
        Mode2nd,
        Mode3rd,
    }
    private static readonly float VAL_MASS_MOVE = 1.5f;         //移動時のobj重さ
    private static readonly float VAL_MASS_STOP = 5.0f;         //攻撃時のobj重さ
    /// <summary>
    /// Launch velocity of the jump attack, toward negative x. In phase 3 it is scaled by 1.2 to
    /// (-12, 0.9).
    /// </summary>
    private static readonly Vector2 VER_JUMP = new Vector2(-10.0f,0.75f);
    /// <summary>
    /// Knockback velocity set on a player hit. It is applied only while the boss's x speed is below
    /// 2.5, so repeated hits do not push past that speed.
    /// </summary>
    private static readonly Vector2 VER_HIT_PLATK = new Vector2(2.5f, 0.0f);

    private eAtkKind atkKind;
    private enum eAtkKind
    {
        None,
        Jump,
        GB,           //giantバトン
        Kopen,        //8パチ
        Batu,         //石ころ
    }
    public GameObject efcB_bg;      //特大バトン
    public GameObject efcKopen;     //特殊パチンコのコ
    public GameObject efcBatu;      //石ころ
    public GameObject pictSgrBatu;      //石ころ予告
    public GameObject pictSgrBatu2;     //石ころ予告
    /// <summary>
    /// Stage counter inside the current attack. 0 is each attack's setup stage, and every new
    /// attack choice resets it to 0.
    /// </summary>
    private int atkCnt;
    /// <summary>
    /// One countdown serves both the attack stages and the cooldown between attacks. Its start
    /// value of 0.5 is the idle time before the first jump.
    /// </summary>
    private float timerWait = TIME_WAIT_INIT;
    private static readonly float TIME_WAIT_INIT = 0.5f;
    /// <summary>
    /// Set on each phase change so the stone attack that opens the new phase chains straight into a
    /// jump instead of a cooldown.
    /// </summary>
    private bool flagJumpAtk;
    /// <summary>
    /// Set by OnTriggerEnter2D and cleared by the next Update.
    /// </summary>
    private bool flagHitPLAtk;
    /// <summary>
    /// Set by the rim trigger; the next Update then runs the defeat sequence.
    /// </summary>
    private bool flagDest;
    void Start()
    {
        scObjShake = Camera.main.GetComponent<ObjShake>();
        scObjPLSeek = GetComponent<ObjPLSeek>();
        animator = GetComponent<Animator>();
        r2d = this.GetComponent<Rigidbody2D>();
        // Negates the x scale so the sprite faces the other way from how it was placed.
        this.transform.localScale = new Vector3(
            -(this.transform.localScale.x),
            this.transform.localScale.y,
            this.transform.localScale.x
        );
    }
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // The timer is decremented before the AI runs, so a stage sees it at or below 0 in the
            // frame it runs out. It may end slightly negative, and that is harmless.
            if (timerWait > 0)
            {
                timerWait -= Time.deltaTime;
            }
            // The goal is spawned under this object's parent before DestroyImmediate, and return
            // keeps the AI from running on the destroyed object.
            if (flagDest)
            {
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                GameProc gameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
                gameProc.StartBGMNormal(GameInfo.SNum.Stage7);
                GameObject goGoal = Object.Instantiate(goal09a, this.transform.parent);
                goGoal.transform.position = POS_GOAL;
                gameProc.SetGoGoal(goGoal);
                Object.DestroyImmediate(this.gameObject);
                return;
            }

            if (CheckNear())
            {
                // The near flag is written only when its value changes.
                if (!animator.GetBool(AnmTrg.NearFlag))
                {
                    animator.SetBool(AnmTrg.NearFlag, true);
                }
            }
            else
            {
                if (animator.GetBool(AnmTrg.NearFlag))
                {
                    animator.SetBool(AnmTrg.NearFlag, false);
                }
            }

            //プレーヤー攻撃判定
            if (flagHitPLAtk)
            {
                // The flag is cleared even when an attack is running, so a hit that lands
                // mid-attack is dropped, not queued.
                flagHitPLAtk = false;
                if (atkKind == eAtkKind.None)
                {
                    // Example: while moving at x speed 0.5, a hit sets velocity to (2.5, 0) and
                    // plays the SE. While already at 2.5 or more, nothing happens.
                    if (r2d.velocity.x < VER_HIT_PLATK.x)
                    {

                        r2d.velocity = VER_HIT_PLATK;
                        //被ダメージSE
                        Instantiate(seHit, this.transform.parent);
                    }
                }
            }
            if (kind == eMoveKind.Init)
            {
                WorkEnmAI0();
            }
            else if (kind == eMoveKind.Mode1st)
            {
                WorkEnmAI1();
            }
            else if (kind == eMoveKind.Mode2nd)
            {
                WorkEnmAI2();
            }
            else if (kind == eMoveKind.Mode3rd)
            {
                WorkEnmAI3();
            }
        }
    }
    /// <summary>
    /// After the initial 0.5 s wait, this selects the jump and enters phase 1. The jump's setup
    /// stage runs in the following frame through WorkEnmAI1.
    /// </summary>
    private void WorkEnmAI0()
    {
        if (timerWait <= 0)
        {
            atkKind = eAtkKind.Jump;
            kind = eMoveKind.Mode1st;
        }
    }
    private void WorkEnmAI1()
    {
        // This check runs before the attack step, so crossing the line overrides any attack in
        // progress by resetting atkKind and atkCnt to the stone attack.
        if (this.transform.position.x >= POSX_END1)
        {
            atkKind = eAtkKind.Batu;
            atkCnt = 0;
            flagJumpAtk = true; 
            kind = eMoveKind.Mode2nd;
        }
        else
        {
            if (atkKind == eAtkKind.None)
            {
                // In phase 1 the only attack chosen after a cooldown is the baton volley.
                if (timerWait <= 0)
                {
                    atkKind = eAtkKind.GB;
                    atkCnt = 0;
                }
            }
        }
        // A newly chosen attack runs its setup stage in this same frame.
        if (atkKind != eAtkKind.None)
        {
            WorkAtks();
        }
    }
    private void WorkEnmAI2()
    {
        if (this.transform.position.x >= POSX_END2)
        {
            atkKind = eAtkKind.Batu;
            atkCnt = 0;
            flagJumpAtk = true;
            kind = eMoveKind.Mode3rd;
        }
        else
        {
            if (atkKind == eAtkKind.None)
            {
                if (timerWait <= 0)
                {
                    // Chances: within POSX_NEAR, 30% stones and 70% batons. Up to 4.5, 10% stones.
                    // Beyond that, batons only. Example: ran 25 with dist.x 1.0 gives stones; with
                    // dist.x 3.0 it gives batons.
                    int ran = Random.Range(0, 100);
                    Vector2 dist = scObjPLSeek.GetPLDist(true);
                    if (dist.x <= POSX_NEAR)
                    {
                        if (ran < 30)
                        {
                            atkKind = eAtkKind.Batu;
                        }
                        else
                        {
                            atkKind = eAtkKind.GB;
                        }
                    }
                    else if (dist.x <= 4.5f)
                    {
                        if (ran < 10)
                        {
                            atkKind = eAtkKind.Batu;
                        }
                        else
                        {
                            atkKind = eAtkKind.GB;
                        }
                    }
                    else
                    {
                        atkKind = eAtkKind.GB;
                    }
                    atkCnt = 0;
                }
            }
        }
        if (atkKind != eAtkKind.None)
        {
            WorkAtks();
        }
    }
    /// <summary>
    /// Phase 3 has no exit check and lasts until the rim trigger sets flagDest. Jump attacks appear
    /// here only through the chain after a stone attack.
    /// </summary>
    private void WorkEnmAI3()
    {
        if (atkKind == eAtkKind.None)
        {
            if (timerWait <= 0)
            {
                // Chances: within POSX_NEAR, 30% stones, 30% Kopen and 40% batons. Up to 4.5, 20%
                // stones, 10% Kopen and 70% batons. Beyond that, 20% Kopen and 80% batons.
                int ran = Random.Range(0, 100);
                Vector2 dist = scObjPLSeek.GetPLDist(true);
                if (dist.x <= POSX_NEAR)
                {
                    if (ran < 30)
                    {
                        atkKind = eAtkKind.Batu;
                    }
                    else if (ran < 60)
                    {
                        atkKind = eAtkKind.Kopen;
                    }
                    else
                    {
                        atkKind = eAtkKind.GB;
                    }
                }
                else if (dist.x <= 4.5f)
                {
                    if (ran < 20)
                    {
                        atkKind = eAtkKind.Batu;
                    }
                    else if (ran < 30)
                    {
                        atkKind = eAtkKind.Kopen;
                    }
                    else
                    {
                        atkKind = eAtkKind.GB;
                    }
                }
                else
                {
                    if (ran < 20)
                    {
                        atkKind = eAtkKind.Kopen;
                    }
                    else
                    {
                        atkKind = eAtkKind.GB;
                    }
                }
                atkCnt = 0;
            }
        }
        if (atkKind != eAtkKind.None)
        {
            WorkAtks();
        }
    }
    /// <summary>
    /// Routes to the routine for the current attack. Each routine advances atkCnt itself and sets
    /// atkKind back to None when it finishes.
    /// </summary>
    private void WorkAtks()
    {
        if (atkKind == eAtkKind.Jump)
        {
            AtkJump();
        }
        else if (atkKind == eAtkKind.Batu)
        {
            AtkBatu();
        }
        else if (atkKind == eAtkKind.GB)
        {
            AtkGB();
        }
        else if (atkKind == eAtkKind.Kopen)
        {
            AtkKopen();
        }
    }
    /// <summary>
    /// Three stages: wind-up with heavy mass for 1 s, launch with a camera shake, then 0.5 s later
    /// back to light mass with a 4 s cooldown.
    /// </summary>
    private void AtkJump()
    {
        if (atkCnt == 0)
        {
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, 3);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            timerWait = 1.0f;
            r2d.mass = VAL_MASS_STOP;
        }
        else if (atkCnt == 1)
        {
            if (timerWait <= 0)
            {
                atkCnt = 2;
                animator.SetTrigger(AnmTrg.EndTrigger);
                //踏み台前以外
                if (kind == eMoveKind.Mode3rd)
                {
                    // In phase 3 the launch velocity becomes (-12, 0.9).
                    r2d.velocity = VER_JUMP * 1.2f;
                }
                else
                {
                    r2d.velocity = VER_JUMP;
                }
                timerWait = 0.5f;
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
            }
        }
        else if (atkCnt == 2)
        {
            if (timerWait <= 0)
            {
                atkKind = eAtkKind.None;
                r2d.mass = VAL_MASS_MOVE;
                timerWait = 4.0f;
            }
        }
    }
    /// <summary>
    /// Setup stops the boss, shows a warning marker at its position, and waits 3 s (3.5 s in phase
    /// 3). Stones then rise from below every 0.1 s until atkCnt passes 30.
    /// </summary>
    private void AtkBatu()
    {
        if (atkCnt == 0)
        {
            //接地してないとこしか攻撃してこないから　自由落下で進んでしまうので調整
            r2d.velocity = Vector2.zero;
            atkCnt = 1;
            animator.SetInteger(AnmTrg.AtkInt, 1);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            if (kind == eMoveKind.Mode3rd)
            {
                GameObject goBatu = Object.Instantiate(pictSgrBatu2, this.transform.parent);
                goBatu.transform.position = this.transform.position;
                timerWait = 3.5f;
            }
            else
            {
                GameObject goBatu = Object.Instantiate(pictSgrBatu, this.transform.parent);
                goBatu.transform.position = this.transform.position;
                timerWait = 3.0f;
            }
            r2d.mass = VAL_MASS_STOP;
        }
        else if(atkCnt >= 1 && atkCnt <= 30)
        {
            if (timerWait <= 0)
            {
                float ran;
                if (kind == eMoveKind.Mode3rd)
                {
                    ran = Random.Range(-2.5f, 2.5f);
                }
                else
                {
                    ran = Random.Range(-1.5f, 1.5f);
                    if (atkCnt == 20)
                    {
                        atkCnt = 30;
                    }
                }
                // Each stone starts at the fixed height -4.2, offset randomly in x around the
                // boss, and is sent upward at speed 8.
                GameObject goBatu = Object.Instantiate(efcBatu, this.transform.parent);
                goBatu.transform.position = new Vector3(
                    this.transform.position.x + ran,
                    -4.2f,
                    this.transform.position.z
                );
                goBatu.GetComponent<Rigidbody2D>().velocity = new Vector2(0,8.0f);
                atkCnt += 1;
                timerWait = 0.1f;
            }
        }
        else
        {
            // This runs in the frame after atkCnt reaches 31, without waiting on the 0.1 s timer.
            atkKind = eAtkKind.None;
            animator.SetTrigger(AnmTrg.EndTrigger);
            r2d.mass = VAL_MASS_MOVE;
            // After a phase change the jump follows at once. Otherwise a 3 s cooldown precedes the
            // next choice.
            if (flagJumpAtk)
            {
                flagJumpAtk = false;
                atkKind = eAtkKind.Jump;
                atkCnt = 0;
            }
            else
            {
                timerWait = 3.0f;
            }
        }
    }
    /// <summary>
    /// Setup plays the baton SE and waits 0.8 s. One volley is then thrown from 1.8 above the boss
    /// (three batons, six in phase 3), and after 1 s the cooldown starts.
    /// </summary>
    private void AtkGB()
    {
        if (atkCnt == 0)
        {
            animator.SetInteger(AnmTrg.AtkInt, 2);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            //前の動作で硬直してるから下にめり込み消失を防ぐ
            Instantiate(seGB, this.transform.parent);
            timerWait = 0.8f;
            r2d.mass = VAL_MASS_STOP;
            atkCnt = 1;
        }
        else if (atkCnt == 1)
        {
            if (timerWait <= 0)
            {
                // One offset is shared by every baton in the volley, so the whole spread shifts
                // together by up to 0.2 in x.
                float ran = Random.Range(-0.2f,0.2f);
                GameObject goB = Object.Instantiate(efcB_bg, this.transform.parent);
                goB.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                goB.GetComponent<Rigidbody2D>().velocity = new Vector2(-3.4f + ran, 2.8f);

                GameObject goB2 = Object.Instantiate(efcB_bg, this.transform.parent);
                goB2.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                goB2.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.2f + ran, 2.4f); // 飛距離,　高さ

                GameObject goB3 = Object.Instantiate(efcB_bg, this.transform.parent);
                goB3.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                goB3.GetComponent<Rigidbody2D>().velocity = new Vector2(-1.0f + ran, 2.0f);   // 飛距離,　高さ              
                // In phase 3, three more batons are thrown with slightly stronger leftward speed
                // (by 0.2) at the same heights.
                if (kind == eMoveKind.Mode3rd)
                {
                    GameObject goB4 = Object.Instantiate(efcB_bg, this.transform.parent);
                    goB4.transform.position = new Vector3(
                        this.transform.position.x,
                        this.transform.position.y + 1.8f
                    );
                    goB4.GetComponent<Rigidbody2D>().velocity = new Vector2(-3.6f + ran, 2.8f);

                    GameObject goB5 = Object.Instantiate(efcB_bg, this.transform.parent);
                    goB5.transform.position = new Vector3(
                        this.transform.position.x,
                        this.transform.position.y + 1.8f
                    );
                    goB5.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.4f + ran, 2.4f); // 飛距離,　高さ

                    GameObject goB6 = Object.Instantiate(efcB_bg, this.transform.parent);
                    goB6.transform.position = new Vector3(
                        this.transform.position.x,
                        this.transform.position.y + 1.8f
                    );
                    goB6.GetComponent<Rigidbody2D>().velocity = new Vector2(-1.2f + ran, 2.0f);   // 飛距離,　高さ                  

                }
                timerWait = 1.0f;
                atkCnt = 2;
            }
        }
        else if (atkCnt == 2)
        {
            if (timerWait <= 0)
            {
                atkKind = eAtkKind.None;
                animator.SetTrigger(AnmTrg.EndTrigger);
                r2d.mass = VAL_MASS_MOVE;
                // The cooldown is 3.2 s in phase 1 and 3.5 s in the later phases.
                if (kind == eMoveKind.Mode1st)
                {
                    timerWait = 3.2f;
                }
                else
                {
                    timerWait = 3.5f;
                }
            }
        }
    }
    /// <summary>
    /// Reuses the baton animation (AtkInt 2). After 0.5 s it fires three single shots 1.1 s apart,
    /// each farther and higher than the last, then after 1.1 s ends with a 3.5 s cooldown.
    /// </summary>
    private void AtkKopen()
    {
        if (atkCnt == 0)
        {
            animator.SetInteger(AnmTrg.AtkInt, 2);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            //前の動作で硬直してるから下にめり込み消失を防ぐ
            timerWait = 0.5f;
            r2d.mass = VAL_MASS_STOP;
            atkCnt = 1;
        }
        else if (atkCnt == 1)
        {
            if (timerWait <= 0)
            {
                GameObject goK = Object.Instantiate(efcKopen, this.transform.parent);
                goK.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                // First shot (-0.8, 2.4); the later ones use (-1.65, 2.7) and (-2.5, 3.0).
                goK.GetComponent<Rigidbody2D>().velocity = new Vector2(-0.8f, 2.4f);
                Instantiate(seCP, this.transform.parent);

                timerWait = 1.1f;
                atkCnt = 2;
            }
        }
        else if (atkCnt == 2)
        {
            if (timerWait <= 0)
            {
                GameObject goK = Object.Instantiate(efcKopen, this.transform.parent);
                goK.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                goK.GetComponent<Rigidbody2D>().velocity = new Vector2(-1.65f, 2.7f);// 飛距離,　高さ
                Instantiate(seCP, this.transform.parent);
                timerWait = 1.1f;
                atkCnt = 3;
            }
        }
        else if (atkCnt == 3)
        {
            if (timerWait <= 0)
            {
                GameObject goK = Object.Instantiate(efcKopen, this.transform.parent);
                goK.transform.position = new Vector3(
                    this.transform.position.x,
                    this.transform.position.y + 1.8f
                );
                goK.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.5f, 3.0f);// 飛距離,　高さ
                Instantiate(seCP, this.transform.parent);

                timerWait = 1.1f;
                atkCnt = 4;
            }
        }
        else if (atkCnt == 4)
        {
            if (timerWait <= 0)
            {
                atkKind = eAtkKind.None;
                animator.SetTrigger(AnmTrg.EndTrigger);
                r2d.mass = VAL_MASS_MOVE;
                timerWait = 3.5f;
            }
        }
    }
    /// <summary>
    /// True when GetPLDist(true).x is at most POSX_NEAR (1.8).
    /// </summary>
    private bool CheckNear()
    {
        bool ret = false;
        Vector2 dist = scObjPLSeek.GetPLDist(true);
        if (dist.x <= POSX_NEAR)
        {
            ret = true;
        }
        return ret;
    }
    /// <summary>
    /// Only sets flags here. Update acts on them in the next frame while GameInfo.State is Game.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == NameTag.rim)
        {
            flagDest = true;
        }
        else if (other.gameObject.tag == NameTag.PLEX)
        {
            // A PLEX-tagged object counts as a hit only when it has ngamCtrl, and that object is
            // destroyed on contact.
            if (other.gameObject.GetComponent<ngamCtrl>() != null)
            {
                flagHitPLAtk = true;
                Destroy(other.gameObject);
            }
        }
        else if (other.gameObject.tag == NameTag.Efc)
        {
            ObjEfc objEfc = other.gameObject.GetComponent<ObjEfc>();
            if (objEfc != null)
            {
                // Only the effect names "rBox" and "efcMtr" count as player hits; any other ObjEfc
                // is ignored.
                string sName = objEfc.GetName();
                if (sName == "rBox")
                {
                    flagHitPLAtk = true;
                }
                else if (sName == "efcMtr")
                {
                    flagHitPLAtk = true;
                }
            }
        }
    }
}
