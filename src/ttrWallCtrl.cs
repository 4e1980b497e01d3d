/*
 * Moves one of two side walls of the arena. Init places it at its outer x and sets up ObjWStdRun.
 * SetMoveWall picks a direction toward the centre or back outward, and Update drives the wall each
 * Game-state frame until CheckEndMovePos reports its stop point. It then snaps the wall to that
 * point and holds still.
 */
using UnityEngine;

public class ttrWallCtrl : MonoBehaviour
{
    public enum eMove
    {
        None,               //なし
        Run                 //移動
    }

    private static readonly float FORCE_RUN = 30f;       //移動速さ

    private static readonly float SPEED_MAX = 1.5f;      //最高速度

    /// <summary>
    /// The x component is the outer stop and the y component is used as the inner stop x, so the
    /// right wall travels between 7.5 and 4.7 and the left wall between -7.5 and -4.7.
    /// </summary>
    private static readonly Vector2 posWallR = new Vector2(7.5f, 4.7f);
    private static readonly Vector2 posWallL = new Vector2(-7.5f, -4.7f);
    /// <summary>
    /// This is the x where the warning object is placed when the right wall starts inward, mirrored
    /// to -5.35 for the left wall.
    /// </summary>
    private static readonly float posX_wng = 5.35f;

    public GameObject goWarning;

    private ObjWStdRun objWStdRun;

    private bool flagLeftWall;

    private float flagRunLR = ObjData.FLAG_RIGHT;
    private eMove nowMove = eMove.None;

    //初期化 true:左壁 flase:右壁
    public void Init(bool leftWall)
    {
        // Only x is set, so y and z keep the values from instantiation.
        flagLeftWall = leftWall;

        if (!flagLeftWall)
        {
            transform.position = new Vector3(posWallR.x, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(posWallL.x, transform.position.y, transform.position.z);
        }

        // The movement component is fetched here rather than in Start, so Init must run before the
        // first Update.
        objWStdRun = GetComponent<ObjWStdRun>();
        objWStdRun.Init(FORCE_RUN, SPEED_MAX);

    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (nowMove == eMove.Run)
            {
                if (!CheckEndMovePos())
                {
                    objWStdRun.WorkStdRun(flagRunLR);
                }
                else
                {
                    nowMove = eMove.None;
                    objWStdRun.WorkStdRun(0);
                }
            }
            else
            {
                // Feeding 0 every idle frame keeps the wall stopped between moves.
                objWStdRun.WorkStdRun(0);
            }
        }
    }

    //移動終了の位置を調べる
    private bool CheckEndMovePos()
    {
        bool flagEnd = false;

        // Each wall checks only the stop in its current direction. Reaching it snaps x exactly to
        // the limit, which removes any overshoot from the last frame.
        if (!flagLeftWall)
        {
            if (flagRunLR == ObjData.FLAG_RIGHT)
            {
                if (transform.position.x >= posWallR.x)
                {
                    transform.position = new Vector3(posWallR.x, transform.position.y, transform.position.z);
                    flagEnd = true;
                }
            }
            else
            {
                if (transform.position.x <= posWallR.y)
                {
                    transform.position = new Vector3(posWallR.y, transform.position.y, transform.position.z);
                    flagEnd = true;
                }
            }
        }
        else
        {
            if (flagRunLR == ObjData.FLAG_LEFT)
            {
                if (transform.position.x <= posWallL.x)
                {
                    transform.position = new Vector3(posWallL.x, transform.position.y, transform.position.z);
                    flagEnd = true;
                }
            }
            else
            {
                if (transform.position.x >= posWallL.y)
                {
                    transform.position = new Vector3(posWallL.y, transform.position.y, transform.position.z);
                    flagEnd = true;
                }
            }
        }

        return flagEnd;

    }

    //移動指示  flag true:中央方向  false:端方向
    public void SetMoveWall(bool flagIn)
    {
        // Only inward moves spawn a warning. If the wall is already at the target edge, the first
        // Update finds the stop reached and goes back to None.
        if (flagIn)
        {
            if (!flagLeftWall)
            {
                flagRunLR = ObjData.FLAG_LEFT;
                GameObject g = Instantiate(goWarning, transform.parent);
                g.transform.position = new Vector3(posX_wng, transform.position.y, transform.position.z);
            }
            else
            {
                flagRunLR = ObjData.FLAG_RIGHT;
                GameObject g = Instantiate(goWarning, transform.parent);
                g.transform.position = new Vector3(-posX_wng, transform.position.y, transform.position.z);
            }

        }
        else
        {
            if (!flagLeftWall)
            {
                flagRunLR = ObjData.FLAG_RIGHT;
            }
            else
            {
                flagRunLR = ObjData.FLAG_LEFT;
            }
        }

        nowMove = eMove.Run;
    }

}
