/*
 * Emits a burst of three efcB objects every 0.2 seconds of Game-state time. One appears above this
 * object moving up, and one appears on each side moving outward horizontally, all at VEL_EFC. A
 * single repeating countdown drives the bursts and pauses whenever the game state is not Game.
 */
using UnityEngine;

public class tr3wCtrl : MonoBehaviour
{
    private static readonly Vector2 POS_TOP = new Vector2(0, 0.95f);
    private static readonly Vector2 POS_RIGHT = new Vector2(0.57f, 0.4f);
    private static readonly Vector2 POS_LEFT = new Vector2(-0.57f, 0.4f);
    private static readonly float VEL_EFC = 5f;
    private static readonly float TIME_WAIT_EFC = 0.2f;

    public GameObject efcB;

    private float timerWait = TIME_WAIT_EFC;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (timerWait > 0)
            {
                timerWait -= Time.deltaTime;
                // Resetting after each burst keeps timerWait positive, so the outer check always
                // passes and bursts repeat for as long as the object exists. Time left over from a
                // long frame is dropped, so a burst fires at most once per frame.
                if (timerWait <= 0)
                {
                    SetEfc();
                    timerWait = TIME_WAIT_EFC;
                }
            }
        }
    }

    //エフェクト生成
    private void SetEfc()
    {
        GameObject efcG;

        efcG = Instantiate(efcB, transform.parent);
        // The offsets are added to the world position without rotating or mirroring, so the
        // pattern ignores this object's facing.
        efcG.transform.position = new Vector3(
            transform.position.x + POS_TOP.x,
            transform.position.y + POS_TOP.y,
            transform.position.z);
        efcG.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, VEL_EFC);

        efcG = Instantiate(efcB, transform.parent);
        efcG.transform.position = new Vector3(
            transform.position.x + POS_RIGHT.x,
            transform.position.y + POS_RIGHT.y,
            transform.position.z);
        efcG.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(VEL_EFC, 0);

        efcG = Instantiate(efcB, transform.parent);
        efcG.transform.position = new Vector3(
            transform.position.x + POS_LEFT.x,
            transform.position.y + POS_LEFT.y,
            transform.position.z);
        efcG.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-VEL_EFC, 0);

    }
}
