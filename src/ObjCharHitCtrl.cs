using UnityEngine;

/*!
 * @brief キャラクタが当たったかどうかのフラグを管理するクラス
 * @brief Class to manage flags indicating whether a character has been hit
 */
public class ObjCharHitCtrl : MonoBehaviour
{
    /*! @brief キャラクタが当たった時のフラグ */
    public bool flagHitCH { get; private set; } = false;

    /*! @brief キャラクタが当たった時の相手ゲームオブジェクト */
    public GameObject HitGO { get; private set; } = null;

    /*! @brief FHが当たった時のフラグ */
    public bool flagHitFH { get; private set; } = false;

    /*! @brief FHが当たった時の相手ゲームオブジェクト */
    public GameObject HitGOFH { get; private set; } = null;

    /// <summary>
    /// Flags are latched: set on entry and never cleared on exit, so a reader must call the Clear
    /// methods. PLEX counts as a character hit only when it has AyuCtrl.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagHitCH = true;
            HitGO = other.gameObject;
        }
        else if (other.tag == NameTag.PLEX)
        {   // マユは含める
            AyuCtrl scAyu = other.gameObject.GetComponent<AyuCtrl>();
            if (null != scAyu)
            {
                flagHitCH = true;
                HitGO = other.gameObject;
            }
        }
        else if (other.tag == NameTag.FH)
        {
            flagHitFH = true;
            HitGOFH = other.gameObject;
        }
    }

    /*!
     * @brief 当たったを外部でフラグを消す用
     * @brief To erase the flag when you hit it outside
     */
    public void ClearFlagHitCH()
    {
        // Only the flag is reset; HitGO keeps the last object.
        flagHitCH = false;
    }

    /*!
     * @brief FHが当たったを外部でフラグを消す用
     * @brief To erase the flag when FH hits it outside
     */
    public void ClearFlagHitFH()
    {
        flagHitFH = false;
    }
}
