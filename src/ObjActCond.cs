using UnityEngine;

/*!
 * @brief 特定の条件を満たすならば活性／非活性を入れ替えるコントローラ
 * @brief This controller switch active/inactive by condition
 */
public class ObjActCond : MonoBehaviour
{
    /*! @brief 判別間隔 second */
    private static readonly float TIME_COND = 0.5f;

    /*! @brief 条件 */
    public enum eActCond
    {
        ZeroEnemy, // 敵がゼロになったら
    }
    public eActCond ActCond;
    public GameObject tgtGo;/*!< @brief 条件達成で活性を反比にするゲームオブジェクト */

    /*! @brief 判別間隔タイマー second */
    private float timerCond = TIME_COND;

    /*! @brief 判別を終了しフラグ無し状態にするフラグ */
    private bool flagEnd = false;

    private bool actInit;

    void Start()
    {
        // The target's active state at Start. Once the condition holds, it is set to the opposite,
        // one time only.
        actInit = tgtGo.activeSelf;
    }

    void Update()
    {
        if (false == flagEnd)
        {   // 判別は等間隔処理
            // The timer starts full, so the first check comes TIME_COND after start.
            if (0.0f < timerCond)
                timerCond = timerCond - Time.deltaTime;
            else
            {
                timerCond = TIME_COND;
                if (ActCond == eActCond.ZeroEnemy)
                    CheckZeroEnemy();
            }
        }
    }

    /*!
     * @brief 敵がゼロなら活性を反比にする
     * @brief Switch actve if zero enemy
     */
    private void CheckZeroEnemy()
    {
        bool flagEnemy = false;
        // Looks only at direct children of this object's parent, which includes this object. An
        // enemy is anything with the Enemy tag or on the Enemy layer.
        foreach (Transform child in this.transform.parent)
        {
            if (child.tag == NameTag.Enemy)
            {
                flagEnemy = true;
                break;
            }
            else if (child.gameObject.layer == NameLyr.Enemy)
            {
                flagEnemy = true;
                break;
            }
        }

        if (false == flagEnemy)
        {   // 活性を反比にする
            tgtGo.SetActive(!actInit);
            // No more checks run after the switch, so enemies that appear later do not switch it
            // back.
            flagEnd = true; // 判別終了
        }
    }
}
