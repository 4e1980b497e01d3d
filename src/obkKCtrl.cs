/*
 * Drives an enemy that stands still, turns in place on a timer, patrols between two X points, or
 * spins, depending on its eType. It fires UNI effects at the player or Ayu whenever its sight
 * object reports either of them. Start caches components and places goVisObj on the facing side.
 * Each Update refreshes the look flags in CheckPL and then runs the type's AI. All four AIs share
 * one attack cycle: it saves the current state in oldMove, plays the attack, fires three shots
 * over about 2.3 seconds, and then restores the saved state.
 */
using UnityEngine;

public class obkKCtrl : MonoBehaviour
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
        Spin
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
    /// Signed X offset of goVisObj from this object, measured once in Start. Flipping facing moves
    /// goVisObj by twice this amount, which mirrors it across the object's X. Example: enemy at 0
    /// and goVisObj at 1.5 gives 1.5, so facing left puts goVisObj at -1.5.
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
        // A left-facing start mirrors goVisObj once here. SetTurn mirrors it again on every later
        // turn.
        if(objData.FlagLeft == true) goVisObj.transform.position = new Vector3(goVisObj.transform.position.x - (rangeXGoVis * 2.0f),goVisObj.transform.position.y,goVisObj.transform.position.z);
        // None and Spin keep nowMove at its default None. Turn waits TurnWait before its first
        // turn.
        if(type == eType.Turn)
        {
            nowMove = eMove.WaitTrun;
            timerTurn = TurnWait;
        }
        else if(type == eType.Move)
        {
            // Patrol bounds are fixed from the start X: x = start - P.x and y = start + P.y. With
            // start 2 and P (1, 3), the object turns around at 1 and 5.
            turnPosAddXLR = new Vector2(transform.position.x - TurnPosAddXLR_P.x,transform.position.x + TurnPosAddXLR_P.y);
            if(objData.FlagLeft == true) nowMove = eMove.RunL;
            else nowMove = eMove.RunR;
        }
    }

    void Update()
    {
        // Flags are refreshed before the AI, so an attack can begin in the same frame a target is
        // seen.
        CheckPL();
        switch(type)
        {
            case eType.None:
                WoakAINone();
                break;
            case eType.Turn:
                WoakAITurn();
                break;
            case eType.Move:
                WoakAIMove();
                break;
            case eType.Spin:
                WoakAISpin();
                break;
        }
    }

    /// <summary>
    /// Attack cycle shared by every type. AtkPre waits 0.317 s, fires the first shot and enters
    /// AtkAft for 2 s. The second shot fires when that timer reaches 1 s. The third fires at 0,
    /// which also restores oldMove and sends the eye its end trigger. If one frame takes the timer
    /// from above 1 straight to 0 or below, only the end shot fires.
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

        // This check runs after the state code. In the frame an attack ends and oldMove is
        // restored, a target still in sight starts the next attack at once, so a constant sighting
        // repeats the cycle without a gap.
        if(nowMove != eMove.AtkPre && nowMove != eMove.AtkAft)  //攻撃中は見つめ判定無効
        {
            if(flagLookPL == true || flagLookAyu == true)
            {   //見つめ確認で攻撃
                oldMove = nowMove;
                nowMove = eMove.AtkPre;
                animator.SetTrigger(AnmTrg.AtkTrigger);
                timerAtkPre = TIME_ANM_ATK;
                // Ayu wins when both are seen. The choice stays fixed for all three shots of this
                // cycle.
                if(flagLookAyu == true) flagAtkAyu = true;
                else flagAtkAyu = false;
            }
        }
    }

    /// <summary>
    /// During an attack the turn timer is not counted down. It resumes from its old value once
    /// oldMove is restored.
    /// </summary>
    private void WoakAITurn()
    {
        if(nowMove == eMove.WaitTrun)
        {
            timerTurn -= Time.deltaTime;
            if(timerTurn <= 0)
            {
                // Turn type stays in WaitTrun and turns again every TurnWait seconds.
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
    /// Runs at PicPerSec units per second until the bound on the current side is reached or passed,
    /// then waits TurnWait, turns and runs back. The run animation flag is on only while running. X
    /// is not snapped back to the bound, so the object can stop up to one frame's movement past it.
    /// </summary>
    private void WoakAIMove()
    {
        if(nowMove == eMove.RunR)
        {
            float moveX = PicPerSec * Time.deltaTime;
            transform.position = new Vector3(transform.position.x + moveX,transform.position.y,transform.position.z);
            if( animator.GetBool(AnmTrg.RunFlag) == false ) animator.SetBool(AnmTrg.RunFlag,true);
            if(transform.position.x >= turnPosAddXLR.y)
            {
                nowMove = eMove.WaitTrun;
                timerTurn = TurnWait;
                animator.SetBool(AnmTrg.RunFlag,false);
            }
        }
        else if(nowMove == eMove.RunL)
        {
            float moveX = PicPerSec * Time.deltaTime;
            transform.position = new Vector3(transform.position.x - moveX,transform.position.y,transform.position.z);
            if( animator.GetBool(AnmTrg.RunFlag) == false ) animator.SetBool(AnmTrg.RunFlag,true);
            if(transform.position.x <= turnPosAddXLR.x)
            {
                nowMove = eMove.WaitTrun;
                timerTurn = TurnWait;
                animator.SetBool(AnmTrg.RunFlag,false);
            }
        }
        else if(nowMove == eMove.WaitTrun)
        {
            timerTurn -= Time.deltaTime;
            if(timerTurn <= 0)
            {
                SetTurn();
                // The new direction comes from the facing that SetTurn has just set.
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
    /// Degrees per second. The sign applied in WoakAISpin comes from -objData.FlagLR.
    /// </summary>
    private float addRttZ = 45f;    //回転度合い（毎秒）
    private void WoakAISpin()
    {
        // Rotation pauses during an attack and resumes when oldMove, which is None here, is
        // restored.
        if(nowMove == eMove.None)
        {   //回転(攻撃するまで)
            float rtt = addRttZ * Time.deltaTime;
            transform.Rotate(0f,0f,rtt * -objData.FlagLR);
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
    /// Each shot spawns under the same parent at this object's position and gets its velocity from
    /// GetV, so every shot aims at the target's position at that moment.
    /// </summary>
    private void ShotEfcUni()
    {   //UNIファイヤー(3phase)
        GameObject obj = Instantiate(efcUni,transform.parent);
        obj.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        obj.GetComponent<Rigidbody2D>().velocity = GetV(SPEED_UNI);
    }

    /// <summary>
    /// Aims at the player, unless this attack targets Ayu and GrtAyu returns an object, in which
    /// case it aims at that object. The offset is divided by its length and scaled by speed: an
    /// offset of (3, 4) has length 5 and gives (1.8, 2.4) for speed 3.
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
    /// objData.SetTurn changes facing first. The new facing then decides the direction of the move
    /// by twice the offset: facing left subtracts and facing right adds, so goVisObj jumps to the
    /// mirrored side.
    /// </summary>
    private void SetTurn()
    {   //ターン処理
        objData.SetTurn(); 
        if(objData.FlagLeft == true) goVisObj.transform.position = new Vector3(goVisObj.transform.position.x - (rangeXGoVis * 2.0f),goVisObj.transform.position.y,goVisObj.transform.position.z);
        else goVisObj.transform.position = new Vector3(goVisObj.transform.position.x + (rangeXGoVis * 2.0f),goVisObj.transform.position.y,goVisObj.transform.position.z);
    }

    /// <summary>
    /// Reads both sight checks every frame. On a new sighting, while goVisY is still active, it
    /// swaps to goVisR and fires the eye's event trigger. The goVisY check keeps that trigger from
    /// repeating while the sighting lasts. When nothing is seen and goVisR is active, it swaps
    /// back.
    /// </summary>
    private void CheckPL()
    {   //プレイヤー、アユを警戒してないかつ警戒してるとき
        flagLookPL = objChkColl.CheckPL();
        flagLookAyu = objChkColl.CheckAyu();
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
            goVisY.SetActive(true);
            goVisR.SetActive(false);
        }
    }
}
