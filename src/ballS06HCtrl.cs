/*
 * Kicks an object away from a Player or PLEX that touches it, using kick speeds chosen by its
 * type. A ball type that leaves the range x -7 to 7 respawns at a fixed point. A pBall that
 * touches an Efc trigger is removed on the next Game-state Update, through Dest and
 * FHCtrl.ClearSelf.
 */
using UnityEngine;

public class ballS06HCtrl : MonoBehaviour
{
    public enum eType : int
    {
        ball = 0,
        kan,
        pBall
    }

    /// <summary>
    /// Horizontal and vertical launch speeds; the sign of the horizontal speed is chosen at kick
    /// time.
    /// </summary>
    public static readonly Vector2 SPEED_KICK_BALL = new Vector2(4f, 3f);
    public static readonly Vector2 SPEED_KICK_KAN = new Vector2(2f, 1.5f);
    public static readonly Vector2 SPEED_KICK_PBALL = new Vector2(2f, 2f);

    /// <summary>
    /// Where a ball type returns after leaving the range x -7 to 7.
    /// </summary>
    public static readonly Vector2 POS_RESPAWN = new Vector2(2f,4f);

    public eType type;
    public GameObject seBallSc;
    public GameObject pictHit;

    private Rigidbody2D rb2;
    private Vector2 speedKick;
    /// <summary>
    /// Set by an Efc trigger and never cleared, so Dest repeats every frame until the object is
    /// destroyed.
    /// </summary>
    private bool flagDest;
    // Use this for initialization
    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();
        if(type == eType.ball)
        {
            speedKick = SPEED_KICK_BALL;
        }
        else if (type == eType.kan)
        {
            speedKick = SPEED_KICK_KAN;
        }
        else if (type == eType.pBall)
        {
            speedKick = SPEED_KICK_PBALL;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (type == eType.ball)
            {
                if (transform.position.x < -7f ||
                    transform.position.x > 7f)
                {
                    transform.position = POS_RESPAWN;
                }
            }
            else if (type == eType.pBall)
            {
                if (flagDest)
                {
                    Dest();
                }
            }
        }
    }

    public void SetSE()
    {
        Instantiate(seBallSc, transform.parent);
    }

    /// <summary>
    /// Acts only if the same object has an FHCtrl. It plays the sound, spawns the hit picture at
    /// this position, then calls ClearSelf, which may destroy the object.
    /// </summary>
    public void Dest()
    {
        var sc = GetComponent<FHCtrl>();
        if(sc != null)
        {
            SetSE();
            if(pictHit != null)
            {
                var efc = Instantiate(pictHit, transform.parent);
                efc.transform.position = new Vector3(
                    transform.position.x,
                    transform.position.y,
                    transform.position.z);
            }
            sc.ClearSelf();
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == NameTag.Player ||
            other.gameObject.tag == NameTag.PLEX)
        {
            // The kick is always away from the toucher. For example, a player at x=1 and a ball at
            // x=0 give the ball velocity (-4, 3).
            if(other.transform.position.x > transform.position.x)
            {
                rb2.velocity = new Vector2(-speedKick.x, speedKick.y);
            }
            else
            {
                rb2.velocity = speedKick;
            }
            Instantiate(seBallSc, transform.parent);
        }
    }

    /// <summary>
    /// PLEX triggers kick like collisions do, while Player kicks come only through
    /// OnCollisionEnter2D.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == NameTag.PLEX)
        {
            if (other.transform.position.x > transform.position.x)
            {
                rb2.velocity = new Vector2(-speedKick.x, speedKick.y);
            }
            else
            {
                rb2.velocity = speedKick;
            }
            Instantiate(seBallSc, transform.parent);
        }
        if (other.gameObject.tag == NameTag.Efc)
        {
            if (type == eType.pBall)
            {
                flagDest = true;
            }
        }
    }
}
