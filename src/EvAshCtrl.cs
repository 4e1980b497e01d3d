/*
 * Builds a character image for a UI canvas. SetImg picks one of two image prefabs by expression,
 * clones it under the given canvas, initialises its UICharCtrl in set or next mode and returns the
 * clone.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvAshCtrl : MonoBehaviour
{
    public Image goAsh01;
    public Image goAsh02;
    public enum EnDiff
    {
        d01_Talk, d02_Doya
    }

    public Image SetImg(EnDiff face, bool next, GameObject canvas)
    {
        UICharCtrl.eMode mode = UICharCtrl.eMode.set;
        if (next == true) { mode = UICharCtrl.eMode.next; }

        Image myImg;
        // Any value other than the two listed falls back to goAsh01.
        switch (face)
        {
            case EnDiff.d01_Talk:
                myImg = goAsh01;
                break;
            case EnDiff.d02_Doya:
                myImg = goAsh02;
                break;
            default:
                myImg = goAsh01;
                break;
        }

        // 生成
        Image work = Instantiate(myImg, Vector3.zero, Quaternion.identity);
        // Passing false keeps the prefab's local layout inside the canvas instead of its world
        // position.
        work.transform.SetParent(canvas.transform, false);
        work.GetComponent<UICharCtrl>().Init(mode);

        return work;
    }

}
