/*
 * Moves the object in short bursts through ObjWStdRun: a player entering its trigger starts a one
 * second run away from the player, and from then on one-second move phases and five-second stop
 * phases alternate. runVal carries the direction to WorkStdRun every game frame, with 0 meaning
 * stop.
 */
using UnityEngine;

/*!
 * @brief UFO２制御クラス
 * @brief UFO 2 control class
 */
public class ufo02Ctrl : MonoBehaviour
{
    /*!
     * @brief 走行時の前進力
     * @brief The forward movement during running
     */
    private static readonly float FORCE_RUN = 15.0f;

    /*!
     * @brief 走行速度最高値
     * @brief Maximum running speed
     */
    private static readonly float SPEED_MAX = 1.0f;

    /*! @brief 移動時間 second */
    private static readonly float TIME_MOVE = 1.0f;

    /*! @brief 停止時間 second */
    private static readonly float TIME_RTB = 5.0f;

    /*! @brief ObjWStdRunキャッシュ */
    private ObjWStdRun objWStdRun;

    /*! @brief Animatorキャッシュ */
    private Animator   animator;

    /*! @brief ObjPLSeekキャッシュ */
    private ObjPLSeek  myObjPLSeek;

    /*! @brief 移動時に向かう方向の値 */
    private float runVal;

    /*! @brief 移動時間を計測するタイマー */
    private float timerMove;

    /*! @brief 停止時間を計測するタイマー */
    private float timerRTB;

    /*! @brief 初期位置 */
    private Vector2 posInit;

    /*! @brief 初期化 */
    void Start()
    {
        objWStdRun  = GetComponent<ObjWStdRun>();
        animator    = GetComponent<Animator>();
        myObjPLSeek = GetComponent<ObjPLSeek>();

        objWStdRun.Init(FORCE_RUN, SPEED_MAX);

        posInit = new Vector2(transform.position.x, transform.position.y);
    }

    /*! @brief 通常処理 */
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (0.0f < timerMove)
            {
                timerMove = timerMove - Time.deltaTime;
                if (timerMove <= 0.0f)
                {   // 移動時間終了時は停止にする
                    animator.SetBool(AnmTrg.RunFlag, false);
                    runVal = 0.0f;
                    timerRTB = TIME_RTB;
                }
            }
            else if (0.0f < timerRTB)
            {
                timerRTB = timerRTB - Time.deltaTime;
                if (timerRTB <= 0.0f)
                {
                    // At the end of a stop, the object heads left if past x 5 or over 2 units
                    // right of its start, right if past x -5 or over 2 units left; otherwise
                    // runVal stays 0 and the move phase passes without motion. Example: start x 0,
                    // now x 2.5 gives left.
                    if (5.0f < transform.position.x
                     || posInit.x + 2.0f < transform.position.x)
                        runVal = ObjData.FLAG_LEFT;
                    else if (transform.position.x < -5.0f
                      || transform.position.x < posInit.x - 2.0f)
                        runVal = ObjData.FLAG_RIGHT;
                    timerMove = TIME_MOVE;
                }
            }

            objWStdRun.WorkStdRun(runVal);
        }
    }

    /*!
     * @brief trigger開始時
     * @brief When trigger starts
     */
    private void OnTriggerEnter2D(Collider2D other)
    {
        // A new run begins only outside a move phase; entering during a stop phase cuts that stop
        // short, as the move end restarts the full stop.
        if (0.0f >= timerMove
         && other.tag == NameTag.Player)
        {
            if (myObjPLSeek.GetPLPos().x < transform.position.x)
            {
                runVal = ObjData.FLAG_RIGHT;
                // Beyond the fixed bounds x ±5 the direction is reversed, so the object runs
                // toward the player instead of further past the bound.
                if (5.0f < transform.position.x)
                    runVal = -runVal;
            }
            else
            {
                runVal = ObjData.FLAG_LEFT;
                if (transform.position.x < -5.0f)
                    runVal = -runVal;
            }

            timerMove = TIME_MOVE;
            animator.SetBool(AnmTrg.RunFlag, true);
        }
    }
}
