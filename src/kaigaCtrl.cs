/*
 * Shows one of eight stage objects chosen from a stage number and hides the one shown before. It
 * then turns coinStar on or off depending on whether SysData reports every coin collected for that
 * stage. The current choice is kept in nowkaiga, so only a change of target toggles the stage
 * objects.
 */
using UnityEngine;

public class kaigaCtrl : MonoBehaviour
{
    public enum eStg
    {
        init,
        stg00,
        stg01,
        stg02,
        stg03,
        stg04,
        stg05,
        stg06,
        stg07,
    }

    public GameObject stg00;
    public GameObject stg01;
    public GameObject stg02;
    public GameObject stg03;
    public GameObject stg04;
    public GameObject stg05;
    public GameObject stg06;
    public GameObject stg07;

    public GameObject coinStar;

    /// <summary>
    /// This defaults to init, so the first call always counts as a change and deactivates stg00
    /// through the else branch before activating the target.
    /// </summary>
    private eStg nowkaiga;

    void Start()
    {

    }

    public void SetKaiga(GameInfo.SNum stgNum)
    {
        // Stage numbers other than Stage1 to Stage7 fall through to stg00.
        eStg tgt = eStg.stg00;;

        if (stgNum == GameInfo.SNum.Stage1)
        {
            tgt = eStg.stg01;
        }
        else if (stgNum == GameInfo.SNum.Stage2)
        {
            tgt = eStg.stg02;
        }
        else if (stgNum == GameInfo.SNum.Stage3)
        {
            tgt = eStg.stg03;
        }
        else if (stgNum == GameInfo.SNum.Stage4)
        {
            tgt = eStg.stg04;
        }
        else if (stgNum == GameInfo.SNum.Stage5)
        {
            tgt = eStg.stg05;
        }
        else if (stgNum == GameInfo.SNum.Stage6)
        {
            tgt = eStg.stg06;
        }
        else if (stgNum == GameInfo.SNum.Stage7)
        {
            tgt = eStg.stg07;
        }

        // If the target is unchanged, no objects are toggled, but the coin check below still runs.
        if (nowkaiga != tgt)
        {
            // 変更前待避
            if (nowkaiga == eStg.stg01)
            {
                stg01.SetActive(false);
            }
            else if (nowkaiga == eStg.stg02)
            {
                stg02.SetActive(false);
            }
            else if (nowkaiga == eStg.stg03)
            {
                stg03.SetActive(false);
            }
            else if (nowkaiga == eStg.stg04)
            {
                stg04.SetActive(false);
            }
            else if (nowkaiga == eStg.stg05)
            {
                stg05.SetActive(false);
            }
            else if (nowkaiga == eStg.stg06)
            {
                stg06.SetActive(false);
            }
            else if (nowkaiga == eStg.stg07)
            {
                stg07.SetActive(false);
            }
            else
            {
                // This else branch covers both stg00 and init.
                stg00.SetActive(false);
            }

            // それから変更
            nowkaiga = tgt;

            if (nowkaiga == eStg.stg01)
            {
                stg01.SetActive(true);
            }
            else if (nowkaiga == eStg.stg02)
            {
                stg02.SetActive(true);
            }
            else if (nowkaiga == eStg.stg03)
            {
                stg03.SetActive(true);
            }
            else if (nowkaiga == eStg.stg04)
            {
                stg04.SetActive(true);
            }
            else if (nowkaiga == eStg.stg05)
            {
                stg05.SetActive(true);
            }
            else if (nowkaiga == eStg.stg06)
            {
                stg06.SetActive(true);
            }
            else if (nowkaiga == eStg.stg07)
            {
                stg07.SetActive(true);
            }
            else
            {
                stg00.SetActive(true);
            }
        }

        // The coin star is rechecked on every call, so it follows save data that may have changed
        // even when the stage is the same.
        CheckCoin(stgNum);
    }

    public void CheckCoin(GameInfo.SNum sNum)
    {
        // The stage number is cast to int for the lookup, so it relies on the enum's numeric
        // values.
        if (SysData.ThisData.CheckGetCoinAll((int)sNum))
        {
            coinStar.SetActive(true);
        }
        else
        {
            coinStar.SetActive(false);
        }
    }

}
