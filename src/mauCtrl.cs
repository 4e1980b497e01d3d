/*
 * Runs a boss that makes an entrance, patrols sideways, dives at the player and, once beaten,
 * leaves a Sheep that GameProc takes as the goal. Update picks the behaviour from mode, which
 * counts damaging hits: 0 is the entrance, 1 a plain patrol, 2 and 3 a patrol that turns into a
 * downward attack when the player is found, and 4 or more the defeat. OnTriggerEnter2D sets
 * flagDmg and a 0.25 s timerAction. The active AI method then raises mode when that timer runs out
 * and teleports to the next listPosMode point. timerAction is the one countdown shared by every
 * phase.
 */
using System.Collections.Generic;
using UnityEngine;

public class mauCtrl : MonoBehaviour {

    // 定数
    // 移動
    private static readonly float COEF_MOVE = 1f;
    /// <summary>
    /// Patrol speed used by WoakMove2 for mode 3, so the last phase moves 25% faster than
    /// COEF_MOVE.
    /// </summary>
    private static readonly float COEF_MOVE_LAST = 1.25f;
    /// <summary>
    /// Vertical speed of both the dive in atkC and the climb back in atkE; over TIME_DO_ATK the
    /// dive covers about 2 × 0.8 = 1.6 units.
    /// </summary>
    private static readonly float COEF_MOVE_ATK = 2f;
    // 動作範囲
    private static readonly float POS_MOVEMAX = 4.5f;

    /// <summary>
    /// Seconds spent in atkB after the wind-up animation is triggered, before the dive starts.
    /// </summary>
    private static readonly float TIME_ANM_ATK_A = 0.817f;
    /// <summary>
    /// Seconds spent in atkD after the second attack animation is triggered, before the climb back
    /// begins.
    /// </summary>
    private static readonly float TIME_ANM_ATK_C = 0.217f;
    /// <summary>
    /// Dive length, 24/30 = 0.8 s, which is also how long AtkEfc stays visible.
    /// </summary>
    private static readonly float TIME_DO_ATK = 24f / 30f;
    // 攻撃後の待機
    private static readonly float TIME_WAIT_AFTATK = 1.5f;
    // 移動目標座標
    private static readonly List<Vector2> listPosMode = new List<Vector2>() {
        Vector2.zero, // 暫定
        new Vector2(7.3f, -2f),
        new Vector2(-4.5f, 0f),
        new Vector2(4f, 2f)
    };

    /// <summary>
    /// Prefabs spawned under the parent: seHitJump for a hit that does no damage, seDmg01 for a
    /// damaging one, Sheep as the goal after defeat, and goEfcDnf as the burst at hits, teleports
    /// and defeat.
    /// </summary>
    public GameObject seHitJump;
    public GameObject seDmg01;
    public GameObject AtkEfc;
    public GameObject Sheep;
    public GameObject goEfcDnf;
    public GameObject piMau;
    private ObjShake scObjShake; // 追加
    private ObjPLSeek myObjPLSeek; // 追加

    private Animator animator; // 追加
    /// <summary>
    /// moveL and moveR patrol, atkA to atkE are the attack steps handled by WoakAtk, and wait
    /// pauses until timerAction runs out.
    /// </summary>
    private eAction nowAction;
    /// <summary>
    /// Starts at 0 and is raised once per damaging hit, so the third hit (in mode 3) reaches the
    /// defeat branch.
    /// </summary>
    private int mode; // 出現回数
    /// <summary>
    /// Shared countdown in seconds for the entrance, the post-hit delay, each attack step and the
    /// post-attack pause; while it is positive CheckAtk cannot start an attack.
    /// </summary>
    private float timerAction; // 追加
    /// <summary>
    /// Keeps the entrance camera shake to a single call.
    /// </summary>
    private bool flagPiShake; // 追加
    /// <summary>
    /// While set, the AI methods do nothing but wait for timerAction to reach 0 and then advance
    /// mode.
    /// </summary>
    private bool flagDmg; // 追加
    private enum eAction {
        moveL,
        moveR,
        atkA,
        atkB,
        atkC,
        atkD,
        atkE,
        wait
    }

    // Use this for initialization
    void Start () {
        scObjShake = Camera.main.GetComponent<ObjShake>();
        animator = GetComponent<Animator>();
        myObjPLSeek = GetComponent<ObjPLSeek>();
        // 初期位置
        transform.position = new Vector3(listPosMode[1].x, listPosMode[1].y, transform.position.z);
        AtkEfc.SetActive(false);
        Instantiate(piMau, transform.parent);
        // Entrance timing: the shake fires at 0.2 s left, about 1.2 s in, and mode 1 starts at 1.4
        // s.
        timerAction = 1.4f;
    }

