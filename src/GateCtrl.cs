/*
 * Acts as a gate trigger that moves objects to SetPos. A Player is moved there and, unless the
 * gate is a warp gate, also stopped. Each Player entry is counted, and on reaching CountUsePL or
 * CountUsePL_C the gate spawns a SeepSrot object, which it registers with GameProc as the goal, or
 * a CoinSrot object. A goal-tagged object, or its goal-tagged parent, is stopped and placed
 * POSADD_GOAL beside SetPos on the exit side. An Enemy is moved only when UseEnemy is set.
 */
using UnityEngine;

public class GateCtrl : MonoBehaviour
{
    public Vector2 SetPos;
    public bool FlagExitLeft;
    public bool WarpGate;

    public bool UseEnemy;

    public GameObject SeepSrot;   // 並ばせるオブジェ
    public Vector2 SeepPos;       // 配置場所
    public int CountUsePL;        // プレイヤ使用回数

    public GameObject CoinSrot;   // コイン出すオブジェ
    public Vector2 CoinPos;       // 配置場所
    public int CountUsePL_C;      // プレイヤ使用回数

    private int usePLCounter;

    static private readonly float POSADD_GOAL = 1.25f;  // 壁の目の前に出るよう

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            // The z position comes from the gate, not from SetPos.
            other.gameObject.transform.position
                = new Vector3(SetPos.x, SetPos.y, transform.position.z);

            if (!WarpGate)
            {
                Rigidbody2D r2d = other.gameObject.GetComponent<Rigidbody2D>();
                if (r2d != null)
                {
                    // Between these two branches every case ends with zero velocity, so a Player
                    // leaving a non-warp gate starts at rest.
                    if (!FlagExitLeft || r2d.velocity.x < 0)
                    {
                        r2d.velocity = new Vector2(0, 0);
                    }
                    else if (FlagExitLeft || r2d.velocity.x > 0)
                    {
                        r2d.velocity = new Vector2(0, 0);
                    }
                }
            }

            // The counter only grows, and the spawns compare with ==. Each spawn therefore fires
            // at most once, on exactly that entry, and never if its count is zero or below.
            usePLCounter += 1;
            if (SeepSrot != null && usePLCounter == CountUsePL)
            {
                GameProc gameProc
                    = GameObject.FindGameObjectWithTag(NameTag.GameController)
                    .GetComponent<GameProc>();

                GameObject newObj = Instantiate(SeepSrot, this.transform.parent);
                newObj.transform.position = new Vector3(SeepPos.x, SeepPos.y, 0.0f);

                // The spawned object is handed to GameProc through SetGoGoal. The coin spawn below
                // is not registered this way.
                gameProc.SetGoGoal(newObj);
            }

            if (CoinSrot != null && usePLCounter == CountUsePL_C)
            {
                GameProc gameProc
                    = GameObject.FindGameObjectWithTag(NameTag.GameController)
                    .GetComponent<GameProc>();

                GameObject newObj = Instantiate(CoinSrot, this.transform.parent);
                newObj.transform.position = new Vector3(CoinPos.x, CoinPos.y, 0.0f);
            }
        }
        else if (other.tag == NameTag.goal)
        {
            Transform tf = other.gameObject.transform;
            // If the goal-tagged collider belongs to a goal-tagged parent, the parent is moved
            // instead, and its Rigidbody2D is the one checked.
            if (tf.parent.tag == NameTag.goal)
            {
                tf = tf.parent;
            }

            Rigidbody2D r2d = tf.gameObject.GetComponent<Rigidbody2D>();
            if (r2d != null)
            {
                r2d.velocity = new Vector2(0, 0);

                // For example, with SetPos.x=10 a right-exit gate places the goal at 11.25 and a
                // left-exit gate at 8.75.
                if (!FlagExitLeft)
                {
                    tf.position = new Vector3(SetPos.x + POSADD_GOAL, SetPos.y, transform.position.z);
                }
                else
                {
                    tf.position = new Vector3(SetPos.x - POSADD_GOAL, SetPos.y, transform.position.z);
                }
            }
        }
        else if (other.tag == NameTag.Enemy)
        {
            if (UseEnemy)
            {
                other.gameObject.transform.position
                    = new Vector3(SetPos.x, SetPos.y, transform.position.z);
            }
        }
    }
}
