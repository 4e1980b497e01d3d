/*
 * Moves an object in a back-and-forth loop. It waits at its start point, moves left and up until x
 * reaches posXMax, then moves right and down back to the start, and waits TIME_WAIT before going
 * again. A LEFT object first waits 2 seconds and travels 3.2 units, while a RIGHT object starts at
 * once and travels 4.2 units. During a wait the position is pinned to the start every frame.
 */
using UnityEngine;

public class RtgHCtrl : MonoBehaviour
{
    /// <summary>
    /// The speeds are in units per second: 2.0 along x and 0.7 along y. For example, a LEFT trip of
    /// 3.2 units takes 1.6 seconds and rises about 1.12 units.
    /// </summary>
    static private readonly float PIC_PAR_SEC_V = 0.7f;
    static private readonly float PIC_PAR_SEC = 2.0f;

    static private readonly float TIME_WAIT_LEFT = 2.0f;
    static private readonly float TIME_WAIT = 1.0f;

    static private readonly float POSX_MAX_R = -4.2f;
    static private readonly float POSX_MAX_L = -3.2f;

    public enum eLR
    {
        LEFT,
        RIGHT,
    }

    public eLR typeLR;

    private enum eKind
    {
        Go,
        Back,
    }

    /// <summary>
    /// kind defaults to Go, so the first trip is always leftward.
    /// </summary>
    private eKind kind;

    private float timerWait;

    private Vector2 posInit;

    private float posXMax;

    private Rigidbody2D r2d;

    // Start is called before the first frame update
    void Start()
    {
        r2d = GetComponent<Rigidbody2D>();

        posInit = new Vector2(transform.position.x, transform.position.y);

        if (typeLR == eLR.LEFT)
        {
            timerWait = TIME_WAIT_LEFT;

            // posXMax is an absolute x, found by adding the negative offset to the start x.
            posXMax = posInit.x + POSX_MAX_L;
        }
        else
        {
            posXMax = posInit.x + POSX_MAX_R;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (timerWait > 0)
        {
            timerWait -= Time.deltaTime;

            transform.position = new Vector3(posInit.x, posInit.y, transform.position.z);
        }
        else
        {
            WorkMove();
        }
    }

    private void WorkMove()
    {
        bool flagChange = false;

        if (kind == eKind.Go)
        {
            if (transform.position.x <= posXMax)
            {
                // The last step usually overshoots, so x is snapped to the limit before turning
                // back.
                transform.position = new Vector3(posXMax, transform.position.y, transform.position.z);

                kind = eKind.Back;

                flagChange = true;
            }
        }
        else
        {
            if (transform.position.x >= posInit.x)
            {
                // y is snapped back to the start as well, which removes any y drift left over from
                // frame-time differences between the two legs.
                transform.position = new Vector3(posInit.x, posInit.y, transform.position.z);

                kind = eKind.Go;

                flagChange = true;

                timerWait = TIME_WAIT;
            }
        }

        if (!flagChange)
        {
            float plusPicX = PIC_PAR_SEC * Time.deltaTime;
            float plusPicY = PIC_PAR_SEC_V * Time.deltaTime;

            if (kind == eKind.Go)
            {
                plusPicX = -plusPicX;
            }
            else
            {
                plusPicY = -plusPicY;
            }

            transform.position = new Vector3(transform.position.x + plusPicX, transform.position.y + plusPicY, transform.position.z);
        }
        else
        {
            // On the turning frame the object does not move and its Rigidbody2D velocity is
            // cleared, so physics does not carry it past the snap.
            r2d.velocity = Vector3.zero;
        }
    }
}