    // Update is called once per frame
    void Update () {
        if (GameInfo.State == GameInfo.States.Game) {
            if (mode == 0) { // 登場、弾
                WorkEnmAI00();
            } else if (mode == 1) { // 移動攻撃
                WorkEnmAI01();
            } else if (mode == 2 || mode == 3) { // 突撃攻撃
                WorkEnmAI02();
            } else { // 討伐
                // Reached on the frame after the mode 3 hit delay ends; the Sheep spawns where the
                // boss stood and is set as the goal before this object is destroyed.
                GameProc scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
                scGameProc.StartBGMNormal(GameInfo.SNum.Stage1);

                GameObject goSheep = Instantiate(Sheep, transform.parent);
                goSheep.transform.position = transform.position;
                scGameProc.SetGoGoal(goSheep);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                DestroyImmediate(gameObject);
            }
        }
        // 待機
        if (timerAction > 0) {
            // This sits outside the Game state check, so the countdown keeps running in other
            // states; it stops at the first value at or below 0 and is not clamped.
            timerAction -= Time.deltaTime;
        }
    }

    // 登場
    private void WorkEnmAI00() {
        if (timerAction <= 0) {
            mode++;
            nowAction = eAction.moveL;
        } else if (!flagPiShake && timerAction <= 0.2f) {
            flagPiShake = true;
            scObjShake.DamegeShake(ObjShake.Impacts.high);
        }
    }

    // 移動攻撃
    private void WorkEnmAI01() {
        if (flagDmg) { // 被弾
            if (timerAction <= 0) {
                mode++;
                // Mode 1 always advances to 2 here, so the boss reappears at listPosMode[2],
                // (-4.5, 0).
                transform.position = new Vector3(listPosMode[mode].x, listPosMode[mode].y, transform.position.z);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                flagDmg = false;
            }
        } else { // 移動攻撃
            // Patrol bounds are x from 0 to 5.0; the start at x = 7.3 lies past the right bound,
            // so the boss first walks left into range.
            if (transform.position.x > POS_MOVEMAX + 0.5f) {
                nowAction = eAction.moveL;
            } else if (transform.position.x < 0) {
                nowAction = eAction.moveR;
            }

            // 移動
            float vecX = Time.deltaTime * COEF_MOVE;
            if (nowAction == eAction.moveL) {
                vecX = -vecX;
            }
            transform.position = new Vector3(transform.position.x + vecX, transform.position.y, transform.position.z);
        }
    }

    // 突撃攻撃
    private void WorkEnmAI02() {
        if (flagDmg) { // 被弾
            if (timerAction <= 0) {
                mode++;
                // In mode 3 the increment gives 4, so no teleport is made and flagDmg stays set;
                // the next Update takes the defeat branch and does not call this method.
                if (mode <= 3) {
                    transform.position = new Vector3(listPosMode[mode].x, listPosMode[mode].y, transform.position.z);
                    Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                    flagDmg = false;
                }
            }
        } else { // 突撃攻撃
            // A started attack runs to its end in WoakAtk; movement and CheckAtk are skipped until
            // nowAction becomes wait.
            if (CheckAtkNow()) { // 攻撃中
                WoakAtk();
            } else {
                if (nowAction == eAction.moveL || nowAction == eAction.moveR) { // 移動
                    if (mode == 2) {
                        WoakMove1();
                    } else {
                        WoakMove2();
                    }
                } else { // 移動先の決定→再移動
                    // After the post-attack pause, turn toward the player's current x; CheckAtk
                    // below can still replace this with an attack in the same frame.
                    if (timerAction <= 0) {
                        if (myObjPLSeek.GetPLPos().x > transform.position.x) {
                            nowAction = eAction.moveR;
                        } else {
                            nowAction = eAction.moveL;
                        }
                    }
                }
                // Runs after the move, so an attack starts as soon as timerAction is 0 and the
                // player is found; the new atkA step is handled on the next frame.
                CheckAtk();
            }
        }
    }

    private void WoakMove1() {
        // Mode 2 bounds are uneven, x from -5.5 to 2.5.
        if (transform.position.x > 2.5f) {
            nowAction = eAction.moveL;
        } else if (transform.position.x < -(POS_MOVEMAX + 1f)) {
            nowAction = eAction.moveR;
        }

        // 移動
        float vecX = Time.deltaTime * COEF_MOVE;
        if (nowAction == eAction.moveL) {
            vecX = -vecX;
        }
        transform.position = new Vector3(transform.position.x + vecX, transform.position.y, transform.position.z);
    }

    private void WoakMove2() {
        // Mode 3 bounds are even, x from -4.5 to 4.5.
        if (transform.position.x > POS_MOVEMAX) {
            nowAction = eAction.moveL;
        } else if (transform.position.x < -POS_MOVEMAX) {
            nowAction = eAction.moveR;
        }

        // 移動
        float vecX;
        if (mode == 3) {
            vecX = Time.deltaTime * COEF_MOVE_LAST;
        } else {
            vecX = Time.deltaTime * COEF_MOVE;
        }
        if (nowAction == eAction.moveL) {
            vecX = -vecX;
        }
        transform.position = new Vector3(transform.position.x + vecX, transform.position.y, transform.position.z);
    }

