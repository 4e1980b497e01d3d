/*
 * Small enemy with 10 hp that drops missiles while the player is outside a near zone. Damage comes
 * from the BaseEnemy trigger. After the AI step, Update spawns the defeat effect and destroys the
 * object once hp is at zero or below.
 */
using UnityEngine;

public class ikaCtrl : BaseEnemy
{
    public GameObject efcMssl;

    static readonly float HP_MAX = 10;
    static readonly float VEL_EFC_Y = -1.8f;
    static readonly Vector2 DIST_NOT_ATK = new Vector2(2, 1.2f);

    float timerWait = 0;

    void Start()
    {
        Init(HP_MAX);
        // A random first delay of 0.5 to 10 s keeps copies spawned together from firing in step.
        timerWait = Random.Range(0.5f, 10);
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        WorkEnmAI();

        // Damaged Disappear
        if (hp <= 0)
        {
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
            DestroyImmediate(this.gameObject);
        }

        // Count
        if (timerWait > 0)
        {
            timerWait -= Time.deltaTime;
        }
    }

    void WorkEnmAI()
    {
        // Fires only when CheckPlayerFind returns false for the 2 by 1.2 zone. The timer keeps
        // running while the player is near, so a shot can follow as soon as they leave.
        if (!seObjPLSeek.CheckPlayerFind(DIST_NOT_ATK, true))
        {
            if (timerWait <= 0)
            {
                timerWait = Random.Range(0.75f, 7);

                GameObject objTmp;
                objTmp = Instantiate(efcMssl, transform.parent);
                objTmp.transform.position = new Vector3(transform.position.x, transform.position.y,
                    transform.position.z);
                objTmp.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.1f, 0.1f), VEL_EFC_Y);
            }
        }
    }
}
