/*
 * Drives an enemy that stands still, turns in place on a timer, or patrols between two X points,
 * depending on its eType. It fires UNI effects at the player or Ayu whenever its sight object
 * reports either of them. Start caches components, places goVisObj on the facing side and sets the
 * first state. Each Update refreshes the look flags in CheckPL before running the type's AI. While
 * SysData.GetMemory() returns mem05Nnk, sighting is switched off and no new attack can start.
 */
using UnityEngine;
public class obkNCtrl : MonoBehaviour
{
    public eType type;
    public Vector2 TurnPosAddXLR_P;    //中心から回転位置+-X
    public float PicPerSec; //秒間移動速度
    public float TurnWait;   //ターン待ち間隔
    public GameObject goVisObj; //索敵範囲Obj
    public GameObject goVisY;   //注視範囲Obj
    public GameObject goVisR; //攻撃範囲Obj
    public GameObject efcEye;   //目のひかるエフェクト(子要素)
    public GameObject efcUni; //UNIエフェクト

    private static readonly float TIME_ANM_ATK = 0.317f;    //攻撃アニメの時間
    private static readonly float TIME_AFT_ATK = 2;    //攻撃エフェクト後の見つめ続ける時間
    private static readonly float SPEED_UNI = 3;    //UNIからの発射スピード

    public enum eType
    {
        None = 0,
        Turn,
        Move,
    }

    public enum eMove
    {
        None  = 0,
        RunR,
        RunL,
        WaitTrun,   //移動間でターン待ち
        AtkPre, //攻撃アニメの準備中
        AtkAft, //攻撃せずそのまま見つめ時間
    }
    
    private Transform tfPL; //PlayerTransform
    private ObjData objData;
    private ObjChkColl objChkColl;
    private Animator animator;
    private Animator animatorEye;
    private eMove nowMove;
    private eMove oldMove;
    private Vector2 turnPosAddXLR;
    private bool flagLookPL;   //プレイヤー見つめ中かのフラグ
    private bool flagLookAyu; //アユ見つめ中かのフラグ
    private bool flagAtkAyu;    //アユを攻撃しているか
    /// <summary>
    /// Signed X offset of goVisObj from this object, taken once in Start. Each change of facing
    /// moves goVisObj by twice this value. Example: enemy at 3 and goVisObj at 4 gives 1, so
    /// turning left puts goVisObj at 2.
    /// </summary>
    private float rangeXGoVis;  //goVisのキャラからの位置のべ
    private float timerTurn;
    private float timerAtkPre;  //攻撃アニメまでの時間
    private float timerAtkAft;  //攻撃後(アニメ後エフェクトまで)の時間
    private int countReAtk; //攻撃することによる見つめ直葬回数

    void Start()
    {
        objData = GetComponent<ObjData>();
        animator = GetComponent<Animator>();
        tfPL = GetComponent<ObjPLSeek>().GetPlayerTF();
        animatorEye = efcEye.GetComponent<Animator>();
        objChkColl = goVisObj.GetComponent<ObjChkColl>();
        float xVis = goVisObj.transform.position.x;
        float xEnemy = transform.position.x;
        rangeXGoVis = xVis - xEnemy;
        // A left-facing start mirrors goVisObj across this object's X.
        if(objData.FlagLeft == true) goVisObj.transform.position = 
                        new Vector3(goVisObj.transform.position.x - (rangeXGoVis * 2.0f),
                            goVisObj.transform.position.y,goVisObj.transform.position.z);
        // None keeps the default None state. Turn first waits TurnWait before turning.
        if(type == eType.Turn)
        {
            nowMove = eMove.WaitTrun;
            timerTurn = TurnWait;
        }
        else if(type == eType.Move)
        {
            // Bounds are fixed from the start X. With start 4 and P (2, 2), the object turns
            // around at 2 and 6.
            turnPosAddXLR = new Vector2(transform.position.x - TurnPosAddXLR_P.x,
                                                    transform.position.x + TurnPosAddXLR_P.y);
            if(objData.FlagLeft == true) nowMove = eMove.RunL;
            else nowMove = eMove.RunR;
        }
    }

    void Update()
    {
        // Flags are refreshed first, so the AI acts on this frame's sighting.
        CheckPL();
        // A type value outside these three leaves the object idle.
        if(type == eType.None)
        {
            WoakAINone();
        }
        else if(type == eType.Turn)
        {
            WoakAITurn();
        }
        else if(type == eType.Move)
        {
            WoakAIMove();
        }
    }

