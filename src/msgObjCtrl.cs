/*
 * Picks the message number that an ObjMsgCtrl on the same object shows, based on the object's type
 * and the current GameInfo stage and area, and hands it over once in Start. Each WorkObj method is
 * a lookup table that returns 0 when nothing matches. IV objects may hold a second number and
 * switch between the two whenever GameInfo.ControlTgt enters or leaves BefChar or Char; they also
 * resend the current number while their message UI is open and KeySetProc.CheckKeyConf reports
 * true. Board01 objects start with their BoxCollider2D off and switch it on after a short delay.
 */
using UnityEngine;

public class msgObjCtrl : MonoBehaviour
{
    /// <summary>
    /// Selects which lookup Start uses; none disables both Start's setup and all of Update.
    /// </summary>
    public enum eObjType
    {
        none = 0,
        objIV,
        objBoard01, 
        objWarp,
        objKmr,
        objObkN,
        objNon,
        objAnmr,
        objScoreB,
        objKmrB,
    }
    public eObjType type;

    //メッセージ用スクリプト
    private ObjMsgCtrl scObjMsgCtrl;
    /// <summary>
    /// Sentinel meaning the IV object has no second message; any other value in numIVCH turns on
    /// the switching in Update.
    /// </summary>
    private static readonly int NO_CAHNGE_IV = 999;
    //IVのメッセージ格納値(FlagHave)
    private int numIVFH;
    //IVのメッセージ格納値(FlagHaveChange)
    private int numIVCH = NO_CAHNGE_IV;
    //IVのメッセージが変更になるか
    private bool flagCH;
    //IVのメッセージ変更処理用
    private bool flagIVMsgStartCH;
    /// <summary>
    /// Control target seen on the previous frame, compared against the current one to detect a
    /// change.
    /// </summary>
    private GameInfo.CTgt oldTgt;
    //Board1の変更用セット時間
    private static readonly float TIME_WAIT_SET_BOARD = 0.1f;
    //Board1のセット用タイマー
    private float timerWait;

