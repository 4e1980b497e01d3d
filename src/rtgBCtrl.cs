/*
 * Plays a timed opening: 0.5 s after start it spawns Pi_rtg, shakes the main camera at 1.6 s and
 * 2.8 s, and switches to the Stage3 BGM at 4.5 s. One timer drives the events, each fired once
 * through its flag. Setting the timer to -1 after the BGM change stops all further work, and none
 * of it is gated on GameInfo.State.
 */
using UnityEngine;

public class rtgBCtrl : MonoBehaviour
{
    static readonly float TIME_START            = 0.5f;                 // 開始
    static readonly float TIME_CHANGE_BGM       = 4                         + TIME_START; // ボスBGMに変更(演出4秒後)
    static readonly float TIME_CS_1             = 1.1f                      + TIME_START;    // 1回目のカメラシェイク
    static readonly float TIME_CS_2             = 2.3f                      + TIME_START;    // 2回目のカメラシェイク

    ObjShake    scObjShake;     // 「ObjShake」のキャッシュ

    public GameObject Pi_rtg;

    private float timer;        // 演出時間
    private bool flagStart, flagCS1, flagCS2, flagChangeBGM;    // 演出開始、1回目・2回目のカメラシェイク、BGM変更
    // Start is called before the first frame update
    void Start()
    {
        scObjShake  = Camera.main.GetComponent<ObjShake>();

        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // タイマーを進める
        if(timer >= 0)
        {
            timer += Time.deltaTime;

            if(!flagStart && timer >= TIME_START)
            {
                Instantiate(Pi_rtg, transform.parent);
                flagStart = true;
            }

            // Because of the else-if chain, at most one of the shakes or the BGM change fires per
            // frame, in that order.
            if(!flagCS1 && timer >= TIME_CS_1)
            {
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                flagCS1 = true;
            }
            else if(!flagCS2 && timer >= TIME_CS_2)
            {
                scObjShake.DamegeShake(ObjShake.Impacts.mid);
                flagCS2 = true;
            }
            else if(!flagChangeBGM && timer >= TIME_CHANGE_BGM)
            {
                GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().StartBGMNormal(GameInfo.SNum.Stage3);
                timer = -1;
            }
        }
    }
}