    /// <summary>
    /// First shot when AtkPre's 0.317 s runs out. Second when AtkAft's 2 s timer reaches 1 s. Third
    /// at 0, together with restoring oldMove and the eye's end trigger. countReAtk limits the
    /// middle shot to one per cycle.
    /// </summary>
    private void WoakAINone()
    {
        if(nowMove == eMove.AtkPre)
        {   //攻撃前(時間で判断)
            timerAtkPre -= Time.deltaTime;
            if(timerAtkPre <= 0)
            {   //攻撃処理開始
                ShotEfcUni();
                nowMove = eMove.AtkAft;
                timerAtkAft = TIME_AFT_ATK;
                countReAtk = 0;
            }
        }
        else if(nowMove == eMove.AtkAft) //攻撃アニメ後、エフェクト終了まで
        {
            timerAtkAft -= Time.deltaTime;
            if(timerAtkAft <= 0)
            {   //終了
                nowMove = oldMove;
                ShotEfcUni();
                ++countReAtk;
                animatorEye.SetTrigger(AnmTrg.EndTrigger);
            }
            else if(timerAtkAft <= 1.0f && countReAtk == 0)
            {   //攻撃中に一度見直すGo
                ShotEfcUni();
                ++countReAtk;
            }
        }

        // This check runs after the state code, so a target still in sight when oldMove is
        // restored starts a new attack in the same frame.
        if(nowMove != eMove.AtkPre && nowMove != eMove.AtkAft)  //攻撃中は見つめ判定無効
        {
            if(flagLookPL == true || flagLookAyu == true)
            {   //見つめ確認で攻撃
                oldMove = nowMove;
                nowMove = eMove.AtkPre;
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAtkPre = TIME_ANM_ATK;
                // Ayu wins when both are seen, and the choice holds for all three shots.
                if(flagLookAyu == true) flagAtkAyu = true;
                else flagAtkAyu = false;
            }
        }
    }

    /// <summary>
    /// The turn timer is frozen during an attack and continues from its old value afterwards.
    /// </summary>
    private void WoakAITurn()
    {
        if(nowMove == eMove.WaitTrun)
        {
            timerTurn -= Time.deltaTime;
            if(timerTurn <= 0)
            {
                SetTurn();
                timerTurn = TurnWait;
            }
        }
        else if(nowMove == eMove.AtkPre)
        {   //攻撃前(時間で判断)
            timerAtkPre -= Time.deltaTime;
            if(timerAtkPre <= 0)
            {   //攻撃処理開始
                ShotEfcUni();
                nowMove = eMove.AtkAft;
                timerAtkAft = TIME_AFT_ATK;
                countReAtk = 0;
            }
        }
        else if(nowMove == eMove.AtkAft) //攻撃アニメ後、エフェクト終了まで
        {
            timerAtkAft -= Time.deltaTime;
            if(timerAtkAft <= 0)
            {   //終了
                nowMove = oldMove;
                ShotEfcUni();
                ++countReAtk;
                animatorEye.SetTrigger(AnmTrg.EndTrigger);
            }
            else if(timerAtkAft <= 1.0f && countReAtk == 0)
            {   //攻撃中に一度見直すGo
                ShotEfcUni();
                ++countReAtk;
            }
        }

        if(nowMove != eMove.AtkPre && nowMove != eMove.AtkAft)  //攻撃中は見つめ判定無効
        {
            if(flagLookPL == true || flagLookAyu == true)
            {   //見つめ確認で攻撃
                oldMove = nowMove;
                nowMove = eMove.AtkPre;
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAtkPre = TIME_ANM_ATK;
                if(flagLookAyu == true) flagAtkAyu = true;
                else flagAtkAyu = false;
            }
        }
    }

