using UnityEngine;

/*!
 * @brief 壊れるものやプレイヤーに触れると何かが起こるオブジェクトの制御
 * @brief Control objects that cause something when touched by breakers or players
 */
public class ObjDstHit : MonoBehaviour
{
    public enum eHitTgtTag
    {
        FH,
        CH,
    }
    public eHitTgtTag TgtTag;
    public GameObject goEfcDnf; /*!< @brief 消滅時に使うエフェクト */
    public GameObject seKeyOpen; /*!< @brief Key会得時のSE */

    /*! @brief 反応する相手 */
    private string tgtName;

    /*! @brief 当たって消えるフラグ */
    private bool flagSetKey;

    void Start()
    {
        // TgtTag chooses which tag breaks this object: FH, or Player for CH.
        if (TgtTag == eHitTgtTag.FH)
            tgtName = NameTag.FH;
        else if (TgtTag == eHitTgtTag.CH)
            tgtName = NameTag.Player;
    }

    void Update()
    {
        if (flagSetKey)
            Destroy(gameObject);
    }

    /*!
     * @brief 体同士衝突した時
     * @brief When bodies collide
     */
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == tgtName)
        {
            // The colliding object is destroyed here, but this object is removed in the next
            // Update.
            flagSetKey = true; // 次のフレームで消える
            Instantiate(seKeyOpen, transform.parent);
            // The effect is spawned under the parent at this object's position, so it outlives
            // this object.
            Instantiate(goEfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);

            Destroy(other.gameObject);
            GameInfo.AddScore(GameInfo.SCORE_P_MID);
        }
    }
}
