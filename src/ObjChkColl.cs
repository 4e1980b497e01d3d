using UnityEngine;

/*!
 * @brief コリジョンを使ってプレイヤー情報を提供クラス
 * @brief Class to provide player information using collision
 */
public class ObjChkColl : MonoBehaviour
{
    private bool flagPL;
    private bool flagAyu;

    private Option.eTroubleshooter ts;

    private GameObject goAyu;

    private CharCtrl ccPL;

    // Start is called before the first frame update
    void Start()
    {
        // Read once, so a later troubleshooter change is not seen. If it is not mayu at Start,
        // PLEX objects are ignored on both enter and exit.
        ts = SysData.GetTroubleshooter();
    }

    /*!
     * @brief トリガーに入ったらフラグオン
     * @brief Flag ON when entering trigger
     */
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagPL = true;
            // The first player CharCtrl found is kept for all later checks.
            if (null == ccPL)
                ccPL = other.gameObject.GetComponent<CharCtrl>();
        }
        else if (other.tag == NameTag.PLEX)
        {   // マユはトラブルシューターなら
            if (ts == Option.eTroubleshooter.mayu)
            {
                AyuCtrl scAyu = other.gameObject.GetComponent<AyuCtrl>();
                if (null != scAyu)
                {
                    flagAyu = true;
                    goAyu = other.gameObject;
                }
            }
        }
    }

    /*!
     * @brief トリガーから出たらフラグオフ
     * @brief Flag off when coming out of trigger
     */
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
            flagPL = false;
        else if (other.tag == NameTag.PLEX)
        {   // マユはトラブルシューターなら
            if (ts == Option.eTroubleshooter.mayu)
            {
                AyuCtrl scAyu = other.gameObject.GetComponent<AyuCtrl>();
                if (null != scAyu)
                    flagAyu = false;
            }
        }
    }

    /*!
     * @brief プレイヤーのフラグを返す
     * @brief Returns the player's flag
     */
    public bool CheckPL()
    {
        // A player inside the trigger still reads as absent while hiding.
        bool ret = flagPL;
        if ((true == ret)
         && (null != ccPL)
         && true == ccPL.FlagHide)
            ret = false;
        return ret;
    }

    /*!
     * @brief マユのフラグを返す
     * @brief Returns the Mayu flag
     */
    public bool CheckAyu()
    {
        bool ret = flagAyu;
        if (ret
         && null != goAyu)
        {
            // Looked up on every call. A null goAyu or a missing CharCtrl leaves the flag as it
            // is.
            CharCtrl cc = goAyu.GetComponent<CharCtrl>();
            if (null != cc
             && cc.FlagHide)
                ret = false;
        }
        return ret;
    }

    public GameObject GrtAyu()
    {
        // Not cleared on exit, so this can return the last Ayu object even after it has left.
        return goAyu;
    }
}
