/*
 * Runs a delayed projectile. It counts down from spawn and plays a bell sound at two steps. It
 * then enables its collider, fires its trigger animation and plays a second bell. Finally it
 * launches once toward the target chosen through ObjPLSeek. One timer and the countBell step
 * counter drive the sequence, and the countdown pauses whenever the game state is not Game.
 */
using UnityEngine;

public class tnk02UniCtrl : MonoBehaviour
{
    /// <summary>
    /// Public countdown start in seconds. With 3.1, the four steps fall due about 1, 2, 3 and 3.1
    /// seconds after spawn.
    /// </summary>
    public static readonly float TIME_INIT = 3.1f;
    private static readonly float SPEED_UNI = 2.5f;

    public GameObject seBell01;
    public GameObject seBell02;

    private CircleCollider2D cC2;           //自身のコライダを格納
    private Rigidbody2D r2d;                //自身のRigidbody2Dを格納
    private Animator animator;              //自身のAnimatorを格納
    private ObjPLSeek scPLSeek;

    private bool flagWorkEnd;
    private float timer = TIME_INIT;
    private int countBell;

    // Start is called before the first frame update
    void Start()
    {
        cC2 = GetComponent<CircleCollider2D>();
        r2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        scPLSeek = GetComponent<ObjPLSeek>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (!flagWorkEnd)
            {
                timer -= Time.deltaTime;
                // Each branch needs its own countBell value, so at most one step runs per frame,
                // always in this order. If one long frame takes timer from 3.1 to -0.2, only the
                // first bell plays, and the remaining steps follow one per frame.
                if (timer <= 0 && countBell > 2)
                {
                    r2d.velocity = GetV(SPEED_UNI);
                    // Setting this ends all further steps, so the launch velocity is computed once
                    // and does not follow the target afterwards.
                    flagWorkEnd = true;
                }
                else if (timer <= 0.1 && countBell == 2)
                {
                    cC2.enabled = true;
                    animator.SetTrigger(AnmTrg.EvtTrigger);
                    Instantiate(seBell02, transform.parent);
                    countBell++;
                }
                else if (timer <= 1.1 && countBell == 1)
                {
                    Instantiate(seBell01, transform.parent);
                    countBell++;
                }
                else if (timer <= 2.1 && countBell == 0)
                {
                    Instantiate(seBell01, transform.parent);
                    countBell++;
                }
            }
        }
    }

    //速度取得
    private Vector2 GetV(float speed)
    {
        Vector2 v = Vector2.zero;
        Vector2 tarP;

        if (scPLSeek.ChackUseAyu())
        {
            tarP = scPLSeek.GetAyuPos();
        }
        else
        {
            tarP = scPLSeek.GetPlayerTF().position;
        }

        // Divides the offset by its length and scales it by speed. For example, an offset of (3,
        // 4) gives dis 5, and at 2.5 the velocity is (1.5, 2).
        float dis = Mathf.Sqrt(
            (tarP.x - transform.position.x) * (tarP.x - transform.position.x) +
            (tarP.y - transform.position.y) * (tarP.y - transform.position.y));

        v.x = (tarP.x - transform.position.x) / dis * speed;
        v.y = (tarP.y - transform.position.y) / dis * speed;

        return v;
    }
}
