/*
 * Draws a two-digit number from per-digit prefab objects, or the goNextCInf object when given
 * NUM_INF. The child objects are rebuilt only when the value changes. SetNum destroys the previous
 * digits through DestNums before instantiating new ones under this transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextCtrl : MonoBehaviour
{
    public GameObject goNextCInf;
    public GameObject goNum0;
    public GameObject goNum1;
    public GameObject goNum2;
    public GameObject goNum3;
    public GameObject goNum4;
    public GameObject goNum5;
    public GameObject goNum6;
    public GameObject goNum7;
    public GameObject goNum8;
    public GameObject goNum9;

    public static readonly int NUM_INF = 100;
    private static readonly int NUM_INIT = -1;
    private static readonly Vector3 POS_NUM_INF = new Vector3(5.30f, 2.0f, 0.0f);
    private static readonly Vector3 POS_NUM_1 = new Vector3(5.37f, 2.0f, 0.0f);
    private static readonly Vector3 POS_NUM_10 = new Vector3(5.24f, 2.0f, 0.0f);

    private GameObject goNumKeta10;
    private GameObject goNumKeta1;

    /// <summary>
    /// Starts at -1 so that the first SetNum call always draws, even for 0.
    /// </summary>
    private int numNow = NUM_INIT;

    public void SetNum(int num)
    {
        // Repeated calls with the same value cost nothing; a changed value rebuilds both digits.
        if (num != numNow)
        {
            numNow = num;
            DestNums();

            if (num == NUM_INF)
            {
                // Only goNumKeta1 is assigned here. goNumKeta10 keeps the object destroyed by
                // DestNums, which Unity's == null treats as null, so the next DestNums skips it.
                goNumKeta1 = Instantiate(goNextCInf, POS_NUM_INF, Quaternion.identity, transform);
            }
            else
            {
                // Splits the value into tens and ones. For example, 37 gives 3 at POS_NUM_10 and 7
                // at POS_NUM_1, and 5 gives 0 and 5, so a leading zero digit is drawn.
                int numKeta10 = num / 10;
                int numKeta1 = num % 10;

                goNumKeta10 = Instantiate(GetNumGo(numKeta10), POS_NUM_10, Quaternion.identity, transform);
                goNumKeta1 = Instantiate(GetNumGo(numKeta1), POS_NUM_1, Quaternion.identity, transform);
            }
        }
    }

    private GameObject GetNumGo(int num)
    {
        GameObject retVal;
        // Values 1 to 9 pick their own prefab; every other value, 0 included, falls to the default
        // and gets goNum0.
        switch (num)
        {
            case 9:
                retVal = goNum9;
                break;

            case 8:
                retVal = goNum8;
                break;

            case 7:
                retVal = goNum7;
                break;

            case 6:
                retVal = goNum6;
                break;

            case 5:
                retVal = goNum5;
                break;

            case 4:
                retVal = goNum4;
                break;

            case 3:
                retVal = goNum3;
                break;

            case 2:
                retVal = goNum2;
                break;

            case 1:
                retVal = goNum1;
                break;

            default:
                retVal = goNum0;
                break;
        }

        return retVal;
    }
    private void DestNums()
    {
        if(goNumKeta10 != null)
        {
            DestroyImmediate(goNumKeta10);
        }

        if (goNumKeta1 != null)
        {
            DestroyImmediate(goNumKeta1);
        }
    }
}
