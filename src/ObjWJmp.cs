/*
 * Runs a jump and multi-jump controller for a Rigidbody2D with an Animator. Init copies the jump
 * velocities, works out how many air jumps are allowed and sets up the HitJumpProc on goHitJump;
 * until Init succeeds, WorkJmp only reports UN. Each WorkJmp call applies a jump velocity when the
 * key is pressed, then derives the state from HitJumpProc's ground flag. On the ground the state
 * is G or landing; in the air it is A, takeOff or WJump. It fires the matching animator triggers
 * and shows or hides the shadow object on landing and takeoff.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjWJmp : MonoBehaviour
{
    //------------------------------------
    public enum eState
    {
        UN,
        G,
        A,
        takeOff,
        landing,
        WJump,
    }
    //------------------------------------
    public GameObject goHitJump;
    public GameObject goSdw;
    //------------------------------------
    private Rigidbody2D rigid2D;
    private Animator animator;
    private HitJumpProc hitJumpProc;
    private bool flagInit;
    public bool flagAir { get; private set; }
    /// <summary>
    /// Index 0 is the ground jump, indices 1 to Count-2 are the successive air jumps, and the last
    /// entry is used in Goat mode.
    /// </summary>
    private List<float> jumpForces;
    private int countAirJump;
    private int counterAirJump;

    //------------------------------------
    public eState State { get; private set; }
    //------------------------------------
    public void Init(List<float> _jumpForces, float hitJmpForces)
    {
        jumpForces = new List<float>(_jumpForces);
        // Example: 4 forces give 2 air jumps using indices 1 and 2; fewer than 2 forces makes Init
        // return early and stay uninitialised.
        countAirJump = jumpForces.Count - 2;    // ジャンプ定数から第ゼロジャンプ定数と最大ジャンプ（１クリック）の定数を抜いて空中ジャンプに有効な数を割り出す

        rigid2D = GetComponent<Rigidbody2D>();
        
        animator = GetComponent<Animator>();

        hitJumpProc = goHitJump.GetComponent<HitJumpProc>();

        // Any missing component leaves flagInit false, so WorkJmp keeps returning UN.
        if( rigid2D == null){return;}
        if( animator == null){return;}
        if( hitJumpProc == null){return;}
        if( countAirJump < 0){return;}

        // メンバ変数初期化
        hitJumpProc.Init(gameObject, hitJmpForces);

        flagInit = true;
    }
    public eState WorkJmp(bool onJmpKey){
        if( flagInit ){
            WorkJmpLocal(onJmpKey);
        }
        else{
            State = eState.UN;
        }
        return State;
    }

    private void WorkJmpLocal(bool onJmpKey)
    {
        bool flagWJ = false;

        if( onJmpKey){  // ジャンプキーが押された
            //----------------------------------------------------
            if( hitJumpProc.flagOnStep){    // フラグONならステージに上ってるといい
                // Keeps the horizontal velocity and replaces the vertical one with the ground jump
                // force.
                rigid2D.velocity = new Vector2(rigid2D.velocity.x, jumpForces[0]);
                animator.SetBool(AnmTrg.AirFlag, true);
            }
            else{   // ステージに上ってない場合
                if( hitJumpProc.flagAirJump){   // 空中ジャンプ出来る状態かを判定

                    // カウント計算と、カウントでジャンプ状態判定
                    counterAirJump ++;
                    // Example with countAirJump 2: the first and second presses use indices 1 and
                    // 2, and the third calls SetFlagAirJump on HitJumpProc instead of jumping.
                    if( counterAirJump > countAirJump){
                        hitJumpProc.SetFlagAirJump();   // 空中ジャンプ出来る状態かを判定
                    }
                    else{
                        // ジャンプ定数から第ゼロジャンプ定数と最大ジャンプ（１クリック）の定数を抜いて空中ジャンプの定数を取得し、ゼロ部分を足している
                        rigid2D.velocity = new Vector2(rigid2D.velocity.x, jumpForces[counterAirJump]);
                        flagWJ = true;
                    }
                }

                if( flagWJ == false){   // 通常ジャンプが条件状態でない
                    // In Goat mode a press that did not make an air jump uses the last force
                    // instead, so air jumps there do not run out.
                    if( Option.GemeMode == Option.GemeModes.Goat){
                        rigid2D.velocity = new Vector2(rigid2D.velocity.x, jumpForces[jumpForces.Count-1]); // 最大定数を渡す
                        flagWJ = true;
                    }
                }

            }
            //----------------------------------------------------
        }

        if( hitJumpProc.flagOnStep ){   // フラ闇がONならステージに着地している
            State = eState.G;
            // Landing needs both the ground flag and flagHitFall while airborne; it resets the
            // air-jump count and shows the shadow. Without flagHitFall the state stays G with
            // flagAir still set.
            if( flagAir){                   // ステージに上っている扱いの時に
                if( hitJumpProc.flagHitFall){   // 下方向の当たり判定が有効な場合
                    flagAir = false;
                    animator.SetBool(AnmTrg.AirFlag, false);
                    animator.SetTrigger(AnmTrg.JmpEDTrigger);
                    State = eState.landing;
                    counterAirJump = 0;
                    SetSdw(true);
                }
            }
        }
        else{   // フラグが無効なら着地はしていない
            State = eState.A;
            // The first frame off the ground reports takeOff and hides the shadow; later frames
            // report A, or WJump on a frame where an air jump was applied.
            if( flagAir == false){ // 離陸
                flagAir = true;
                animator.SetTrigger(AnmTrg.JmpSTTrigger);
                State = eState.takeOff;
                SetSdw(false);
            }
            else{   // 空中ジャンプ中
                if( flagWJ){
                    animator.SetTrigger(AnmTrg.WJmpTrigger);
                    State = eState.WJump;
                }
            }
        }
    }
    ///////////////////////////////////////////////
    // その他
    public void SetSdw(bool flagActive)
    {
        if( goSdw != null){
            goSdw.SetActive(flagActive);
        }
    }
    public void ExitStepMove(string stepMoveGoName){
        hitJumpProc.ExitStepMove(stepMoveGoName);
    }
}
