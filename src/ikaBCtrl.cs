/*
 * Boss controller with three phases. Start spawns three goIka enemies and an ohtz_sCtrl object. In
 * None it waits until all three are gone, then rises into place. In Act it fires paired missiles
 * at random intervals until a qualifying hit defeats it. On defeat it switches the music, spawns
 * the defeat effect, tells the ohtz object to escape, and registers a spawned Sheep with GameProc
 * as the goal before destroying itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ikaBCtrl : MonoBehaviour
{
    public GameObject goIka;
    public GameObject efcMssl;
    public GameObject goEfcDnf;
    public GameObject goOhtz;
    public GameObject Sheep;

    static readonly Vector2 POS_IKA1 = new Vector2(-5, 2.6f);
    static readonly Vector2 POS_IKA2 = new Vector2(0, 2.6f);
    static readonly Vector2 POS_IKA3 = new Vector2(5, 2.6f);
    static readonly float VEL_UP_Y = 2;

    static readonly Vector2 POS_EFC = new Vector2(2.5f, 3.2f);
    static readonly float VEL_EFC_Y = -1.8f;

    List<GameObject> listIka = new List<GameObject>();
    Rigidbody2D r2D;
    ohtz_sCtrl scOhtz;

    enum eState
    {
        None = 0,
        Up,
        Act,
    }
    eState state = eState.None;
    float timerWait = 0;
    bool flagDmg = false;

    void Start()
    {
        r2D = GetComponent<Rigidbody2D>();

        for (int c = 0; c < 3; c++)
        {
            listIka.Add(Instantiate(goIka, transform.parent));
        }
        listIka[0].transform.position = POS_IKA1;
        listIka[1].transform.position = POS_IKA2;
        listIka[2].transform.position = POS_IKA3;

        scOhtz = Instantiate(goOhtz, transform.parent).GetComponent<ohtz_sCtrl>();
    }

    void Update()
    {
        // Stop
        if (GameInfo.State != GameInfo.States.Game)
        {
            return;
        }

        WorkEnmAI();

        // Count
        if (timerWait > 0)
        {
            timerWait -= Time.deltaTime;
        }
    }

    void WorkEnmAI()
    {
        // wait Ika 
        if (state == eState.None)
        {
            bool flagStandby = true;
            foreach (GameObject goIka in listIka)
            {
                // Destroyed Unity objects compare equal to null, so standby holds only once all
                // three spawned goIka are destroyed.
                if (goIka != null)
                {
                    flagStandby = false;
                    break;
                }
            }
            if (flagStandby)
            {
                r2D.velocity = new Vector2(0, VEL_UP_Y);
                state = eState.Up;
            }
        }

        // Up
        else if (state == eState.Up)
        {
            // Once y reaches -3.69, it stops and snaps to exactly (0, -3.7, 0), which discards any
            // overshoot from the last frame.
            if (transform.position.y >= -3.69f)
            {
                r2D.velocity = Vector2.zero;
                transform.position = new Vector3(0, -3.7f, 0);
                state = eState.Act;
                // Clearing flagDmg here means hits taken while waiting or rising do not count.
                flagDmg = false;
            }
        }

        // Act
        else
        {
            if (flagDmg)
            {
                // Defeat is applied here rather than in the trigger, so it waits for an Act frame
                // in the Game state.
                GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().StartBGMNormal(GameInfo.SNum.Stage5);
                Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>()
                    .Init(new Vector3(transform.position.x, transform.position.y + 2, transform.position.z));
                scOhtz.SetFlagEsc();
                GameObject goSheep = Instantiate(Sheep, transform.parent);
                goSheep.transform.position = new Vector3(0, -1.5f, 0);
                GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().SetGoGoal(goSheep);
                DestroyImmediate(this.gameObject);
            }
            else
            {
                if (timerWait <= 0)
                {
                    // After each volley it waits 0.8 to 2.75 s, counted down at the end of Update.
                    timerWait = Random.Range(0.8f, 2.75f);
                    SetEfc();
                }
            }
        }
    }

    void SetEfc()
    {
        GameObject objTmp;

        // The two missiles start 2.5 to either side and 3.2 above the center. They fall at 1.8
        // with a random sideways drift of up to 0.2.
        objTmp = Instantiate(efcMssl, transform.parent);
        objTmp.transform.position = new Vector3(transform.position.x + POS_EFC.x, transform.position.y + POS_EFC.y,
            transform.position.z);
        objTmp.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.2f, 0.2f), VEL_EFC_Y);

        objTmp = Instantiate(efcMssl, transform.parent);
        objTmp.transform.position = new Vector3(transform.position.x - POS_EFC.x, transform.position.y + POS_EFC.y,
            transform.position.z);
        objTmp.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.2f, 0.2f), VEL_EFC_Y);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Efc)
        {
            // Only Efc-tagged objects carrying ObjDangerIsTri count as hits. Power is ignored, so
            // a single hit is enough.
            ObjDangerIsTri objTmp = other.gameObject.GetComponent<ObjDangerIsTri>();
            if (objTmp != null)
            {
                flagDmg = true;
            }
        }
    }
}