    // Start is called before the first frame update
    void Start()
    {
        // Fetched for every type, but Start and Update use it only when the type is not none.
        scObjMsgCtrl = GetComponent<ObjMsgCtrl>();

        if (type != eObjType.none)
        {
            int numTmp = 0;
            //IV
            if (type == eObjType.objIV)
            {
                // WorkObjIVChange must run before flagIVMsgStartCH is read, since it is the only
                // place that sets that flag.
                numIVFH = WorkObjIV();
                numIVCH = WorkObjIVChange();
                numTmp = numIVFH;
                // In Stage1 areas 0 and 1 the second message is shown from the start; for example,
                // area 1 sends 3 rather than 4.
                if(flagIVMsgStartCH == true)
                {
                    numTmp = numIVCH;
                    flagCH = true;
                }
                else
                {
                    flagCH = false;
                }
                // Seeds oldTgt so that the first Update compares against the target present at
                // Start rather than a default.
                oldTgt = GameInfo.ControlTgt;
            }
            // ボード１
            else if (type == eObjType.objBoard01)
            {
                numTmp = WorkObjBoard01();
                // The collider is kept off for TIME_WAIT_SET_BOARD seconds, and Update turns it
                // back on once the timer runs out.
                timerWait = TIME_WAIT_SET_BOARD;
                GetComponent<BoxCollider2D>().enabled = false;
            }
            // 案内板ゲート
            else if (type == eObjType.objKmr)
            {
                numTmp = WorkObjKmr();
            }
            //ワープポイント
            else if(type == eObjType.objWarp)
            {
                numTmp = WorkObjWarp();
            }
            //案内板未通過
            else if(type == eObjType.objObkN)
            {
                numTmp = WorkObjObkN();
            }
            //Nonキャラ
            else if (type == eObjType.objNon)
            {
                numTmp = WorkObjNon();
            }
            //アナウンサー
            else if(type == eObjType.objAnmr)
            {
                numTmp = WorkObjAnmr();
            }
            //スコアブレードの看板
            else if (type == eObjType.objScoreB)
            {
                numTmp = WorkObjScoreB();
            }
            //きもりボードの看板
            else if (type == eObjType.objKmrB)
            {
                numTmp = WorkObjKmrB();
            }

            // Every non-none type has its own branch above, so numTmp always comes from exactly
            // one lookup.
            scObjMsgCtrl.SetNum(numTmp);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (type != eObjType.none)
        {
            //IV変更時
            if (numIVCH != NO_CAHNGE_IV)
            {
                // For these objects flagCH is recomputed each frame from the current target, so
                // the value set in Start lasts only until the first Update.
                flagCH = false;
                if (GameInfo.ControlTgt == GameInfo.CTgt.BefChar || GameInfo.ControlTgt == GameInfo.CTgt.Char)
                {
                    flagCH = true;
                }

                // flagOldCH applies the same BefChar-or-Char test to the previous frame's target.
                bool flagOldCH = false;
                if(oldTgt == GameInfo.CTgt.BefChar || oldTgt == GameInfo.CTgt.Char)
                {
                    flagOldCH = true;
                }

                // The message changes only on a transition. For example, moving from a target
                // outside BefChar and Char into Char sends numIVCH once, and leaving again sends
                // numIVFH.
                if (flagCH != flagOldCH)
                {
                    int numMsg;
                    if(flagCH == true)
                    {
                        numMsg = numIVCH;
                    }
                    else
                    {
                        numMsg = numIVFH;
                    }
                    scObjMsgCtrl.ChangeMsg(numMsg);
                }

                // Updated every frame, not just on a change, so the next comparison is always
                // against the last frame.
                oldTgt = GameInfo.ControlTgt;
            }

            //IVのフラグ変更時
            if (type == eObjType.objIV && scObjMsgCtrl.flagOnUI == true)
            {
                if (KeySetProc.CheckKeyConf() == true)
                {
                    int numTmp;
                    if (flagCH == true)
                    {
                        numTmp = numIVCH;
                    }
                    else
                    {
                        numTmp = numIVFH;
                    }
                    scObjMsgCtrl.ChangeMsg(numTmp);
                }
            }
            else if (type == eObjType.objBoard01)
            {
                // Counts down with Time.deltaTime; 0.1 s is about six frames at 60 fps. Once the
                // timer reaches zero the collider is enabled, and timerWait stays at or below
                // zero, so this branch does nothing further.
                if (timerWait > 0.0f)
                {
                    timerWait -= Time.deltaTime;
                    if(timerWait <= 0.0f)
                    {
                        GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
            }
        }
    }

    //引数設定処理
    //IV
    int WorkObjIV()
    {
        // Stage1 areas 0 to 4 map to 1, 4, 6, 9 and 13. The two later checks are separate ifs, but
        // they test other stages, so at most one of them sets the value.
        int retVal = 0;

        if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            if(GameInfo.AreaNum == 0)
            {
                retVal = 1;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 4;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 6;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 9;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 13;
            }
        }
        // Stage4 area 7 gives 7, and Stage6 area 2 below gives 3.
        if (GameInfo.StageNum == GameInfo.SNum.Stage4 && GameInfo.AreaNum == 7)
        {
            retVal = 7;
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage6 && GameInfo.AreaNum == 2)
        {
            retVal = 3;
        }

        return retVal;
    }

    //IV変化後
    int WorkObjIVChange()
    {
        // Starts at the sentinel, so any stage and area not listed leaves the IV without a second
        // message.
        int retVal = NO_CAHNGE_IV;

        if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
                // Only Stage1 areas 0 and 1 set flagIVMsgStartCH; areas 2 and 3 have a second
                // message but begin on the first.
                flagIVMsgStartCH = true;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 3;
                flagIVMsgStartCH = true;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 7;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 10;
            }
        }

        return retVal;
    }

