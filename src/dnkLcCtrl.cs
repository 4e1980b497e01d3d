/*
 * Turret that fires efcDnk01 straight up at speed 13. Each active frame, CheckPL picks the mode
 * from the GetPLDist values before the timer runs. An x over 2.2 gives slow single shots. An x
 * within 2.2 with y up to 2 stops firing, and with y over 2 it starts bursts. workShot fires and
 * sets the next delay for the current mode.
 */
using UnityEngine;

public class dnkLcCtrl : MonoBehaviour
{
    public GameObject efcDnk01;

    readonly Vector2 RANGE_INPL = new Vector2(2.2f, 2f);
    readonly float VER_SHOT = 13;
    readonly float TIME_NEXT = 6;
    readonly float TIME_NEXT_INPL = 4;
    readonly float TIME_NEXT_RF = 0.25f;
    readonly float TIME_ADDRAND = 0.5f;
    readonly int COUNT_RF = 4;

    enum eMode
    {
        Fire = 0,
        Stop,
        RFire,
        InPL,
    }
    eMode mode = eMode.Fire;
    float timerWait = 0;
    bool flagInPL;
    int counterRF;

    ObjPLSeek scPLSeek;

    void Start()
    {
        scPLSeek = GetComponent<ObjPLSeek>();
        // The first shot comes after 6 s unless CheckPL starts a burst sooner.
        timerWait = TIME_NEXT;
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        CheckPL();

        // Count
        if (mode != eMode.Stop)
        {
            // In Stop the timer is frozen rather than reset, so firing resumes from the remaining
            // time.
            timerWait -= Time.deltaTime;
            if (timerWait <= 0)
            {
                workShot();
            }
        }
    }

    void CheckPL()
    {
        Vector2 distPL = scPLSeek.GetPLDist(true);
        if (distPL.x <= RANGE_INPL.x)
        {
            if (distPL.y > RANGE_INPL.y)
            {
                // The burst starts on entering the range or on moving above from Stop; flagInPL
                // stops it restarting every frame while the player stays there.
                if (!flagInPL || mode == eMode.Stop)
                {
                    mode = eMode.RFire;
                    counterRF = COUNT_RF;
                    timerWait = 0;
                }
            }
            else
            {
                mode = eMode.Stop;
            }
            flagInPL = true;

        }
        else
        {
            mode = eMode.Fire;
            flagInPL = false;
        }
    }

    void workShot()
    {
        // set bullet
        GameObject bull = Instantiate(efcDnk01, transform.parent);
        bull.transform.position = new Vector3(transform.position.x, transform.position.y,
            transform.position.z);
        bull.GetComponent<Rigidbody2D>().velocity = new Vector2(0, VER_SHOT);

        // set new wait time
        if (mode == eMode.Fire)
        {
            // Fire mode waits 6 s plus up to 0.5 s of random delay.
            timerWait = TIME_NEXT + Random.Range(0, TIME_ADDRAND);
        }
        else if (mode == eMode.InPL)
        {
            timerWait = TIME_NEXT_INPL;
            mode = eMode.RFire;
            counterRF = COUNT_RF;
        }
        else if (mode == eMode.RFire)
        {
            // Burst trace with COUNT_RF 4: the counter goes 4 to 3, 3 to 2, then 2 to 1, which
            // switches to InPL, with shots 0.25 s apart. The InPL shot then sets a 4 s pause and
            // rearms the burst, so each group has four shots.
            timerWait = TIME_NEXT_RF;
            counterRF--;
            if (counterRF <= 1)
            {
                mode = eMode.InPL;
            }
        }
    }
}
