/*
 * Destroys its own GameObject either after TimeDest seconds (Time) or once its position leaves a
 * rectangle centred on the world origin (ScreenOut). Start prepares the countdown or the
 * rectangle's half-extents, and Update checks the chosen rule each frame and calls
 * DestroyImmediate when it is met.
 */
using UnityEngine;

public class ObjSelfDest : MonoBehaviour
{
    static readonly Vector2 POS_SCREEN_OUT = new Vector2(7f, 4f);

    //------------------------------------
    public enum eKind
    {
        ScreenOut,
        Time,   // 時間指定

    }
    //------------------------------------


    // コレ設定のあるオブジェクト作成後に、判定基準点を画面外に出したら、オブジェクトを破棄する。
    public eKind Kind;      // 消滅の種類は、画面外よ、時間指定などが存在。

    public float TimeDest;          // 指定された時間後に消滅
    public Vector2 PosAdd;
    //------------------------------------
    private float timer;
    private Vector2 PosScreenOut;   // 画面スクロールと対応させるために、この値は変動する。
    //------------------------------------
    private void Start()
    {
        if( Kind == eKind.Time){
            timer = TimeDest;
        }
        else if( Kind == eKind.ScreenOut){
            // Half-extents are the base size plus PosAdd. Example: PosAdd (1,0) means destruction
            // when |x| > 8 or |y| > 4.
            PosScreenOut = new Vector2(
                POS_SCREEN_OUT.x + PosAdd.x,
                POS_SCREEN_OUT.y + PosAdd.y
            );
        }
    }
    // Update is called once per frame
    private void Update()
    {
        bool flagDest = false;
        if( Kind == eKind.Time){
            flagDest = WorkTime();
        }
        else if( Kind == eKind.ScreenOut){
            flagDest = WorkScreenOut();
        }

        if(flagDest){
            // 破棄実行
            DestroyImmediate(gameObject);
        }
    }
    //------------------------------------
    // 時間経過
    private bool WorkTime()
    {
        bool flagDest = false;
        // 時間経過
        if( timer > 0f){
            timer -= Time.deltaTime;
        }
        else{
            flagDest = true;
        }

        return flagDest;
    }


    // 画面外まで移動したかの判定
    private bool WorkScreenOut()
    {
        bool flagDest = false;
        // Strict greater-than, so a position exactly on the edge is kept.
        if( Mathf.Abs(transform.position.x) > PosScreenOut.x ||
            Mathf.Abs(transform.position.y) > PosScreenOut.y ){
            flagDest = true;
        }
        return flagDest;
    }
}
