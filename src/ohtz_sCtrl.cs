/*
 * Drives an enemy that walks along X, wraps from edge to edge, and shoots once its vision object
 * reports the player or Ayu. In each Game-state frame, CheckPL reads both sightings from
 * ObjChkColl and swaps the yellow and red vision visuals. WoakAIMove then advances the nowMove
 * state machine and, unless escaping, diverts into an attack. An attack is AtkPre, which fires a
 * rising pre-effect after 0.55 s, followed by AtkAft. Update separately counts timerSetEfc down to
 * drop the falling attack effect at the X captured earlier. After AtkAft, the state saved in
 * oldMove resumes.
 */
using UnityEngine;

public class ohtz_sCtrl : MonoBehaviour
{
    //定数
    readonly static float TIME_ANM_ATK = 0.95f;         // 攻撃アニメの時間(Speed1の場合の1週の秒数)
    readonly static float TIME_SET_EFC_PRE = 0.55f;     // 予備エフェクト生成の時間(Speed1の場合の1週の秒数)
    readonly static float TIME_ATK_AFT = 2f;            // 攻撃後何秒の間は攻撃しないか
    readonly static float TIME_SET_EFC = 2.05f;         // 攻撃エフェクト生成の時間(Speed1の場合の1週の秒数)
    readonly static float SPEED_PRE = 9f;               // 予備エフェクトの速度
    readonly static float SPEED_EFC = -2f;              // 攻撃エフェクトの速度

    /// <summary>
    /// At 1.5 units per second, a full walk from -10.5 to 10.5 (21 units) takes 14 s, followed by a
    /// 2 s wait before the position wraps to the opposite edge.
    /// </summary>
    readonly static float PIC_PER_SEC = 1.5f;           // 1秒間に進むピクセル数
    readonly static float TIME_WAIT_RESET = 2f;         // 歩行位置がリセットされるまで待つ時間
    readonly static float POS_X_RESET = 10.5f;          // 歩行位置Xがリセットされる時の値

    // 移動状態
    public enum eMove { None, RunR, RunL, WaitReset, AtkPre, AtkAft };
    public GameObject goVisObj;
    public GameObject goVisY, goVisR;   // 視界の黄色、赤
    public GameObject efcEye;           // 目のエフェクト
    public GameObject efcPre;           // エフェクトの予備
    public GameObject efcAtk;           // エフェクトの攻撃

    /*キャッシュ*/
    private Transform   tfPL;           // プレイヤーの場所キャッシュ
    private ObjData     objData;        // 「ObjData」のキャッシュ
    private ObjChkColl  objChkColl;     // 「ObjChkColl」のキャッシュ
    private Animator    animator;       // Animatorのキャッシュ
    private Animator    animatorEye;    // 目のエフェクトのAnimatorキャッシュ

    /*フラグ*/
    private eMove   nowMove, oldMove;       // 現在の移動状態、攻撃前の移動状態
    private bool    flagLookPL;             // プレイヤーが視界にいる
    private bool    flagLookAyu;            // アユミが視界にいる
    /// <summary>
    /// Latched when an attack starts, as a copy of flagLookAyu, so Ayu is chosen over the player
    /// when both are in view.
    /// </summary>
    private bool    flagAtkAyu;             // 攻撃対象がアユミの時はtrue
    private bool    flagEsc;                // 逃げるフラグ

    /*数値*/
    private float   rangeXGoVis;            // 視界オブジェと自分のオブジェとのXレンジ
    private float   timerReset;             // 待機時間(終わるとリセット要求)
    private float   timerAtkPre;            // 攻撃予備の実行時間
    private float   timerAtkAft;            // 攻撃後次に行うまでの時間
    /// <summary>
    /// Counts down in Update regardless of nowMove; the attack effect fires on the frame it crosses
    /// zero, and zero or less means nothing is pending.
    /// </summary>
    private float   timerSetEfc;            // エフェクト生成の時間調整用

