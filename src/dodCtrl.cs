/*
 * Steps an animated marker through white, blue, dark blue and off over one wait period taken from
 * loopStarCtrl.GetWaitTime. Each stage is sent to the Animator as an integer plus a trigger. The
 * countdown only runs while GameInfo.State is Game, and SetDod restarts it from white.
 */
using UnityEngine;

public class dodCtrl : MonoBehaviour
{
    private Animator animator;
    public enum eColor { None, white, blue, darkBlue, off }
    private eColor color = eColor.white;

    private bool flagInit = false;

    private float timerWait;
    private float timeWaitC;

    // Start is called before the first frame update
    void Start()
    {
        // SetDod may already have been called from outside before Start; in that case it is not
        // run again.
        if (flagInit == false) {　SetDod(); }        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (timerWait > 0f)
            {
                timerWait -= Time.deltaTime;
                CheckTimer();
            }
        }
    }

    public void SetDod()
    {
        timerWait = loopStarCtrl.GetWaitTime();
        // The period is split into thirds: with a 3 s wait, blue begins at 2 s remaining, dark
        // blue at 1 s and off at 0.
        timeWaitC = (loopStarCtrl.GetWaitTime() / 3f);

        // The Animator is fetched here rather than in Start, so SetDod works even when it is
        // called first.
        if (flagInit == false)
        {
            animator = GetComponent<Animator>();
            flagInit = true;
        }
        color = eColor.white;
        animator.SetInteger(AnmTrg.EvtInt, 1);
        animator.SetTrigger(AnmTrg.EvtTrigger);
    }

    /// <summary>
    /// Each call advances at most one stage, even if the timer has passed more than one threshold.
    /// </summary>
    private void CheckTimer()
    {
        bool flagChangeCol = false;
        int nextMode = 0;

        if (color == eColor.white)
        {
            if (timerWait <= (timeWaitC * 2f))
            {
                flagChangeCol = true;
                nextMode = 2;
                color = eColor.blue;
            }
        }
        else if (color == eColor.blue)
        {
            if (timerWait <= (timeWaitC))
            {
                flagChangeCol = true;
                nextMode = 3;
                color = eColor.darkBlue;
            }
        }
        else if (color == eColor.darkBlue)
        {
            if (timerWait <= 0f)
            {
                flagChangeCol = true;
                nextMode = 0;
                color = eColor.off;
            }
        }

        if (flagChangeCol == true)
        {
            animator.SetInteger(AnmTrg.EvtInt, nextMode);
            animator.SetTrigger(AnmTrg.EvtTrigger);
        }
    }
}