    /// <summary>
    /// 攻撃動作のトリガー発動と乱発
    /// </summary>
    private void WoakAtk() {
        // Steps run atkA → atkB → atkC → atkD → atkE → wait, and each change after the first waits
        // for timerAction to run out.
        if (nowAction == eAction.atkA) { // 攻撃準備
            animator.SetInteger(AnmTrg.AtkInt, 0);
            animator.SetTrigger(AnmTrg.AtkTrigger);
            timerAction = TIME_ANM_ATK_A;
            nowAction = eAction.atkB;
        } else if (nowAction == eAction.atkB) { // 敵側の溜め
            if (timerAction <= 0) {
                timerAction = TIME_DO_ATK;
                nowAction = eAction.atkC;
                // Returning here leaves the descent to start on the next frame.
                AtkEfc.SetActive(true);
                return;
            }
        } else if (nowAction == eAction.atkC) { // 敵側の溜めの連打
            float vecY = Time.deltaTime * -COEF_MOVE_ATK;
            transform.position = new Vector3(transform.position.x, transform.position.y + vecY, transform.position.z);
            if (timerAction <= 0) {
                animator.SetInteger(AnmTrg.AtkInt, 1);
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAction = TIME_ANM_ATK_C;
                nowAction = eAction.atkD;
                AtkEfc.SetActive(false);
            }
        } else if (nowAction == eAction.atkD) { // 攻撃動作終わり
            if (timerAction <= 0) {
                nowAction = eAction.atkE;
            }
        } else {
            // Climb at COEF_MOVE_ATK until back at the rest height of the current mode's point,
            // for example y = 0 in mode 2 after a 1.6-unit dive, about 0.8 s.
            if (transform.position.y < listPosMode[mode].y) {
                float vecY = Time.deltaTime * COEF_MOVE_ATK;
                transform.position = new Vector3(transform.position.x, transform.position.y + vecY, transform.position.z);
                return;
            }
            // 誤差切り
            transform.position = new Vector3(transform.position.x, listPosMode[mode].y, transform.position.z);
            // The y snap above removes the overshoot from the last climb step; the 1.5 s pause
            // then holds off both CheckAtk and the turn toward the player in WorkEnmAI02.
            timerAction = TIME_WAIT_AFTATK;
            nowAction = eAction.wait;
        }
    }

    // アニメ見ながら調整
    private bool CheckAtk() {
        bool ret = false;
        if (timerAction <= 0 && myObjPLSeek.CheckPlayerFind(new Vector2(0.1f, 2.3f))) {
            nowAction = eAction.atkA;
            ret = true;
        }
        return ret;
    }

    private bool CheckAtkNow() {
        bool ret = false;
        // True for every attack step, so movement is blocked and hits do no damage for the whole
        // attack.
        if (nowAction == eAction.atkA || nowAction == eAction.atkB || nowAction == eAction.atkC ||
            nowAction == eAction.atkD || nowAction == eAction.atkE) {
            ret = true;
        }
        return ret;
    }

    // 当たり判定
    private void OnTriggerEnter2D(Collider2D other) {
        bool flag = false; // 処理の有無
        // プレイヤー側
        if (other.tag == NameTag.hitJump) {
            // A hitJump contact always counts as a hit; the other object's HitJumpProc, if it has
            // one, is told through SetEnmJump.
            flag = true;
            HitJumpProc scHitJump = other.gameObject.GetComponent<HitJumpProc>();
            if (scHitJump != null) {
                scHitJump.SetEnmJump();
            }
        // プレイヤー攻撃
        } else if (other.tag == NameTag.Efc) {
            ObjEfc eflPl = other.gameObject.GetComponent<ObjEfc>();
            if (eflPl != null) {
                if (eflPl.Kind == ObjEfc.eKind.AtkP || eflPl.Kind == ObjEfc.eKind.AtkP_penet) {
                    if(eflPl.Power > 0) {
                        flag = true;
                    }
                }
            }
        }

        if (flag) {
            // During the entrance or any attack step, a hit only plays the seHitJump sound and
            // changes nothing else.
            if (CheckAtkNow() || mode == 0) {
                Instantiate(seHitJump, transform.parent);
            } else {
                Instantiate(seDmg01, transform.parent);
                animator.SetTrigger(AnmTrg.DmgTrigger);
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                GetComponent<ObjHitStop>().SetHitStop(0.15f);
                // Another hit within this 0.25 s restarts the delay but still raises mode only
                // once, because the AI reads flagDmg and does not count hits.
                timerAction = 0.25f;
                flagDmg = true;
            }
        }
    }
}