    /// <summary>
    /// Target X locked when the pre-effect fires, so the attack effect lands where the target stood
    /// then, not 2.05 s later.
    /// </summary>
    private float   posXSetEfc;              // エフェクトを出すX座標

    void Start()
    {
        // Start needs ObjData, Animator and ObjPLSeek on this object, ObjChkColl on goVisObj and
        // an Animator on efcEye.
        objData     = GetComponent<ObjData>();      
        animator    = GetComponent<Animator>();     
        tfPL        = GetComponent<ObjPLSeek>().GetPlayerTF();  
        animatorEye = efcEye.GetComponent<Animator>();

        objChkColl  = goVisObj.GetComponent<ObjChkColl>();
        float xVis    = goVisObj.transform.position.x;
        float xEnemy    = transform.position.x;
        rangeXGoVis     = xVis - xEnemy;

        if(objData.FlagLeft)
        {
            nowMove = eMove.RunL;
        }
        else
        {
            nowMove = eMove.RunR;
        }
    }

    void Update()
    {
        // Outside the Game state everything stops, including the pending effect timer.
        if(GameInfo.State == GameInfo.States.Game)
        {
            CheckPL();
            WoakAIMove();

            // エフェクト生成
            if(timerSetEfc > 0)
            {
                timerSetEfc -= Time.deltaTime;
                if(timerSetEfc <= 0)
                {
                    ShotEfc();
                }
            }
        }
    }

    // 敵の移動処理
    void WoakAIMove()
    {
        if(nowMove == eMove.RunR)
        {
            float moveRange = PIC_PER_SEC * Time.deltaTime;
            transform.position = new Vector3(transform.position.x + moveRange, transform.position.y, transform.position.z);
            // Crossing +10.5 parks the enemy in WaitReset with a fresh 2 s timer.
            if(transform.position.x >= POS_X_RESET)
            {
                nowMove = eMove.WaitReset;
                timerReset = TIME_WAIT_RESET;
            }
        }
        else if(nowMove == eMove.RunL)
        {
            float moveRange = PIC_PER_SEC * Time.deltaTime;
            transform.position = new Vector3(transform.position.x - moveRange, transform.position.y, transform.position.z);
            if(transform.position.x <= -POS_X_RESET)
            {
                nowMove = eMove.WaitReset;
                timerReset = TIME_WAIT_RESET;
            }
        }
        else if(nowMove == eMove.WaitReset)
        {
            // Once escaping, the enemy is removed at an edge instead of wrapping.
            if(flagEsc)
            {
                DestroyImmediate(this.gameObject);
            }

            timerReset -= Time.deltaTime;
            if(timerReset <= 0)
            {
                // A left-facing walker restarts from the right edge and a right-facing one from
                // the left, so it re-enters from behind its facing.
                if(objData.FlagLeft)
                {
                    transform.position = new Vector3(POS_X_RESET, transform.position.y, transform.position.z);
                    nowMove = eMove.RunL;
                }
                else
                {
                    transform.position = new Vector3(-POS_X_RESET, transform.position.y, transform.position.z);
                    nowMove = eMove.RunR;
                }
            }
        }
        else if(nowMove == eMove.AtkPre)
        {
            // AtkPre lasts 0.55 s from the AtkTrigger, matching the pre-effect point of the attack
            // animation.
            timerAtkPre -= Time.deltaTime;
            if(timerAtkPre <= 0)
            {
                ShotEfcPre();
                // The main effect falls due 2.05 s after the pre-effect, that is 2.6 s after the
                // attack began.
                timerSetEfc = TIME_SET_EFC;

                // 攻撃タイプでターゲットを決める
                Transform target = tfPL;
                // If Ayu was sighted but GrtAyu returns null, the player transform remains the
                // target.
                if(flagAtkAyu)
                {
                    GameObject goAyu = objChkColl.GrtAyu();
                    if(goAyu != null)
                    {
                        target = goAyu.transform;
                    }
                }

                posXSetEfc      = target.position.x;
                nowMove         = eMove.AtkAft;
                // 0.95 - 0.55 + 2 = 2.4 s of AtkAft; this outlasts the 2.05 s effect timer, so the
                // attack effect has spawned before walking resumes.
                timerAtkAft     = TIME_ANM_ATK - TIME_SET_EFC_PRE + TIME_ATK_AFT;
            }
        }
        else if(nowMove == eMove.AtkAft)
        {
            timerAtkAft -= Time.deltaTime;
            if(timerAtkAft <= 0)
            {
                nowMove = oldMove;
                // The eye effect is told the attack is over; its start trigger comes from CheckPL.
                animatorEye.SetTrigger(AnmTrg.EndTrigger);
            }
        }

        // 攻撃移動処理
        if(!flagEsc && nowMove != eMove.AtkPre && nowMove != eMove.AtkAft)
        {
            // This runs after the state step in the same frame, so a state just restored from
            // AtkAft can re-enter AtkPre at once if a target is still visible.
            if(flagLookPL || flagLookAyu)
            {
                oldMove         = nowMove;
                nowMove         = eMove.AtkPre;
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAtkPre     = TIME_SET_EFC_PRE;

                if(!flagLookAyu)
                {
                    flagAtkAyu = false;
                }
                else
                {
                    flagAtkAyu = true;                   
                }
            }
        }
    }

