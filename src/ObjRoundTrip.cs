/*
 * Moves the object back and forth along X or Y between two bounds at PicPerSec units per second.
 * Init records the current position and turns PosMin and PosMax into absolute bounds, either as
 * given (World) or offset from the start coordinate (Local); Start runs it only if it has not run
 * already. Each Update first reverses direction once the bound being approached is reached, then
 * steps toward the other one. ResetPosMove returns the object to the recorded position and
 * restores the starting direction.
 */
using UnityEngine;

public class ObjRoundTrip : MonoBehaviour
{
    //////////////////////////////////////////////////
    // ローカルは一度スタートしていないと使用できない。
    public enum eWorL
    {
        World,  // 指定された座標
        Local,  // 自分の座標を起点に稼働する
    }
    public enum eVorH
    {
        Ver,    // 縦軸
        Hor,    // 横軸
    }

    //------------------------------------
    // 設定項目
    public eWorL MoveKind;          // 稼働座標セット
    public eVorH MoveDirec;         // 移動方向 縦軸移動か、横軸移動か
    public float PosMin;            // 最小位置（ローカルはInitPosから引かれる。+-設定）
    public float PosMax;            // 最大位置（ローカルはInitPosから引かれる。+-設定）
    public float PicPerSec;         // 1s毎の移動量。
    public bool FirstDirecMin;      // 最小位置から動かすかどうか。
    //------------------------------------
    // ローカルでの位置情報
    private Vector3 InitPos;
    /// <summary>
    /// Lets other code call Init before Start without Start redoing it; a second Init records the
    /// position again.
    /// </summary>
    private bool    flagUseInit;
    private float   posMinLoc;
    private float   posMaxLoc;
    private bool    flagGoPosMin;

    //------------------------------------



    private void Start()
    {
        if( !flagUseInit){
            Init();
        }
    }
    //------------------------------------
    public void Init()
    {
        //----------------------
        Vector3 ThisPos = transform.position;
        InitPos = new Vector3(
            ThisPos.x,
            ThisPos.y,
            ThisPos.z
        );
        //----------------------
        if( MoveKind == eWorL.World){
            posMinLoc = PosMin;
            posMaxLoc = PosMax;
        }
        else{
            if( MoveDirec == eVorH.Hor ){
                // Example: Local, Hor, start x=3, PosMin -2, PosMax 2 gives bounds 1 and 5.
                posMinLoc = ThisPos.x + PosMin;
                posMaxLoc = ThisPos.x + PosMax;
            }
            else{
                posMinLoc = ThisPos.y + PosMin;
                posMaxLoc = ThisPos.y + PosMax;
            }
        }
        //----------------------
        if( FirstDirecMin){
            // Only ever set true here, so calling Init again with FirstDirecMin false keeps
            // whatever direction is current.
            flagGoPosMin = true;
        }
        //----------------------
        flagUseInit = true;
        //----------------------
    }
    private void Update()
    {
        float thisPos;
        if( MoveDirec == eVorH.Hor ){
            thisPos = transform.position.x;
        }
        else{
            thisPos = transform.position.y;
        }

        ///////////////////////////////////////////
        // 判定反転処理
        if( flagGoPosMin){
            // Bounds are checked before stepping, so the object can pass a bound by up to one
            // frame's step. Example: max 5, at 4.9 with step 0.3, it reaches 5.2 and turns on the
            // next frame.
            if( thisPos <= posMinLoc){
                flagGoPosMin = false;   //反転
            }
        }
        else{
            if( thisPos >= posMaxLoc){
                flagGoPosMin = true;    //反転
            }
        }
        //----------------------------
        // 移動量計算
        float MovePos = PicPerSec * Time.deltaTime;
        if( flagGoPosMin ){
            MovePos = -MovePos;
        }

        //----------------------------
        // 実効
        //----------------------------
        // 座標移動の実効

        if( MoveDirec == eVorH.Hor ){
            transform.position = new Vector3(
                transform.position.x + MovePos,
                transform.position.y,
                transform.position.z
            );
        }
        else{
            transform.position = new Vector3(
                transform.position.x,
                transform.position.y + MovePos,
                transform.position.z
            );
        }
        //----------------------------
    }
    //------------------------------------
    public void ResetPosMove()
    {
        transform.position = new Vector3(
            InitPos.x,
            InitPos.y,
            InitPos.z
        );
        // Cleared explicitly because Update may have flipped the direction since Init.
        flagGoPosMin = false;
        if( FirstDirecMin){
            flagGoPosMin = true;
        }
    }
}
