/*
 * Steers a projectile along a curve by resetting its Rigidbody2D velocity every 0.05 s from
 * World.TableRound. Each reset turns it by addAngre table steps and changes its speed by addSpeed.
 * Calling Init before Start overrides the inspector values; otherwise Start applies InitAngre with
 * the inspector settings. Setting FlagFlipDC freezes the current velocity.
 */
using UnityEngine;

public class efcBCross : MonoBehaviour
{
    static readonly float TIME_UPDATE = 0.05f;

    public int InitAngre = 0;
    public float Speed = 0;
    public int AddAngre = 0;
    public float AddSpeed = 0;

    Rigidbody2D r2d;
    int setAngle;
    float speed;
    int addAngre;
    float addSpeed;
    bool flagInit;

    float timerWait = TIME_UPDATE;

    public bool FlagFlipDC { get; set; }

    public void Init(int _angle)
    {
        Init(_angle, Speed, AddAngre, AddSpeed);
    }

    public void Init(int _angle, float _Speed, int _AddAngre, float _AddSpeed)
    {
        setAngle = _angle;
        speed = _Speed;
        addAngre = _AddAngre;
        addSpeed = _AddSpeed;

        flagInit = true;
    }

    void Start()
    {
        r2d = GetComponent<Rigidbody2D>();

        if (!flagInit)
        {
            Init(InitAngre);
        }
        WorkVReSet();
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        if (!FlagFlipDC)
        {
            // Count
            if (timerWait > 0)
            {
                timerWait -= Time.deltaTime;
                if (timerWait <= 0)
                {
                    timerWait = TIME_UPDATE;
                    WorkVReSet();
                }
            }
        }
    }

    /// <summary>
    /// The current entry is used before advancing, so the first velocity uses the start angle. The
    /// wrap is a single add or subtract: with N entries, N-1 plus 3 becomes 2, and 1 minus 3
    /// becomes N-2.
    /// </summary>
    void WorkVReSet()
    {
        Vector2 v = GetPosRound(setAngle);
        r2d.velocity = new Vector2((v.x) * speed, (v.y) * speed);

        setAngle += addAngre;
        if (setAngle >= World.NUM_TABLE_ROUND)
        {
            setAngle -= World.NUM_TABLE_ROUND;
        }
        else if (setAngle < 0)
        {
            setAngle = World.NUM_TABLE_ROUND + setAngle;
        }
        speed += addSpeed;
    }

    Vector2 GetPosRound(int angle)
    {
        // A negative angle reads entry 0 instead of wrapping. Larger angles are reduced by
        // repeated subtraction.
        if (angle < 0)
        {
            angle = 0;
        }
        else
        {
            while (angle >= World.NUM_TABLE_ROUND)
            {
                angle -= World.NUM_TABLE_ROUND;
            }
        }
        return new Vector2(World.TableRound[angle].x, World.TableRound[angle].y);
    }
}
