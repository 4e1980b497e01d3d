/*
 * Drives two speech windows, left and right. Each is an Image whose height grows when lines are
 * set and shrinks when cleared, and the text appears only once the grow animation ends. SetMsgL
 * and SetMsgR record the lines, the target height, the start height and a 0.1-second timer. Update
 * then runs each window's animation step before counting the timers down with scaled time. The
 * right window also remembers who spoke last, so a clear request from a different named sender
 * leaves it open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//会話ウィンド系の制御
public class UIMsgCtrl : MonoBehaviour
{
    //定数
    static readonly float HEIGHT_MSG_LR_LINE1 = 35.0f;  //会話ウィンド系の1行の高さ
    static readonly float HEIGHT_MSG_LR_PLUS = 28.0f;  //会話ウィンド系の加算値
    static readonly float TIME_ANM_OPCL = 0.1f;        //アニメーション時間
    /// <summary>
    /// Reciprocal of the animation time, 10, so timer times this value is the remaining fraction,
    /// running from 1 down to 0.
    /// </summary>
    public static readonly float TIME_ANM_OPCL_C = 1.0f / TIME_ANM_OPCL;

    /// <summary>
    /// Only AnmOpen and AnmClose are animated; Display and Hide are resting states in which the
    /// animation steps do nothing.
    /// </summary>
    enum eAnmState
    {
        Hide,
        Display,
        AnmOpen,
        AnmClose,
    }

    //データ
    public Text goTextMsgL;
    public Image goImageMsgL;
    public Text goTextMsgR;
    public Image goImageMsgR;
    bool flagOpenL = false;
    eAnmState anmStateL = eAnmState.Hide;
    float timerMsgL = 0.0f;
    float heightMsgL = 0.0f;
    float heightMsgLStartVal = 0.0f;
    bool flagOpenR = false;
    eAnmState anmStateR = eAnmState.Hide;
    float timerMsgR = 0.0f;
    float heightMsgR = 0.0f;
    float heightMsgRStartVal = 0.0f;
    List<string> listStrL = new List<string>();
    List<string> listStrR = new List<string>();
    /// <summary>
    /// Only the right window checks this, when a clear request arrives.
    /// </summary>
    string nameLastSender = ""; //最後に発言した人

    //ノータッチで処理
    void Update()
    {
        // Animation runs before the timers tick, so a timer that reaches 0 this frame is finished
        // by the next frame's animation step.
        WorkMsgAnmL();
        WorkMsgAnmR();

        WorkTimer();
    }

    //タイマー・処理
    void WorkTimer()
    {
        // Uses scaled time, so with a time scale of 0 an open or close animation holds its current
        // height.
        if (timerMsgL > 0f)
        {
            timerMsgL -= Time.deltaTime;
            if (timerMsgL < 0)
            {
                timerMsgL = 0.0f;
            }
        }

        if (timerMsgR > 0f)
        {
            timerMsgR -= Time.deltaTime;
            if (timerMsgR < 0)
            {
                timerMsgR = 0.0f;
            }
        }
    }

    //会話ウインドウのアニメ
    void WorkMsgAnmL()
    {
        //オープン時
        if (flagOpenL)
        {
            if (anmStateL == eAnmState.AnmClose || anmStateL == eAnmState.AnmOpen)
            {
                float nowHeight;
                // Height moves linearly from the start value at timer 0.1 to the target at timer
                // 0. Example: opening two lines (target 98) with 0.05 left gives 98 + (0 − 98) ×
                // 0.5 = 49.
                if (timerMsgL > 0.0f)
                {
                    //起動アニメ
                    nowHeight = heightMsgL + (heightMsgLStartVal - heightMsgL) * (timerMsgL * TIME_ANM_OPCL_C) * 1.0f;
                    RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, nowHeight);
                }
                else
                {
                    //アニメ終了
                    RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, heightMsgL);
                    timerMsgL = 0.0f;
                    anmStateL = eAnmState.Display;
                    //テキスト入れ
                    string goalMsg = "";
                    // Each stored line passes through InfoMsg.CheckChangeMsg, and the lines are
                    // joined with World.RETURN; an empty list leaves the text empty.
                    if (listStrL.Count > 0)
                    {
                        goalMsg = InfoMsg.CheckChangeMsg(listStrL[0]);
                        for (int i3 = 1; i3 < listStrL.Count; i3++)
                        {
                            goalMsg = goalMsg + World.RETURN + InfoMsg.CheckChangeMsg(listStrL[i3]);
                        }
                    }
                    goTextMsgL.text = goalMsg;
                }
            }
        }
        //クローズ時
        else
        {
            if (anmStateL == eAnmState.AnmClose || anmStateL == eAnmState.AnmOpen)
            {
                float nowHeight;
                // Closing uses the same interpolation, with a target of 0 and the height the
                // window had when the close was requested as the start. Example: 98 with 0.05 left
                // gives 49.
                if (timerMsgL > 0.0f)
                {
                    //起動アニメ
                    nowHeight = heightMsgL + (heightMsgLStartVal - heightMsgL) * (timerMsgL * TIME_ANM_OPCL_C) * 1.0f;
                    RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, nowHeight);
                }
                else
                {
                    //アニメ終了
                    RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, heightMsgL);
                    timerMsgL = 0.0f;
                    anmStateL = eAnmState.Hide;
                }
            }
        }
    }
    /// <summary>
    /// Same steps as the left window, applied to the right window's fields.
    /// </summary>
    void WorkMsgAnmR()
    {
        //オープン時
        if (flagOpenR)
        {
            if (anmStateR == eAnmState.AnmClose || anmStateR == eAnmState.AnmOpen)
            {
                float nowHeight;
                if (timerMsgR > 0.0f)
                {
                    //起動アニメ
                    nowHeight = heightMsgR + (heightMsgRStartVal - heightMsgR) * (timerMsgR * TIME_ANM_OPCL_C) * 1.0f;
                    RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, nowHeight);
                }
                else
                {
                    //アニメ終了
                    RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, heightMsgR);
                    timerMsgR = 0.0f;
                    anmStateR = eAnmState.Display;
                    //テキスト入れ
                    string goalMsg = "";
                    if (listStrR.Count > 0)
                    {
                        goalMsg = InfoMsg.CheckChangeMsg(listStrR[0]);
                        for (int i3 = 1; i3 < listStrR.Count; i3++)
                        {
                            goalMsg = goalMsg + World.RETURN + InfoMsg.CheckChangeMsg(listStrR[i3]); 
                        }
                    }
                    goTextMsgR.text = goalMsg;
                }
            }
        }
        //クローズ時
        else
        {
            if (anmStateR == eAnmState.AnmClose || anmStateR == eAnmState.AnmOpen)
            {
                float nowHeight;
                if (timerMsgR > 0.0f)
                {
                    //起動アニメ
                    nowHeight = heightMsgR + (heightMsgRStartVal - heightMsgR) * (timerMsgR * TIME_ANM_OPCL_C) * 1.0f;
                    RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, nowHeight);
                }
                else
                {
                    //アニメ終了
                    RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
                    trans.sizeDelta = new Vector2(trans.sizeDelta.x, heightMsgR);
                    timerMsgR = 0.0f;
                    anmStateR = eAnmState.Hide;
                }
            }
        }
    }

    //会話ウインドウを設定
    //左
    public void SetMsgL()
    {
        SetMsgL(null);
    }
    /// <summary>
    /// The caller's list is copied, so later changes to it do not affect the window. The text is
    /// blanked first in both branches, and opening snaps the height to 0, even in the middle of an
    /// animation.
    /// </summary>
    public void SetMsgL(List<string> str)
    {
        goTextMsgL.text = "";
        //起動処理
        if (str != null)
        {
            flagOpenL = true;
            listStrL = new List<string>(str);
            heightMsgL = HEIGHT_MSG_LR_LINE1 * listStrL.Count + HEIGHT_MSG_LR_PLUS;  //★行数で更新

            heightMsgLStartVal = 0.0f;
            anmStateL = eAnmState.AnmOpen;
            timerMsgL = TIME_ANM_OPCL;

            RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
            trans.sizeDelta = new Vector2(trans.sizeDelta.x, 0.0f);
        }
        //消去処理
        else
        {
            // Closing shrinks from whatever height the window has now, so a close during an open
            // animation starts from the partial height.
            flagOpenL = false;
            listStrL.Clear();
            heightMsgL = 0.0f;

            RectTransform trans = goImageMsgL.GetComponent<RectTransform>();
            heightMsgLStartVal = trans.sizeDelta.y;
            anmStateL = eAnmState.AnmClose;
            timerMsgL = TIME_ANM_OPCL;
        }
    }

    //右
    public void SetMsgR()
    {
        SetMsgR(null, "");
    }
    /// <summary>
    /// Unlike the left window, the text is blanked only when the call actually opens or closes the
    /// window.
    /// </summary>
    public void SetMsgR(List<string> str, string nameSendre)
    {
        //起動処理
        if (str != null)
        {
            // Stored only when opening; clear requests never change it.
            nameLastSender = nameSendre;

            goTextMsgR.text = "";
            flagOpenR = true;
            listStrR = new List<string>(str);
            heightMsgR = HEIGHT_MSG_LR_LINE1 * listStrR.Count + HEIGHT_MSG_LR_PLUS;  //★行数で更新

            heightMsgRStartVal = 0.0f;
            anmStateR = eAnmState.AnmOpen;
            timerMsgR = TIME_ANM_OPCL;

            RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
            trans.sizeDelta = new Vector2(trans.sizeDelta.x, 0.0f);
        }
        //消去処理
        else
        {
            // An empty name clears the window regardless of sender, and that is what the
            // parameterless SetMsgR sends.
            if (nameLastSender == nameSendre || nameSendre == "") // 最後に送った人から送られたら消す
            {
                goTextMsgR.text = "";
                flagOpenR = false;
                listStrR.Clear();
                heightMsgR = 0.0f;

                RectTransform trans = goImageMsgR.GetComponent<RectTransform>();
                heightMsgRStartVal = trans.sizeDelta.y;
                anmStateR = eAnmState.AnmClose;
                timerMsgR = TIME_ANM_OPCL;
            }
        }
    }

    //表示／消去
    public void ClrAllMsg()
    {
        // Snaps both windows shut without animation; flagOpenL, flagOpenR, the stored lines and
        // nameLastSender are left as they are.
        goTextMsgL.text = "";
        goTextMsgR.text = "";
        RectTransform trans0 = goImageMsgL.GetComponent<RectTransform>();
        trans0.sizeDelta = new Vector2(trans0.sizeDelta.x, 0.0f);
        RectTransform trans1 = goImageMsgR.GetComponent<RectTransform>();
        trans1.sizeDelta = new Vector2(trans1.sizeDelta.x, 0.0f);

        timerMsgL = 0.0f;
        timerMsgR = 0.0f;
        anmStateL = eAnmState.Hide;
        anmStateR = eAnmState.Hide;
    }
}
