/*
 * Records the object's world rotation at Start and writes it back every Update, cancelling any
 * rotation applied in between.
 */
using UnityEngine;

public class ObjRTTStatic : MonoBehaviour
{
    // オプジェクトの絶対角度を固定する。
    // 開始と同時に、取得した値で固定化する。

    private Quaternion initRtt; // 初期角度


    private void Start()
    {
        initRtt = gameObject.transform.rotation;
    }
    private void Update()
    {
        gameObject.transform.rotation = initRtt;
    }
}