    /// <summary>
    /// Patrols without touching the animator. It runs at PicPerSec units per second until the bound
    /// on its side is reached or passed, waits TurnWait, then turns and runs the way SetTurn now
    /// faces. X is not clamped at the bound.
    /// </summary>
    private void WoakAIMove()
    {
        if(nowMove == eMove.RunR)
        {
            float moveX = PicPerSec * Time.deltaTime;
            transform.position = new Vector3(transform.position.x + moveX,transform.position.y,transform.position.z);
            if(transform.position.x >= turnPosAddXLR.y)
            {
                nowMove = eMove.WaitTrun;
                timerTurn = TurnWait;
            }
        }
        else if(nowMove == eMove.RunL)
        {
            float moveX = PicPerSec * Time.deltaTime;
            transform.position = new Vector3(transform.position.x - moveX,transform.position.y,transform.position.z);
            if(transform.position.x <= turnPosAddXLR.x)
            {
                nowMove = eMove.WaitTrun;
                timerTurn = TurnWait;
            }
        }
        else if(nowMove == eMove.WaitTrun)
        {
            timerTurn -= Time.deltaTime;
            if(timerTurn <= 0)
            {
                SetTurn();
                if(objData.FlagLeft) nowMove = eMove.RunL;
                else nowMove = eMove.RunR;
            }
        }
        else if(nowMove == eMove.AtkPre)
        {   //攻撃前(時間で判断)
            timerAtkPre -= Time.deltaTime;
            if(timerAtkPre <= 0)
            {   //攻撃処理開始
                ShotEfcUni();
                nowMove = eMove.AtkAft;
                timerAtkAft = TIME_AFT_ATK;
                countReAtk = 0;
            }
        }
        else if(nowMove == eMove.AtkAft) //攻撃アニメ後、エフェクト終了まで
        {
            timerAtkAft -= Time.deltaTime;
            if(timerAtkAft <= 0)
            {   //終了
                nowMove = oldMove;
                ShotEfcUni();
                ++countReAtk;
                animatorEye.SetTrigger(AnmTrg.EndTrigger);
            }
            else if(timerAtkAft <= 1.0f && countReAtk == 0)
            {   //攻撃中に一度見直すGo
                ShotEfcUni();
                ++countReAtk;
            }
        }

        if(nowMove != eMove.AtkPre && nowMove != eMove.AtkAft)  //攻撃中は見つめ判定無効
        {
            if(flagLookPL == true || flagLookAyu == true)
            {   //見つめ確認で攻撃
                oldMove = nowMove;
                nowMove = eMove.AtkPre;
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAtkPre = TIME_ANM_ATK;
                if(flagLookAyu == true) flagAtkAyu = true;
                else flagAtkAyu = false;
            }
        }
    }

    /// <summary>
    /// Spawns the shot at this object's position under the same parent and sets its Rigidbody2D
    /// velocity from GetV at that moment.
    /// </summary>
    private void ShotEfcUni()
    {   //UNIファイヤー(3phase)
        GameObject obj = Instantiate(efcUni,transform.parent);
        obj.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        obj.GetComponent<Rigidbody2D>().velocity = GetV(SPEED_UNI);
    }

    /// <summary>
    /// Targets the player, or Ayu when this attack is on Ayu and GrtAyu returns an object. The
    /// offset is normalised and then scaled: (6, 8) has length 10 and gives (1.8, 2.4) at speed 3.
    /// </summary>
    private Vector2 GetV(float speed)
    {   //単位ベクトルを求めて速度を返す
        Transform tf = tfPL;
        if(flagAtkAyu == true)
        {   //Ayuの座標
            GameObject obj = objChkColl.GrtAyu();
            if(obj != null) tf = obj.transform;
        }
        float norm = Mathf.Sqrt((tf.position.x - transform.position.x) * (tf.position.x - transform.position.x) + (tf.position.y - transform.position.y) * (tf.position.y - transform.position.y));
        float vx = (tf.position.x - transform.position.x) / norm * speed;
        float vy = (tf.position.y - transform.position.y) / norm * speed;
        return new Vector2(vx,vy);
    }
    
    /// <summary>
    /// Facing changes first, and the new facing decides whether goVisObj moves left or right by
    /// twice the offset.
    /// </summary>
    private void SetTurn()
    {   //ターン処理
        objData.SetTurn(); 
        if(objData.FlagLeft == true) goVisObj.transform.position = 
                    new Vector3(goVisObj.transform.position.x - (rangeXGoVis * 2.0f),
                                goVisObj.transform.position.y,goVisObj.transform.position.z);
        else goVisObj.transform.position = 
                    new Vector3(goVisObj.transform.position.x + (rangeXGoVis * 2.0f),
                                goVisObj.transform.position.y,goVisObj.transform.position.z);
    }

    private void CheckPL()
    {   //プレイヤー、アユを警戒してないかつ警戒してるとき
        // In this memory state both flags are forced false and objChkColl is not read. goVisY and
        // goVisR keep their current state, and an attack already under way still finishes.
        if(SysData.GetMemory() == MemImgCtrl.EnMem.mem05Nnk)
        {
            if(flagLookPL == true || flagLookAyu == true)
            {
                flagLookPL = false;
                flagLookAyu = false;
            }
        }
        else
        {
            flagLookPL = objChkColl.CheckPL();
            flagLookAyu = objChkColl.CheckAyu();
            // The swap happens only while goVisY is active, so the eye's event trigger fires once
            // per sighting rather than every frame.
            if(flagLookPL == true || flagLookAyu == true)
            {
                if(goVisY.activeSelf == true)
                {
                    goVisY.SetActive(false);
                    goVisR.SetActive(true);
                    animatorEye.SetTrigger(AnmTrg.EvtTrigger);
                }
            }
            //プレイヤーを警戒していない、かつ警戒表現中
            if(flagLookPL == false && flagLookAyu == false && goVisR.activeSelf == true)
            {
                // With nothing seen, the wide range comes back and the attack range is hidden.
                goVisY.SetActive(true);
                goVisR.SetActive(false);
            }
        }
    }
}
