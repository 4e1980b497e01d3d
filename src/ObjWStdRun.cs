/*
 * This moves a 2D physics object horizontally, and optionally vertically. An owner calls
 * WorkStdRun from its Update after calling one of the Init overloads. Init caches the components
 * and speeds, and enables movement only when a Rigidbody2D and an ObjData exist (plus an Animator
 * for two overloads). Each call adds frame time in CheckCycle, and acceleration or braking force
 * is applied only after a World.TIME_LOW_FPS interval has passed, which keeps the force rate
 * independent of frame rate. Velocity cut-offs, facing and run animation are updated on every
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 標準的な歩行の制御
/// 横スクロールゲーム用
/// 2021/10/18
/// </summary>
public class ObjWStdRun : MonoBehaviour
{
    /// <summary>
    /// true:歩行のアニメーションあり
    /// </summary>
    public bool existAnmRun = false;

    /// <summary>
    /// true:停止時のアニメーションあり
    /// </summary>
    public bool existAnmStp = false;

    /// <summary>
    /// 停止時のアニメーションあり？
    /// </summary>
    public bool ExistAnmStp { get { return existAnmStp; } }

    /// <summary>
    /// 加速力(BoostFPS後)
    /// </summary>
    public float ForceRun 
    {
        get
        {
            // The getter returns the World.GetBoostFPSVal-adjusted force, while the setter stores
            // the raw value in ForceRunEnt.
            return World.GetBoostFPSVal(ForceRunEnt);
        }
        private set
        {
            ForceRunEnt = value;
        }
    }

    /// <summary>
    /// 最大速力
    /// </summary>
    public float SpeedMaxRun { get; private set; }

    /// <summary>
    /// 最大縦速力
    /// </summary>
    public float SpeedMaxRunY { get; private set; }

    /// <summary>
    /// リジッドボディ
    /// </summary>
    private Rigidbody2D rigid2D;

    /// <summary>
    /// 歩行アニメーションコンポーネント
    /// 更新されない可能性すらある
    /// </summary>
    private Animator animator;

    /// <summary>
    /// オブジェクトデータ
    /// </summary>
    private ObjData objData = null;

    /// <summary>
    /// ジャンプ制御スクリプト
    /// 自分にあるとは限らない
    /// </summary>
    private ObjWJmp objWJmp = null;

    /// <summary>
    /// ゲームプロックスクリプトの参照(設定されるとは限らない)
    /// </summary>
    private GameProc scGameProc = null;

    /// <summary>
    /// 加速力(変動しない)
    /// </summary>
    private float ForceRunEnt = 0f;

    /// <summary>
    /// 処理内フラグ
    /// </summary>
    private bool flagInit = false;

    /// <summary>
    /// サービス用初期位置
    /// </summary>
    private Vector2 posInit;

    /// <summary>
    /// 歩行フラグ
    /// </summary>
    private bool flagRun = false;

    /// <summary>
    /// 演算増強フラグ
    /// </summary>
    private bool flagCycle = true;

    /// <summary>
    /// 演算増強用計測時間
    /// </summary>
    private float timerCycle = 0f;

    /// <summary>
    /// 動いている時の最大速力保存用
    /// </summary>
    private float runSpeedOld = 0f;

    #region "初期設定"

    /// <summary>
    /// 初期設定
    /// </summary>
    /// <param name="_forceRun">加速力</param>
    /// <param name="_speedMaxRun">押されている時の最高速度</param>
    public void Init(float _forceRun, float _speedMaxRun)
    {
        // Only this overload looks up the game controller, and only when a stop animation exists.
        // scGameProc is used solely for the stop trigger check in the one-axis path, so the other
        // overloads leave it null and that trigger never fires for them.
        if (existAnmStp)
        {
            scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
        }

        rigid2D = GetComponent<Rigidbody2D>();
        // Unlike the other two overloads, this one enables movement without requiring an Animator.
        animator = GetComponent<Animator>();
        objData = this.GetComponent<ObjData>();
        objWJmp = this.GetComponent<ObjWJmp>();
        posInit = new Vector2(this.transform.position.x, this.transform.position.y);

        //動作速力の設定
        SetRunSpeed(_forceRun, _speedMaxRun);

        //判定
        if ((rigid2D != null) && (objData != null))
        {
            // If the Rigidbody2D or ObjData is missing, flagInit stays false and every WorkStdRun
            // call does nothing.
            flagInit = true;
        }
    }

    /// <summary>
    /// 初期設定
    /// </summary>
    /// <param name="_forceRun">加速力</param>
    /// <param name="_speedMaxRun">押されている時の最高速度</param>
    /// <param name="_animator">アニメーター</param>
    public void Init(float _forceRun, float _speedMaxRun, Animator _animator)
    {
        rigid2D = GetComponent<Rigidbody2D>();
        // The caller supplies the animator, so it can belong to another object.
        animator = _animator;
        objData = this.GetComponent<ObjData>();
        objWJmp = this.GetComponent<ObjWJmp>();
        posInit = new Vector2(this.transform.position.x, this.transform.position.y);

        //動作速力の設定
        SetRunSpeed(_forceRun, _speedMaxRun);

        //判定
        if ((rigid2D != null) && (animator != null) && (objData != null))
        {
            flagInit = true;
        }
    }

    /// <summary>
    /// 初期設定
    /// </summary>
    /// <param name="_forceRun">加速力</param>
    /// <param name="_speedMaxRun">押されている時の最高速度</param>
    /// <param name="_speedMaxRunY">押されている時の最高縦速度</param>
    public void Init(float _forceRun, float _speedMaxRun, float _speedMaxRunY)
    {
        rigid2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        objData = this.GetComponent<ObjData>();
        objWJmp = this.GetComponent<ObjWJmp>();
        posInit = new Vector2(this.transform.position.x, this.transform.position.y);

        //動作速力の設定
        SetRunSpeedXY(_forceRun, _speedMaxRun, _speedMaxRunY);

        //判定
        if ((rigid2D != null) && (animator != null) && (objData != null))
        {
            flagInit = true;
        }
    }

    /// <summary>
    /// 動作速力の再設定
    /// </summary>
    /// <param name="_forceRun">加速力</param>
    /// <param name="_speedMaxRun">押されている時の最高速度</param>
    public void SetRunSpeed(float _forceRun, float _speedMaxRun)
    {
        ForceRun = _forceRun;
        SpeedMaxRun = _speedMaxRun;
    }

    /// <summary>
    /// 動作速力の再設定
    /// </summary>
    /// <param name="_speedMaxRun">押されている時の最高速度</param>
    public void SetRunSpeed(float _speedMaxRun)
    {
        // Only the cap changes and the force is kept. DkECtrl uses this to fix the player's cap at
        // 7.
        SpeedMaxRun = _speedMaxRun;
    }

    /// <summary>
    /// 動作速力の再設定
    /// 縦移動用
    /// </summary>
    /// <param name="_forceRun">加速力</param>
    /// <param name="_speedMaxRun">押されている時の横の最高速度</param>
    /// <param name="_speedMaxRunY">押されている時の縦の最高速度</param>
    public void SetRunSpeedXY(float _forceRun, float _speedMaxRun, float _speedMaxRunY)
    {
        ForceRun = _forceRun;
        SpeedMaxRun = _speedMaxRun;
        SpeedMaxRunY = _speedMaxRunY;
    }

    /// <summary>
    /// 動作速力の再設定
    /// 縦移動用
    /// </summary>
    /// <param name="_speedMaxRun">押されている時の横の最高速度</param>
    /// <param name="_speedMaxRunY">押されている時の縦の最高速度</param>
    public void SetRunSpeedXY(float _speedMaxRun, float _speedMaxRunY)
    {
        // Both caps change and the force is kept.
        SpeedMaxRun = _speedMaxRun;
        SpeedMaxRunY = _speedMaxRunY;
    }

    #endregion
    /// <summary>
    /// 標準的な歩行制御
    /// Update内で呼び出す前提
    /// </summary>
    /// <param name="keyLR">左右キー入力(-1～1)</param>
    public void WorkStdRun(float keyLR)
    {
        // Nothing moves until an Init overload has succeeded.
        if (flagInit)
        {
            //演算増強
            CheckCycle();

            // CheckCycle must run first, because it sets the flagCycle that this call consumes.
            WorkStdRunLocal(keyLR);
        }
    }

    /// <summary>
    /// 標準的な歩行制御
    /// Update内で呼び出す前提
    /// 縦移動有
    /// </summary>
    /// <param name="keyLR">左右キー入力(-1～1)</param>
    /// <param name="keyUD">上下キー入力(-1～1)</param>
    public void WorkStdRun(float keyLR, float keyUD)
    {
        if (flagInit)
        {
            //演算増強
            CheckCycle();

            WorkStdRunLocal(keyLR, keyUD);
        }
    }

    /// <summary>
    /// 標準的な歩行制御
    /// </summary>
    /// <param name="keyLR">左右キー入力(-1～1)</param>
    private void WorkStdRunLocal(float keyLR)
    {
        //現在の速力
        float speed = Mathf.Abs(rigid2D.velocity.x);  //X軸の速度(単位：Unity Unit/ms)

        //左右キーの絶対値型変換
        float spdKeyLR = Mathf.Abs(keyLR);

        //キーが入力方向が0.0-1.0以外
        if (((spdKeyLR != 1f) && (spdKeyLR != 0f)))
        {
            // Partial input such as 0.4 becomes ±1 for direction, while spdKeyLR keeps 0.4 to
            // scale the cap. With SpeedMaxRun 5, the push stops at 5 * 0.4 = 2.
            if(keyLR > 0f)
            {
                keyLR = 1f;
            }
            else
            {
                keyLR = -1f;
            }
        }

        //演算増強チェック(加速力演算)
        if (flagCycle)
        {
            //演算増強用フラグをクリア
            flagCycle = false;

            // With SpeedMaxRun 5 and full input, force is added below 5, nothing happens between 5
            // and 6.25, and braking starts above 6.25. With no input the cap is 0, so any motion
            // takes the braking branch.
            if (speed < (SpeedMaxRun * spdKeyLR))
            {
                rigid2D.AddForce(new Vector2(keyLR * ForceRun, 0f));       //入力方向に力を加える

                speed = Mathf.Abs(rigid2D.velocity.x);
                //移動速度が最大速度を超えた時
                if (speed > (SpeedMaxRun * spdKeyLR))
                {
                    //最大速度に留める
                    speed = SpeedMaxRun * spdKeyLR;
                }
            }
            else if (speed > (SpeedMaxRun * spdKeyLR * 1.25f))
            {
                // The braking force is the current speed passed through World.GetBoostFPSVal, so a
                // larger overshoot brakes harder.
                float forceRun = World.GetBoostFPSVal(speed);
                                
                //プレイヤー移動方向
                int moveDir = 1;

                if (rigid2D.velocity.x < 0)
                {
                    moveDir = -1; //左に移動なら逆方向
                }
                //正常値の1.25倍を超えると 減速
                rigid2D.AddForce(new Vector2(-moveDir * forceRun, 0f));
            }
        }

        //停止コントローラー
        //左右キー入力がない時(移動停止)
        if (keyLR == 1f)
        {
            // Holding right while still moving left zeroes x velocity at once, so turning does not
            // wait for force to reverse the motion. The left case mirrors this.
            if (rigid2D.velocity.x < 0f)
            {
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        else if (keyLR == -1f)
        {
            if (rigid2D.velocity.x > 0f)
            {
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        //自由落下
        else if (objWJmp != null)
        {
            // With no input, x velocity is zeroed at once, except while the control target is FH
            // and the jump component reports airborne; then horizontal momentum is kept.
            if ((GameInfo.ControlTgt != GameInfo.CTgt.FH) || (objWJmp.flagAir == false))
            {
                //ジャンプ中では無く それ以外のコントロールでは X軸の加速力を0。
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        else
        {
            //X軸の加速力を0。
            rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
        }

        //歩行モーション
        if (keyLR != 0f)
        {
            //右に歩く時
            if (keyLR == 1f)
            {
                //再度左を向かない様に歩いていない場合のみ
                if (((objData.FlagLR == ObjData.FLAG_RIGHT) && (flagRun == false)) || (objData.FlagLR == ObjData.FLAG_LEFT))
                {
                    // This is reached on a turn from left, or on a start while facing right and
                    // not running. So facing and the run flag are set once per run start, not on
                    // every frame.
                    flagRun = true;     //歩行中フラグを立てる
                    objData.SetFlagLeft(false);  //右向きの設定
                    if (existAnmRun)
                    {
                        animator.SetBool(AnmTrg.RunFlag, true);
                    }
                }
            }
            //左に歩く時
            else
            {
                //再度右を向かない様に歩いていない場合のみ
                if (((objData.FlagLR == ObjData.FLAG_LEFT) && (flagRun == false)) || (objData.FlagLR == ObjData.FLAG_RIGHT))
                {
                    // This mirrors the right-hand case: a turn from right, or a start while facing
                    // left and not running.
                    flagRun = true;     //歩行中フラグを立てる
                    objData.SetFlagLeft(true);  //左向きの設定
                    if (existAnmRun)
                    {
                        animator.SetBool(AnmTrg.RunFlag, true);
                    }
                }
            }

            //歩いているので最大速度を記録
            runSpeedOld = GetRunSpeed();
        }
        else
        {
            //歩行中フラグを落とす
            if (flagRun)
            {
                // On release the run flag and animation turn off.
                flagRun = false;

                if (animator != null)
                {
                    animator.SetBool(AnmTrg.RunFlag, false);

                    if (existAnmStp)
                    {
                        if (scGameProc != null)
                        {
                            if (Option.Character == Option.eTroubleshooter.kyoha)
                            {
                                //EnemyBGMを演奏していると
                                if (scGameProc.CheckBGMBoss())
                                {
                                    //ジャンプ中ではない時に
                                    if (objWJmp != null && (objWJmp.flagAir == false))
                                    {
                                        // Random.Range(0, 10) returns 0 to 9, so values below 3
                                        // give the stop trigger a 3-in-10 chance. That needs the
                                        // first Init, a stop animation, the kyoha character, boss
                                        // music and a grounded state.
                                        if(UnityEngine.Random.Range(0, 10) < 3)
                                        {
                                            animator.SetTrigger(AnmTrg.StpTrigger);
                                        }
                                    }
                                }
                            }         
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 標準的な歩行制御
    /// </summary>
    /// <param name="keyLR">左右キー入力(-1～1)</param>
    /// <param name="keyUD">上下キー入力(-1～1)</param>
    private void WorkStdRunLocal(float keyLR, float keyUD)
    {
        //x軸の動作
        //現在の速力
        float speedX = Mathf.Abs(rigid2D.velocity.x);  //横の速度(単位：Unity Unit/ms)

        //y軸の動作
        //現在の速力
        float speedY = Mathf.Abs(rigid2D.velocity.y);  //縦の速度(単位：Unity Unit/ms)

        //力
        float addVecX = 0f;
        // In this path the x and y forces are summed and applied once, in a single AddForce.
        float addVecY = 0f;

        //演算増強チェック(加速力演算)
        if (flagCycle)
        {
            //演算増強チェック
            flagCycle = false;
            
            //横の加速力
            if (speedX < SpeedMaxRun)
            {
                // keyLR is not snapped here and the cap is not scaled by input, so 0.5 input gives
                // half force up to the full SpeedMaxRun.
                addVecX = keyLR * ForceRun;       //横向きに力を加える

                //最大速度に達していないかチェック
                speedX = Mathf.Abs(rigid2D.velocity.x);
                //移動速度が最大速度を超えた時
                if (speedX > SpeedMaxRun)
                {
                    //最大速度に留める
                    speedX = SpeedMaxRun;
                }
            }
            //最大速度を1.25倍超えると減速する・・・
            else if (speedX > (SpeedMaxRun * 1.25f))
            {
                //プレイヤー移動方向
                int moveDir = 1;

                if (rigid2D.velocity.x < 0)
                {
                    moveDir = -1; //左に移動なら逆方向
                }

                //倍数補正内容
                float forceRun = World.GetBoostFPSVal(speedX);

                //正常値の1.25倍を超えると 減速
                addVecX = -moveDir * forceRun;
            }

            //縦の加速力
            if (speedY < SpeedMaxRunY)
            {
                // Vertical movement uses the same ForceRun, capped by SpeedMaxRunY, with braking
                // above 1.25 times that cap.
                addVecY = keyUD * ForceRun;       //縦向きに力を加える

                //最大速度に達していないかチェック
                speedY = Mathf.Abs(rigid2D.velocity.y);
                //移動速度が最大速度を超えた時
                if (speedY > SpeedMaxRunY)
                {
                    //最大速度に留める
                    speedY = SpeedMaxRunY;
                }
            }
            //最大速度を1.25倍超えると減速する・・・
            else if ((speedY > (SpeedMaxRunY * 1.25f)))
            {
                //プレイヤー移動方向
                int moveDir = 1;

                if (rigid2D.velocity.y < 0)
                {
                    moveDir = -1; //下に移動なら逆方向
                }

                //倍数補正内容
                float forceRun = World.GetBoostFPSVal(speedY);

                //正常値の1.25倍を超えると 減速
                addVecY = -moveDir * forceRun;
            }

            //力を加える
            rigid2D.AddForce(new Vector2(addVecX, addVecY));
        }

        //停止コントローラー
        //左右ストップ
        if (keyLR == 1f)
        {
            if (rigid2D.velocity.x < 0)
            {
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        else if (keyLR == -1f)
        {
            if (rigid2D.velocity.x > 0)
            {
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        //自由落下
        else if (objWJmp != null)
        {
            if ((GameInfo.ControlTgt != GameInfo.CTgt.FH) || (objWJmp.flagAir == false))
            {
                //ジャンプ中では無く それ以外のコントロールでは X軸の加速力を0。
                rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
            }
        }
        else
        {
            //X軸の加速力を0。
            rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
        }

        //縦移動停止処理
        if (keyUD == 1f)
        {
            if (rigid2D.velocity.y < 0)
            {
                rigid2D.velocity = new Vector2(rigid2D.velocity.x, 0f);
            }
        }
        else if (keyUD == -1f)
        {
            if (rigid2D.velocity.y > 0)
            {
                rigid2D.velocity = new Vector2(rigid2D.velocity.x, 0f);
            }
        }
        else
        {
            // With no vertical input, y velocity is zeroed on every call, so vertical motion stops
            // as soon as the key is released.
            rigid2D.velocity = new Vector2(rigid2D.velocity.x, 0f);
        }

        //横方向を見る 無入力でも 上下キー押下で 右か左を見る。
        float lr = keyLR;
        if ((keyLR == 0f) && (keyUD != 0f))
        {
            // With only vertical input, lr takes the current facing from ObjData, so the object
            // still goes through the running branch in that direction.
            lr = objData.FlagLR;        //向いている方向
        }

        //歩行モーション
        if (lr != 0f)
        {
            //右に歩く時
            if (lr == 1f)
            {
                //再度左を向かない様に歩いていない場合のみ
                if (((objData.FlagLR == ObjData.FLAG_RIGHT) && (flagRun == false)) || (objData.FlagLR == ObjData.FLAG_LEFT))
                {
                    flagRun = true;     //歩行中フラグを立てる
                    objData.SetFlagLeft(false);  //右向きの設定
                    if (existAnmRun)
                    {
                        animator.SetBool(AnmTrg.RunFlag, true);
                    }
                }
            }
            //左に歩く時
            else
            {
                //再度右を向かない様に歩いていない場合のみ
                if (((objData.FlagLR == ObjData.FLAG_LEFT) && (flagRun == false)) || (objData.FlagLR == ObjData.FLAG_RIGHT))
                {
                    flagRun = true;     //歩行中フラグを立てる
                    objData.SetFlagLeft(true);  //左向きの設定
                    if (existAnmRun)
                    {
                        animator.SetBool(AnmTrg.RunFlag, true);
                    }
                }
            }
        }
        else
        {
            //歩行中フラグを落とす
            if (flagRun)
            {
                flagRun = false;

                if (animator != null)
                {
                    animator.SetBool(AnmTrg.RunFlag, false);

                    if (existAnmStp)
                    {
                        // speedX is read at the start of the call, and may be clamped to
                        // SpeedMaxRun. The stop trigger needs more than half the cap, so with a
                        // cap of 6 the speed must exceed 3.
                        if (speedX > (SpeedMaxRun * 0.5f))
                        {
                            animator.SetTrigger(AnmTrg.StpTrigger);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 歩行停止 死亡時に呼ぶとか
    /// </summary>
    public void SetRunOff()
    {
        if (flagRun)
        {
            // Because this runs only while running, later calls have no further effect.
            flagRun = false;
            if (existAnmRun)
            {
                animator.SetBool(AnmTrg.RunFlag, false);
            }
        }
    }

    /// <summary>
    /// 走行速度の取得
    /// </summary>
    /// <returns>走行速度</returns>
    public float GetRunSpeed()
    {
        // This is an absolute value, so direction is lost. WorkStdRunLocal stores it in
        // runSpeedOld while input is held.
        return Mathf.Abs(rigid2D.velocity.x);  //X軸の速度(単位：Unity Unit/ms)
    }

    /// <summary>
    /// 演算増強用サイクル
    /// 処理時間をためて フレーム数に合わせて 基礎演算を行う
    /// </summary>
    private void CheckCycle()
    {
        timerCycle += Time.deltaTime;
        // Suppose the interval were 1/30 s and frames took 1/60 s: flagCycle would then be set on
        // every second call.
        if(timerCycle >= World.TIME_LOW_FPS)
        {
            // Subtracting the interval instead of resetting to zero keeps the leftover time, so
            // the average rate holds. At most one cycle is flagged per call, and any extra elapsed
            // time carries over.
            timerCycle -= World.TIME_LOW_FPS;
            // WorkStdRunLocal clears this flag when it uses it, so force is applied once per
            // interval.
            flagCycle = true;
        }
    }
}
