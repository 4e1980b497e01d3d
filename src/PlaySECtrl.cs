/*
 * Plays an effect starting at timeStartOffset, scales it by the SE option volume, and destroys its
 * own object after timePlay minus timeStartOffset seconds of unscaled time.
 */
using UnityEngine;

public class PlaySECtrl : MonoBehaviour
{
    //参照
    public float timePlay = 0f;
    public float timeStartOffset = 0f;

    float timeEnd = 0f;

    float upTimer = 0f;

    //・ゲーム開始前準備処理
    void Start()
    {
        //参照の参照
        AudioSource audioSourcel = GetComponent<AudioSource>();

        //音の開始位置を設定
        audioSourcel.time = timeStartOffset;
        timeEnd = timePlay - timeStartOffset;


        // 音の値を設定依存に
        audioSourcel.volume = audioSourcel.volume * Option.GetNumVolumeSE();
    }

    // 毎フレーム毎の処理
    void Update()
    {
        // The check runs before this frame's time is added. Example: timePlay 3 and offset 1
        // destroy the object on the first frame after more than 2 seconds have passed, even while
        // time is paused.
        if (upTimer > timeEnd)
        {
            DestroyImmediate(gameObject);
        }

        upTimer += Time.unscaledDeltaTime;
    }
}
