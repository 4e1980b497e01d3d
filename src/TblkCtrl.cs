/*
 * Dims four block renderers when the object's Z rotation changes while FHCtrl.FlagSetFH is false:
 * their alpha drops to 0.75 for 0.1 seconds, then returns to 1. The stored previous angle is
 * updated only when such a change is detected.
 */
using UnityEngine;

/*!
 * @brief FH制御
 * @brief FH control
 */
public class TblkCtrl : MonoBehaviour
{
    /*! @brief 光らせる時間 second */
    private static readonly float TIME_SPIN = 0.1f;

    public GameObject blk1;
    public GameObject blk2;
    public GameObject blk3;
    public GameObject blk4;

    /*! @brief FHCtrlキャッシュ */
    private FHCtrl   scFHCtrl;

    /*! @brief 色設定用Rendererキャッシュ */
    private Renderer Renderer1;
    private Renderer Renderer2;
    private Renderer Renderer3;
    private Renderer Renderer4;

    /*! @brief FHの回転値旧値 */
    private float oldRotZ;

    /*! @brief 回転時の光の当たり方調整するためのタイマー */
    private float timerSpin;

    /*! @brief 回転時の光の当たり方調整するためのフラグ */
    private bool flagSpin;

    void Start()
    {
        scFHCtrl   = GetComponent<FHCtrl>();
        Renderer1  = blk1.GetComponent<Renderer>();
        Renderer2  = blk2.GetComponent<Renderer>();
        Renderer3  = blk3.GetComponent<Renderer>();
        Renderer4  = blk4.GetComponent<Renderer>();
        SetSpin(false);
        oldRotZ    = transform.localEulerAngles.z;
    }

    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            // The Euler Z comparison is exact, so any rotation change, however small, restarts the
            // 0.1 second timer.
            if ((false == scFHCtrl.FlagSetFH)
             && (transform.localEulerAngles.z != oldRotZ))
            {   // 回転が止まっている＆値に変化があったならFHと判断
                oldRotZ = transform.localEulerAngles.z;
                flagSpin = true;
                timerSpin = TIME_SPIN;
                SetSpin(true);
            }

            // The countdown runs only in the Game state, so the dimmed look persists while the
            // game is in another state.
            if (flagSpin && 0.0f < timerSpin)
            {
                timerSpin = timerSpin - Time.deltaTime;
                if (timerSpin <= 0.0f)
                {
                    flagSpin = false;
                    SetSpin(false);
                }
            }
        }
    }

    /*!
     * @brief 光らせるかどうかをセット。色調整をうごかす
     * @brief Set whether light shines and adjust color
     */
    private void SetSpin(bool flagSet)
    {
        float al = 1.0f;
        if (flagSet)
        {   // スピンさせる(明るくしない)
            al = 0.75f;
        }
        // Only alpha varies; RGB stays white, and each renderer's own material instance is
        // changed.
        Renderer1.material.color = new Color(1, 1, 1, al);
        Renderer2.material.color = new Color(1, 1, 1, al);
        Renderer3.material.color = new Color(1, 1, 1, al);
        Renderer4.material.color = new Color(1, 1, 1, al);
    }
}
