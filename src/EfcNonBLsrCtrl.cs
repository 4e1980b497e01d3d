/*
 * Runs a timed sequence for one effect. After a warning delay it activates goEfc, half a second
 * later it enables goEfc's BoxCollider2D, and after a hold time it destroys itself.
 */
using UnityEngine;

public class EfcNonBLsrCtrl : MonoBehaviour
{
    private static readonly float TIME_DEFO_EFCWAIT = 1.0f;

    enum eState{ Yokoku, Atk, Efc }
	
		eState state;
    float timerWait;
	
    public GameObject goEfc;
    public float timeAftYokoku;
    private float timeEfcWait = TIME_DEFO_EFCWAIT;
    public float timeEfcKeep;

    //------------------------------------------------------------------------
    private void Start()
    {
        // A zero in the inspector means unset: the warning delay falls back to 1 s and the hold
        // time keeps TIME_DEFO_EFCWAIT.
        if (timeAftYokoku == 0.0f) { timeAftYokoku = 1.0f; }
        timerWait = timeAftYokoku;

        if (timeEfcKeep != 0.0f)
        {
            timeEfcWait = timeEfcKeep;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(state == eState.Yokoku)
        {
            if (timerWait <= 0.0f)
            {
                goEfc.SetActive(true);
                timerWait = 0.5f;
                state = eState.Atk;
            }
        }else if(state == eState.Atk){
            if (timerWait <= 0.0f)
            {
                goEfc.GetComponent<BoxCollider2D>().enabled = true;
                timerWait = timeEfcWait;
                state = eState.Efc;
            }
        }else{
            if (timerWait <= 0.0f)
            {
                DestroyImmediate(gameObject);
            }
        }

        // The countdown runs after the state checks, so each change happens on the frame after the
        // timer runs out. With the default values the object lives about 1 + 0.5 + 1 = 2.5 s.
        if(timerWait > 0.0f)
        {
            timerWait -= Time.deltaTime;
        }
    }

}
