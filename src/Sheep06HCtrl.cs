/*
 * Drives a character that plays with its own ball: Start spawns the ball one unit to its left and
 * sets up ObjWStdRun movement, Update either holds still facing the player with a speech text
 * while HitPLCtrl reports the player inside, or runs WorkAI to chase the ball, and the trigger
 * handler kicks the ball when reached. A shared timerWait pauses all Update logic briefly after a
 * kick.
 */
using UnityEngine;

/*!
 * @brief ひつじ６。横
 * @brief 羊６。よこ
 */
public class Sheep06HCtrl : MonoBehaviour
{
    /*!
     * @brief 走行時の前進力
     * @brief 走行時の前進力
     */
    private static readonly float FORCE_RUN = 25.0f;

    /*!
     * @brief 走行速度最高値
     * @brief 走行速度最高値
     */
    private static readonly float SPEED_MAX = 2.5f;

    /*!
     * @brief ボールを蹴った時の間隔
     * @brief Interval of ball kick
     */
    private static readonly float TIME_AFTKICK = 0.5f;

    /*!
     * @brief プレイヤーが近いかどうかを判定するプレイヤー座標
     * @brief Player coordinates to determine if the player is near
     */
    private static readonly Vector2 POS_NEAR_PL = new Vector2(2.6f, 1.5f);

    /*!
     * @brief ボールに走る基準
     * @brief Criteria for running in a ball
     */
    private static readonly float RANGE_FAR_BALL = 4.0f;

    public GameObject goBall;
    public GameObject goObjHitPL;
    public GameObject goS6Txt;

    /*! @brief ボールのキャッシュ */
    private GameObject myBall;

    /*! @brief rigidbody 2Dキャッシュ */
    private Rigidbody2D rb2Ball;

    private ballS06HCtrl      scBall;
    private HitPLCtrl         scObjHitPL;
    private S6TxtCtrl         scS6TxtCtrl;

    /*! @brief ObjDataキャッシュ */
    private ObjData      objData;

    /*! @brief Animatorのキャッシュ */
    private Animator     animator;

    /*! @brief スクリプト化したステートマシンのキャッシュ */
    private ObjWStdRun   objWStdRun;

    private ObjPLSeek    objPLSeek;

    /*! @brief 近いフラグ */
    private bool flagSetApr;

    /*! @brief ボールのY初期値 */
    private float PosYBallInit;

    private float timerWait;

    private bool flagGoBallOld;

    private void Start()
    {
        objData       = GetComponent<ObjData>();
        objWStdRun    = GetComponent<ObjWStdRun>();
        objPLSeek     = GetComponent<ObjPLSeek>();

        animator = GetComponent<Animator>();

        // The ball's starting Y is stored so WorkAI only runs while the ball is below that height
        // plus one unit, not during a high bounce.
        myBall      = Instantiate(goBall, transform.parent);
        myBall.transform.position = new Vector3(transform.position.x - 1.0f, transform.position.y, transform.position.z);
        rb2Ball = myBall.GetComponent<Rigidbody2D>();
        scBall = myBall.GetComponent<ballS06HCtrl>();
        scObjHitPL = goObjHitPL.GetComponent<HitPLCtrl>();
        scS6TxtCtrl = goS6Txt.GetComponent<S6TxtCtrl>();
        PosYBallInit = myBall.transform.position.y;

        objWStdRun.Init(FORCE_RUN, SPEED_MAX);
    }

    private void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // While the post-kick wait runs, everything below is skipped, including the
            // near-player check, so the character stays stopped.
            if (0.0f < timerWait)
            {
                timerWait = timerWait - Time.deltaTime;
                return;
            }

            if (scObjHitPL.flagInPL)
            {   // プレイヤーが近い時は静止して待機
                // flagSetApr limits the stop, animator flag and text to the frame the player
                // arrives, and the reset below to the frame the player leaves.
                if (false == flagSetApr)
                {
                    flagSetApr = true;
                    objWStdRun.WorkStdRun(0.0f);
                    animator.SetBool(AnmTrg.NearFlag, true);
                    scS6TxtCtrl.SetTxt(S6TxtCtrl.eTxt.meow, 0.0f);
                }
            }
            else
            {   // プレイヤーが近くない時は、ボールを探し蹴飛ばす
                if (flagSetApr)
                {
                    flagSetApr = false;
                    animator.SetBool(AnmTrg.NearFlag, false);
                    scS6TxtCtrl.SetTxt(S6TxtCtrl.eTxt.none, 0.0f);
                }

                if (myBall.transform.position.y < (PosYBallInit + 1.0f))
                    WorkAI();
            }

