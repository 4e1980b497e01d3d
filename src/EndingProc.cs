/*
 * Runs the ending screen as a state machine paced by timerWaitBtn. While the timer runs no input
 * is read; when it expires, the state advances or button input is checked. The screen goes from a
 * full-screen image (first, waitKey) to a result image on any button (result), then to the left
 * and right ending messages (msg). Button A then clears the coins, saves and returns to the title.
 * The images are chosen by the current troubleshooter and placed under this object's parent.
 */
using UnityEngine;

public class EndingProc : MonoBehaviour
{
    public GameObject EndFull_sch01, EndFull_kha01, EndFull_myu01, EndFull_rga01;
    public GameObject End_sch01, End_kha01, End_myu01, End_rga01;
    private static readonly float TIME_WAIT_BTN = 0.5f;

    private GameProc scGameProc;
    private SaveDataCtrl scGameSave;
    private GameObject goImgEndFull;

    private eState state = eState.first;
    private enum eState
    {
        first, waitKey, result, msg, end
    }

    /// <summary>
    /// The timer starts at 0.7 s, so input is held off a little longer on entry than after later
    /// steps.
    /// </summary>
    private float timerWaitBtn = (TIME_WAIT_BTN + 0.2f);

    void Start()
    {
        GameObject goGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController);
        scGameProc = goGameProc.GetComponent<GameProc>();
        scGameSave = goGameProc.GetComponent<SaveDataCtrl>();

        GameInfo.SetState(GameInfo.States.Event);
        scGameProc.ClrAllMsg();
        SetImg();

        scGameProc.StartBGM(BGMPlayerCtrl.Bgms.YumebokuzyouToHarunouta);
        scGameProc.SetCmrMode(CmrCtrl.CameraMode.Default);
        World.SetPose(false);
    }

    void Update()
    {
        // ChackBtn is not called while the timer runs, so each step stays on screen for at least
        // TIME_WAIT_BTN before a press counts.
        if (timerWaitBtn > 0f)
        {
            timerWaitBtn -= Time.deltaTime;
            if (timerWaitBtn <= 0f)
            {
                timerWaitBtn = 0f;
                if (state == eState.first)
                {
                    state = eState.waitKey;
                }
                else if (state == eState.result)
                {
                    // Entering msg restarts the wait, so button A is ignored for 0.5 s after the
                    // messages appear.
                    state = eState.msg;
                    timerWaitBtn = TIME_WAIT_BTN;
                    scGameProc.SetMsgL(InfoMsg.GetEndingMsgLR(InfoMsg.eMsgPos.left));
                    scGameProc.SetMsgR(InfoMsg.GetEndingMsgLR(InfoMsg.eMsgPos.Right), this.gameObject.name);
                }
            }
        }
        else
        {
            ChackBtn();
        }
    }
    private void ChackBtn()
    {
        if (state == eState.waitKey)
        {
            if (InfoKey.OnBtnAny)
            {
                // The state must be result before SetImg runs, because SetImg reads it to swap the
                // full image for the result image.
                state = eState.result;
                SetImg();

                scGameProc.PlaySE(SeCtrlForGP.SEs.GetCoin);
                timerWaitBtn = TIME_WAIT_BTN;
            }
        }
        else if (state == eState.msg)
        {
            if (InfoKey.OnBtnA)
            {
                // The coins are cleared before SaveData, so the save is written after the clear.
                SysData.ClearCoins();

                scGameSave.SaveData();
                GameObject.FindGameObjectWithTag(NameTag.GameController).
                                                   GetComponent<GameProc>().TitleBack();

                // Nothing else runs on this object during the move to the title screen, so a
                // second press cannot save again over the cleared data.
                enabled = false;
                return;
            }
        }
    }

    /// <summary>
    /// SetImg is called with state first from Start and with state result from ChackBtn. Only the
    /// full image is kept in goImgEndFull so it can be destroyed later; the result image is not
    /// tracked. A troubleshooter other than the four handled creates nothing.
    /// </summary>
    private void SetImg()
    {
        Option.eTroubleshooter troubleshooter = SysData.GetTroubleshooter();

        if (troubleshooter == Option.eTroubleshooter.sachi)
        {
            if (state == eState.result)
            {
                if (goImgEndFull != null) { DestroyImmediate(goImgEndFull); }
                Instantiate(End_sch01, Vector2.zero, Quaternion.identity, transform.parent);
            }
            else
            {
                goImgEndFull = Instantiate(EndFull_sch01, Vector2.zero, Quaternion.identity, transform.parent);
            }
        }
        else if (troubleshooter == Option.eTroubleshooter.kyoha)
        {
            if (state == eState.result)
            {
                if (goImgEndFull != null) { DestroyImmediate(goImgEndFull); }
                Instantiate(End_kha01, Vector2.zero, Quaternion.identity, transform.parent);
            }
            else
            {
                goImgEndFull = Instantiate(EndFull_kha01, Vector2.zero, Quaternion.identity, transform.parent);
            }
        }
        else if (troubleshooter == Option.eTroubleshooter.mayu)
        {
            if (state == eState.result)
            {
                if (goImgEndFull != null) { DestroyImmediate(goImgEndFull); }
                Instantiate(End_myu01, Vector2.zero, Quaternion.identity, transform.parent);
            }
            else
            {
                goImgEndFull = Instantiate(EndFull_myu01, Vector2.zero, Quaternion.identity, transform.parent);
            }
        }
        else if (troubleshooter == Option.eTroubleshooter.ringo)
        {
            if (state == eState.result)
            {
                if (goImgEndFull != null) { DestroyImmediate(goImgEndFull); }
                Instantiate(End_rga01, Vector2.zero, Quaternion.identity, transform.parent);
            }
            else
            {
                goImgEndFull = Instantiate(EndFull_rga01, Vector2.zero, Quaternion.identity, transform.parent);
            }
        }

    }
}
