using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ボールの破壊数表示の制御
/// 2021/10/01
/// </summary>
public class BallBdCtrl : MonoBehaviour
{
    public GameObject keta1;
    public GameObject mugen;
    private SetNumCtrl scKeta1;
    int oldScore;

    // Start is called before the first frame update
    void Start()
    {
        scKeta1 = keta1.GetComponent<SetNumCtrl>();
        scKeta1.Init(0);
        // With an infinite count, the digit object is hidden. It is still updated, only out of
        // sight.
        if (GameInfo.CountFH == GameInfo.NUM_MUGEN)
        {
            mugen.SetActive(true);
            keta1.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // oldScore starts at 0, so a starting count of 0 causes no update; Init(0) already shows
        // it.
        if (GameInfo.CountFH != oldScore)
        {
            oldScore = GameInfo.CountFH;
            SetCount(oldScore);
        }
    }

    /// <summary>
    /// 表示する数を更新
    /// </summary>
    /// <param name="num">数字</param>
    private void SetCount(int num)
    {
        int tempNum = num;

        // Only the ones digit is shown. Example: 23 shows 3.
        scKeta1.SetNum(tempNum % 10);
        tempNum = tempNum / 10;
    }
}
