/*
 * Moves a launched object sideways and brakes it until it stops, then replaces it with an efcUni
 * effect. The spawning code calls Init to set the direction and starting speed. Update runs only
 * in the Game state: it slows the Rigidbody2D each frame, and once it has stopped it spawns the
 * effect and removes itself.
 */
using UnityEngine;

public class AshHosiCtrl : MonoBehaviour
{
    public GameObject efcUni;
    Rigidbody2D r2d;
    bool flagLeft;

    static readonly float VEL_ST = 7.5f;
    static readonly float VEL_LG = 9;
    static readonly float SPD_STOP = 0.02f;
    static readonly float SPD_EFC = -5;
    static readonly float FORCE_EFC = 7.2f;

    /// <summary>
    /// Init must run before the first active Update, since r2d is only fetched here. A long shot
    /// starts at 9 instead of 7.5, and the speed is negated for a left shot.
    /// </summary>
    public void Init(bool _flagLeft, bool shotLong)
    {
        flagLeft = _flagLeft;

        r2d = GetComponent<Rigidbody2D>();

        float velx = VEL_ST;
        if (shotLong)
        {
            velx = VEL_LG;
        }
        if (flagLeft)
        {
            velx = -velx;
        }
        r2d.velocity = new Vector3(velx, 0, 0);
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        bool flagDmg = false;

        // slide
        if (flagLeft)
        {
            // Braking adds 7.2 per second toward zero. A 7.5 start therefore stops after about
            // 1.04 s, and a 9 start after 1.25 s.
            r2d.velocity = new Vector2(r2d.velocity.x + Time.deltaTime * FORCE_EFC, r2d.velocity.y);
            if (r2d.velocity.x >= -SPD_STOP)
            {
                flagDmg = true;
            }
        }
        else
        {
            r2d.velocity = new Vector2(r2d.velocity.x - Time.deltaTime * FORCE_EFC, r2d.velocity.y);
            if (r2d.velocity.x <= SPD_STOP)
            {
                flagDmg = true;
            }
        }

        // gen P.efc and destroy myself
        if (flagDmg)
        {
            GameObject efc = Instantiate(efcUni, transform.parent);
            efc.transform.position = new Vector3(transform.position.x, transform.position.y, 0);

            // The effect moves at speed 5 against the travel direction: rightward after a left
            // shot, leftward otherwise.
            float velx = SPD_EFC;
            if (flagLeft)
            {
                velx = -velx;
            }
            efc.GetComponent<Rigidbody2D>().velocity = new Vector3(velx, 0, 0);

            DestroyImmediate(this.gameObject);
        }
    }
}
