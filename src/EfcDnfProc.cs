/*
 * Short-lived star burst. Init moves the effect to a position, spawns one efcDnfStar every 30
 * steps of World.TableRound, each given a point from GetPosRound, and adds efcDnfOriginal if one
 * is set. Start calls Init at the current position if no spawner called it first. Update destroys
 * the whole effect after TIME_DEL (0.75 s).
 */
using UnityEngine;

public class EfcDnfProc : MonoBehaviour
{
    private const float TIME_DEL = 0.75f;
    public GameObject efcDnfStar;
    public GameObject efcDnfOriginal;

    private float timer;
    private bool flagInit;

    public void Init(Vector3 pos)
    {
        transform.position = new Vector3(pos.x, pos.y, pos.z);

        for (int angle = 0; angle < World.NUM_TABLE_ROUND; angle += 30)
        {
            Instantiate(efcDnfStar, transform).GetComponent<EfcDnfStarCtrl>().
                Init(GetPosRound(angle), TIME_DEL);
        }
        if (efcDnfOriginal != null)
        {
            Instantiate(efcDnfOriginal, transform);
        }
        flagInit = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (!flagInit)
        {
            Init(transform.position);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The stars get the same TIME_DEL, so the effect and its star children end together.
        if (timer < TIME_DEL)
        {
            timer += Time.deltaTime;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Wraps an index into the table range by subtraction; any negative index becomes 0.
    /// </summary>
    public static Vector2 GetPosRound(int angle)
    {
        while(angle < 0)
        {
            angle = 0;
        }

        while (angle >= World.NUM_TABLE_ROUND)
        {
            angle -= World.NUM_TABLE_ROUND;
        }

        return new Vector2(World.TableRound[angle].x, World.TableRound[angle].y);
    }
}
