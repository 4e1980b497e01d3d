/*
 * Moves the object along X from PosStart toward PosEnd at PicPerSec units per second, and once it
 * reaches or passes PosEnd snaps it back to PosStart, so the motion repeats in one direction only.
 * Init chooses leftward travel when PosStart is greater than PosEnd.
 */
using UnityEngine;

public class ObjRptMove : MonoBehaviour
{
    // 入力されたX座標部分を往復移動し続ける
    //------------------------------------
    public float PosStart;
    public float PosEnd;
    public float PicPerSec;

    //------------------------------------
    private bool flagGoLeft;
    private Vector3 InitPos;
    private bool flagUseInit;
    //------------------------------------


    private void Start()
    {
        if( flagUseInit == false){
            Init();
        }
    }
    public void Init()
    {
        // The direction is fixed here, and Init does not move the object to PosStart, so the first
        // pass starts from wherever it stands.
        if(PosStart > PosEnd){
            flagGoLeft = true;
        }

        Vector3 ThisPos = transform.position;
        InitPos = new Vector3(
            ThisPos.x,
            ThisPos.y,
            ThisPos.z
        );
    }
    // Update is called once per frame
    void Update()
    {
        float nowPos = transform.position.x;
        bool flagBack = false;

        ///////////////////////////////////////////
        // 判定反転処理
        if( !flagGoLeft ){
            // Example: start 0, end 10, speed 2 means the object jumps back to 0 on the frame
            // after x reaches 10; going left, the test becomes x at or below PosEnd.
            if( nowPos >= PosEnd){
                flagBack = true;    //反転
            }
        }
        else{
            if( nowPos <= PosEnd){
                flagBack = true;    //反転
            }
        }
        ///////////////////////////////////////////

        if(flagBack){
                transform.position = new Vector3(    //移動終了座標と移動開始座標を反転させる
                    PosStart,
                    transform.position.y,
                    transform.position.z
                );
        }
        else{   //普通の移動量
            float MovePos = PicPerSec * Time.deltaTime;
            if( flagGoLeft){
                MovePos = -MovePos;
            }

            transform.position = new Vector3(
                transform.position.x + MovePos,
                transform.position.y,
                transform.position.z
            );
        }
    }
}
