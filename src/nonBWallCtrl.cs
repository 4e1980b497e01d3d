/*
 * Moves an object between a side wall and an inner stop point through its ObjWStdRun component.
 * Init places the object on the chosen wall's X and sets up the runner. Init must be called before
 * Update runs in the Game state, because the runner is only fetched there. SetMoveWall picks a
 * direction and enters Run. Each frame in the Game state, Update then drives the runner until
 * CheckEndMovePos reports the stop X, and after that it sends a zero direction.
 */
using UnityEngine;

public class nonBWallCtrl : MonoBehaviour
{
    public GameObject goWarning;//型「わるい子」表記要素
    private static readonly float FORCE_RUN = 10;   //前進力
    private static readonly float SPEED_MAX = 0.12f;   //最大速度
    /// <summary>
    /// Both components are X positions. For the right wall, x (7.5) is where the object rests and y
    /// (0.5) is where a run toward the centre stops. The left-wall vector mirrors them.
    /// </summary>
    private static readonly Vector2 posWallR = new Vector2( 7.50f, 0.50f);  //右壁X座標
    private static readonly Vector2 posWallL = new Vector2(-7.50f,-0.50f);  //左壁X座標
    /// <summary>
    /// Used as +5.35 for a right-wall object and as -5.35 for a left-wall one.
    /// </summary>
    private static readonly float posX_wng = 5.35f;  //警告図(いわゆる驚き線)表示位置

    private ObjWStdRun objWStdRun;
    private bool flagLeftWall;  //左壁にいるか

    public enum eMove
    {
        None  = 0,
        Run,
    }
    private eMove nowMove;
    private float flagRunLR = ObjData.FLAG_RIGHT; //ダッシュ時の方向
    
    public void Init(bool leftWall)
    {
        flagLeftWall = leftWall;
        if(flagLeftWall == false) this.transform.position = new Vector3(posWallR.x,this.transform.position.y,this.transform.position.z);
        else this.transform.position = new Vector3(posWallL.x,this.transform.position.y,this.transform.position.z);

        objWStdRun = GetComponent<ObjWStdRun>();
        objWStdRun.Init(FORCE_RUN,SPEED_MAX);
    }

    void Update()
    {
        // Outside the Game state nothing is sent to the runner, not even a zero direction.
        if( GameInfo.State == GameInfo.States.Game )
        {
            if(nowMove == eMove.Run)
            {
                bool endJudge = CheckEndMovePos();  //端に来たか
                if(!endJudge) objWStdRun.WorkStdRun(flagRunLR);
                else
                {
                    nowMove = eMove.None;
                    objWStdRun.WorkStdRun(0);   //RUN終了
                }
            }
            else objWStdRun.WorkStdRun(0);
        }
    }

    /// <summary>
    /// Picks the stop X from the wall side and the run direction. Once X reaches or passes it, X is
    /// set exactly onto it, which removes the last frame's overshoot. Example: a right-wall object
    /// running left from 7.5 stops on the first frame where x &lt;= 0.5 and is set to 0.5.
    /// </summary>
    private bool CheckEndMovePos()
    {   //端座標に来たら処理:true->端で停止
        bool endJudge = false;
        if(flagLeftWall == false)
        {
            if(flagRunLR == ObjData.FLAG_RIGHT)
            {
                if(this.transform.position.x >= posWallR.x)
                {
                    this.transform.position = new Vector3(posWallR.x,
                                this.transform.position.y,this.transform.position.z);
                    endJudge = true;
                }
            }
            else
            {
                if(this.transform.position.x <= posWallR.y)
                {
                    this.transform.position = new Vector3(posWallR.y,
                                this.transform.position.y,this.transform.position.z);
                    endJudge = true;
                }
            }
        }
        else
        {
            if(flagRunLR == ObjData.FLAG_LEFT)
            {
                if(this.transform.position.x <= posWallL.x)
                {
                    this.transform.position = new Vector3(posWallL.x,
                                this.transform.position.y,this.transform.position.z);
                    endJudge = true;
                }
            }
            else
            {
                if(this.transform.position.x >= posWallL.y)
                {
                    this.transform.position = new Vector3(posWallL.y,
                                this.transform.position.y,this.transform.position.z);
                    endJudge = true;
                }
            }
        }
        return endJudge;
    }

    /// <summary>
    /// With true, the object runs off its wall toward the centre, and a goWarning copy is spawned
    /// under the same parent at the warning X with this object's Y and Z. With false, it runs back
    /// to its own wall with no warning. Run is set either way, so calling it mid-run only changes
    /// direction.
    /// </summary>
    public void SetMoveWall(bool flagIn)
    {   //移動を開始する(flagIn:true->お誕生日会開始時)
        if(flagIn == true)
        {
            if(flagLeftWall == false)
            {
                flagRunLR = ObjData.FLAG_LEFT;
                GameObject obj = Instantiate(goWarning,transform.parent);
                obj.transform.position = new Vector3(posX_wng,this.transform.position.y,this.transform.position.z);
            }
            else
            {
                flagRunLR = ObjData.FLAG_RIGHT;
                GameObject obj = Instantiate(goWarning,transform.parent);
                obj.transform.position = new Vector3(-posX_wng,this.transform.position.y,this.transform.position.z);
            }
        }
        else
        {
            if(flagLeftWall == false) flagRunLR = ObjData.FLAG_RIGHT;
            else flagRunLR = ObjData.FLAG_LEFT;
        }
        nowMove = eMove.Run;
    }
    
}