    // エフェクトの予備発射
    void ShotEfcPre()
    {
        // Spawned under the same parent at the enemy's position and pushed straight up at 9
        // units/s.
        GameObject goObjs   = Instantiate(efcPre, transform.parent);
        goObjs.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        goObjs.GetComponent<Rigidbody2D>().velocity = new Vector2(0, SPEED_PRE);
    }

    // エフェクトの発射
    void ShotEfc()
    {
        // The attack effect keeps the Y it gets from the prefab under the parent, takes the locked
        // X and z 0, and falls at 2 units/s.
        GameObject goObjs   = Instantiate(efcAtk, transform.parent);
        goObjs.transform.position = new Vector3(posXSetEfc, goObjs.transform.position.y, 0);
        goObjs.GetComponent<Rigidbody2D>().velocity = new Vector2(0, SPEED_EFC);
    }

    // 反転処理
    void SetTurn()
    {
        // objData.SetTurn flips FlagLeft first, so the branch reads the new facing; turning left
        // shifts the vision object by -2 × rangeXGoVis, so an offset of +3 becomes -3, and turning
        // right adds it back.
        objData.SetTurn();

        if(objData.FlagLeft)
        {
            goVisObj.transform.position = new Vector3(goVisObj.transform.position.x - (rangeXGoVis * 2), goVisObj.transform.position.y, goVisObj.transform.position.z);
        }
        else
        {
            goVisObj.transform.position = new Vector3(goVisObj.transform.position.x + (rangeXGoVis * 2), goVisObj.transform.position.y, goVisObj.transform.position.z);
        }
    }

    // プレイヤーオブジェクトのチェック
    void CheckPL()
    {
        // The visuals change only on transitions: yellow to red, plus the eye's EvtTrigger, when
        // either target appears while yellow shows; red back to yellow once both are gone.
        flagLookPL  = objChkColl.CheckPL();
        flagLookAyu = objChkColl.CheckAyu();
        if(flagLookPL || flagLookAyu)
        {
            if(goVisY.activeSelf)
            {
                goVisY.SetActive(false);
                goVisR.SetActive(true);
                animatorEye.SetTrigger(AnmTrg.EvtTrigger);
            }
        }
        else
        {
            if(!flagLookPL && !flagLookAyu && goVisR.activeSelf)
            {
                goVisY.SetActive(true);
                goVisR.SetActive(false);
            }
        }
    }

    // 逃げるフラグの設定
    public void SetFlagEsc()
    {
        // The object stops starting attacks at once, but it is removed only on a frame it spends
        // in WaitReset, that is, at an edge.
        flagEsc = true;
    }
}