    //ボード1
    int WorkObjBoard01()
    {
        // One table per stage, keyed by area; unlisted areas and stages return 0, so Stage2 area
        // 4, for example, gives 0.
        int retVal = 0;

        if(GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 2;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 11;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 14;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 15;
            }
            else if (GameInfo.AreaNum == 7)
            {
                retVal = 18;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 21;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage2)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 1;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 7;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 11;
            }
            else if (GameInfo.AreaNum == 6)
            {
                retVal = 12;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 15;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 16;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
        {
            // Stage3 area 0 maps explicitly to 0, the same value the fallback gives.
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 1;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 2;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 6)
            {
                retVal = 6;
            }
            else if (GameInfo.AreaNum == 7)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 11;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
        {
            // Stage4 skips areas 1, 3, 5 and 6, which fall back to 0.
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 3;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 7)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 10;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 11;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 2;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 3;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 4;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 6;
            }
            else if (GameInfo.AreaNum == 6)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 10;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 11;
            }
        }
        else if(GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            // Stage6 lists only areas 1, 6, 8 and 9.
            if (GameInfo.AreaNum == 1)
            {
                retVal = 2;
            }
            else if (GameInfo.AreaNum == 6)
            {
                retVal = 11;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 15;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 18;
            }
        }
        else if(GameInfo.StageNum == GameInfo.SNum.Stage7)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
            }
            else if (GameInfo.AreaNum == 2)
            {
                retVal = 2;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 3;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 4;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 7;
            }
            else if (GameInfo.AreaNum == 6)
            {
                retVal = 9;
            }
            else if (GameInfo.AreaNum == 7)
            {
                retVal = 10;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 12;
            }
        }

        return retVal;
    }

    // ワープポイント
    int WorkObjWarp()
    {
        int retVal = 0;

        // The stage checks are separate ifs, but each tests a different stage, so only one of them
        // can set the value.
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 2;
            }
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            if (GameInfo.AreaNum == 8)
            {
                retVal = 19;
            }
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage3)
        {
            if (GameInfo.AreaNum == 8)
            {
                retVal = 10;
            }
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            if (GameInfo.AreaNum == 5)
            {
                retVal = 7;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 14;
            }
        }

        return retVal;
    }

    // Kmr（キ・モリ）
    int WorkObjKmr()
    {
        int retVal = 0;

        // Every stage except Stage5 returns one number regardless of area; Stage5 depends on area
        // 6 or 9 and gives 0 elsewhere.
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            retVal = 1;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            retVal = 12;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage2)
        {
            retVal = 6;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
        {
            retVal = 9;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
        {
            retVal = 12;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            if (GameInfo.AreaNum == 6)
            {
                retVal = 9;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 13;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            retVal = 12;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
        {
            retVal = 5;
        }

        return retVal;
    }

    //未通行の案内板
    int WorkObjObkN()
    {
        int retVal = 0;

        // Home gives 3 and Stage5 gives 16 for any area; Stage4 needs area 3 or 8.
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            retVal = 3;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
        {
            if (GameInfo.AreaNum == 3)
            {
                retVal = 4;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 9;
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            retVal = 16;
        }

        return retVal;
    }

    //Nonキャラ
    int WorkObjNon()
    {
        int retVal = 0;

        // Home area 0 gives 0, the same as the fallback, so only area 1 changes the result for
        // Home.
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 0;
            }
            else if (GameInfo.AreaNum == 1)
            {
                retVal = 19;
            }
        }
        // A separate if from the Home check; Stage5 areas 0 and 9 give 1 and 12.
        if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            if (GameInfo.AreaNum == 0)
            {
                retVal = 1;
            }
            else if (GameInfo.AreaNum == 9)
            {
                retVal = 12;
            }
        }

        return retVal;
    }
    
    //Anmr（アナウンサー）
    int WorkObjAnmr()
    {
        int retVal = 0;

        // Only Stage6 areas 2 and 4 give a nonzero number.
        if(GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            if(GameInfo.AreaNum == 2)
            {
                retVal = 5;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 8;
            }
        }

        return retVal;
    }

    //きもりボードの看板
    int WorkObjKmrB()
    {
        int retVal = 0;

        // Home gives 1 for any area; Stage7 gives 6, 8 or 13 for areas 4, 5 and 8.
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            retVal = 1;
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
        {
            if(GameInfo.AreaNum == 4)
            {
                retVal = 6;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 8;
            }
            else if (GameInfo.AreaNum == 8)
            {
                retVal = 13;
            }
        }

        return retVal;
    }

    //スコアブレードの看板
    int WorkObjScoreB()
    {
        int retVal = 0;

        // Only Stage6 areas 2 to 5 are listed, mapping to 4, 6, 7 and 10.
        if (GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            if (GameInfo.AreaNum == 2)
            {
                retVal = 4;
            }
            else if (GameInfo.AreaNum == 3)
            {
                retVal = 6;
            }
            else if (GameInfo.AreaNum == 4)
            {
                retVal = 7;
            }
            else if (GameInfo.AreaNum == 5)
            {
                retVal = 10;
            }
        }

        return retVal;
    }
}
