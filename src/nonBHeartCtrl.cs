using UnityEngine;

/// <summary>
/// Heart weak point; nonBCtrl notices its destruction when the reference becomes null.
/// </summary>
public class nonBHeartCtrl : BaseEnemy {

    // 定数
    // HP
    private static readonly float HP_MAX = 10f;

    // Use this for initialization
    void Start () {
        Init(HP_MAX);
    }

    // Update is called once per frame
    void Update () {
        // Destroyed immediately so nonBCtrl sees null in the same frame.
        if (GameInfo.State == GameInfo.States.Game && hp <= 0) {
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
            DestroyImmediate(gameObject);
        }
    }
}
