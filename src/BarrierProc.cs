/*
 * Each frame this grows the object's uniform scale from zero toward a size chosen by the size
 * field over 0.25 seconds, then sets the scale to zero. A separate 1.44-second countdown then
 * destroys the object, so its sound keeps playing after it has shrunk away. At start the sound
 * volume is scaled by the option setting.
 */
using UnityEngine;

/// <summary>
/// 結界ボール/破壊の結界 個別制御
/// 2021/11/30
/// </summary>
public class BarrierProc : MonoBehaviour
{
    public enum eSize { sizeL, sizeM, sizeS, }
    public eSize size;

    //終了時間
    private static readonly float TIME_END = 0.25f;
    private float timerEnd = TIME_END;

    //音を流して自爆する設定
    private static readonly float TIME_SE = 1.44f;
    private float timerSE = TIME_SE;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<AudioSource>().volume *= Option.GetNumVolumeSE();
    }

    // Update is called once per frame
    void Update()
    {
        //終了時の拡大処理
        if (timerEnd > 0f)
        {
            timerEnd -= Time.deltaTime;

            // For sizeL with 0.125 of 0.25 seconds left, the scale is (1 - 0.5) * 1.25 = 0.625.
            float setSize = (1f - (timerEnd / TIME_END)) * GetEndSize();
            this.transform.localScale = new Vector3(setSize, setSize, setSize);

            if (timerEnd <= 0f)
            {
                this.transform.localScale = Vector3.zero;
            }
        }

        //警報音を止めて自爆
        if (timerSE > 0f)
        {
            timerSE -= Time.deltaTime;
            if(timerSE <= 0)
            {
                //自爆
                DestroyImmediate(this.gameObject);
            }
        }
    }

    /// <summary>
    /// 終了時のサイズ
    /// </summary>
    /// <returns>終了時のサイズ</returns>
    private float GetEndSize()
    {
        // sizeS, and any other value, keeps this default.
        float retSize = 0.625f;
        if(size == eSize.sizeL)
        {
            retSize = 1.25f;
        }
        else if(size == eSize.sizeM)
        {
            retSize = 1f;
        }

        return retSize;
    }
}
