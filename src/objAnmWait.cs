/*
 * Fires the animator event trigger with the configured EvtInt repeatedly while the state is Game:
 * the wait is 8 seconds plus a random extra of up to 4 seconds drawn after each firing, so the
 * first firing comes after exactly 8 seconds.
 */
using UnityEngine;

/*!
 * @brief 待機時の何か独自のモーションを再生するためのコントロールクラス
 * @brief Control class for playing original motion
 */
public class objAnmWait : MonoBehaviour
{
    private static readonly float TIME_EVTINT_WAIT = 8.0f;

    /*! @brief Randに加算する値 */
    private static readonly float TIME_EVTINT_WAIT_ADDRAND = 4.0f;

    public int EvtInt;

    private Animator animator;

    /*! @brief 待機時間に加算するランダム値 */
    private float valTimerNoKeyRand;

    /*! @brief second単位 */
    private float timarWait;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            timarWait = timarWait + Time.deltaTime;

            if (timarWait >= (TIME_EVTINT_WAIT + valTimerNoKeyRand))
            {
                valTimerNoKeyRand = Random.Range(0.0f, TIME_EVTINT_WAIT_ADDRAND);
                animator.SetInteger(AnmTrg.EvtInt, EvtInt);
                animator.SetTrigger(AnmTrg.EvtTrigger);
                // The timer restarts at zero rather than carrying the overshoot into the next
                // wait.
                timarWait = 0.0f;
            }
        }
    }
}