            if (flagSetApr)
            {   // プレイヤーが近い時
                objPLSeek.OrientedPlayer();
            }
        }
    }

    /// <summary>
    /// Measures the ball's horizontal distance and side, compares them with the player's distance
    /// and side from ObjPLSeek, and passes the chosen direction, or 0 to stop, to WorkStdRun.
    /// </summary>
    private void WorkAI()
    {
        float distBall = 0.0f;
        bool flagBallLeft = true;
        if (myBall.transform.position.x > transform.position.x)
        {
            distBall     = myBall.transform.position.x - transform.position.x;
            flagBallLeft = false;
        }
        else
            distBall     = transform.position.x - myBall.transform.position.x;  
        distBall = Mathf.Abs(distBall);

        bool flagPLLeft = objPLSeek.CheckPLLeft();

        bool flagNearPL    = false;
        Vector2 DistPL     = objPLSeek.GetPLDist();
        bool flagPLBallNear = false;
        // The player counts as near only when both GetPLDist components are below (2.6, 1.5); the
        // ball is then nearer when its distance is below the player's X distance.
        if (DistPL.y < POS_NEAR_PL.y
         && DistPL.x < POS_NEAR_PL.x)
        {
            flagNearPL = true;
            if (distBall < DistPL.x)
                flagPLBallNear = true;
        }

        bool flagSameRL = false;
        if (flagBallLeft == flagPLLeft)
            flagSameRL = true;

        float setFlagLR = 0.0f;
        bool flagGoBall = false;
        // Player near: chase if ball and player are on opposite sides, or on the same side with
        // the ball nearer. Player far: chase if sides differ or the ball is over 4 units away.
        // Example: player far, both left, ball 3 away gives no chase.
        if (false != flagNearPL)
        {
            if (false != flagSameRL)
            {
                if (false != flagPLBallNear)
                    flagGoBall = true;
            }
            else
                flagGoBall = true;
        }
        else if (false == flagSameRL)
            flagGoBall = true;
        else if (RANGE_FAR_BALL < distBall)
            flagGoBall = true;

        if (false != flagGoBall)
        {
            if (myBall.transform.position.x > transform.position.x)
                setFlagLR = ObjData.FLAG_RIGHT;
            else
                setFlagLR = ObjData.FLAG_LEFT;
        }

        // Switching from chasing to not chasing counts as reaching the ball, so the 0.5 second
        // wait starts.
        if (flagGoBallOld
         && false == flagGoBall)
        {   // ボールに近づき蹴った時に一定時間待つ
            timerWait = TIME_AFTKICK;
        }
        flagGoBallOld = flagGoBall;

        // SetTurn toggles facing, so it is called only when a direction was chosen and differs
        // from the current one.
        if ((0.0f != setFlagLR)
         && (objData.FlagLR != setFlagLR))
            objData.SetTurn();

        objWStdRun.WorkStdRun(setFlagLR);
    }

    /*!
     * @brief trigger開始時
     * @brief When trigger starts
     */
    private void OnTriggerEnter2D(Collider2D other)
    {
        // The kick goes right unless the player is to the left, then the character stops, faces
        // the player and waits 0.5 seconds.
        if (other.gameObject.name == myBall.name)
        {   // ボールの時は蹴飛ばす
            if (false == objPLSeek.CheckPLLeft())
                rb2Ball.velocity = ballS06HCtrl.SPEED_KICK_BALL;
            else
                rb2Ball.velocity = new Vector2(-ballS06HCtrl.SPEED_KICK_BALL.x, ballS06HCtrl.SPEED_KICK_BALL.y);
            scBall.SetSE();
            objPLSeek.OrientedPlayer();
            objWStdRun.WorkStdRun(0.0f); // 動き止める
            if (false == animator.GetBool(AnmTrg.NearFlag))
                scS6TxtCtrl.SetTxt(S6TxtCtrl.eTxt.sushi, 1.0f); // 近いフラグがなければセリフも出す
            timerWait = TIME_AFTKICK;
        }
    }
}
