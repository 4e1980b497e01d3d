using UnityEngine;

/*!
 * @brief プレイヤーが左右どちら側にいるかで状態遷移をするためのコントローラ
 * @brief Controller for state transitions depending on whether the player is on the left or right side
 */
public class ObjAnmLR : MonoBehaviour
{
    public enum eMode
    {
        None, // 条件なし
        FacionPL, // プレイヤーの判定で左側反応
        FacionPLifNear, // プレイヤーが近い + プレイヤーの判定で左側反応
    }
    /// <summary>
    /// None does nothing. The other modes also do nothing if no ObjPLSeek is found on this object.
    /// </summary>
    public eMode Mode;

    /*!
     * @brief 反転はスケール変更で
     * @brief Inversion is scale change
     */
    public bool FlagScaleTurn;

    private Animator animator;

    /*! @brief ObjPLSeek スクリプトキャッシュ */
    private ObjPLSeek scObjPLSeek;

    private bool flagInit;

    void Start()
    {
        // In scale mode the animator is never fetched, so every animator call below is reached
        // only when FlagScaleTurn is false.
        if (false == FlagScaleTurn)
            animator = GetComponent<Animator>();

        if (Mode == eMode.FacionPL || Mode == eMode.FacionPLifNear)
        {
            scObjPLSeek = GetComponent<ObjPLSeek>();
            if (null != scObjPLSeek)
                flagInit = true;
        }
    }

    void Update()
    {
        if (true == flagInit)
        {
            if (Mode == eMode.FacionPL)
                WorkFacionPL();
            else if (Mode == eMode.FacionPLifNear)
                WorkFacionPLifNear();
        }
    }

    /*! @brief プレイヤーが左にいるかどうかで Left Right を切り替え */
    private void WorkFacionPL()
    {
        if (scObjPLSeek.CheckPLLeft())
        {   // 左側のプレイヤーの時
            if (false == FlagScaleTurn)
            {
                if (false == animator.GetBool(AnmTrg.LeftFlag)
                 && (false == FlagScaleTurn))
                    animator.SetBool(AnmTrg.LeftFlag, true);
            }
            else
            {
                // Negative x scale means facing left. The sign checks make the flip happen once
                // per change of side, not every frame.
                if (0.0f <= transform.localScale.x)
                    transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }
        else
        {   // 左側にいなかったら
            if (false == FlagScaleTurn)
            {
                if (true == animator.GetBool(AnmTrg.LeftFlag))
                    animator.SetBool(AnmTrg.LeftFlag, false);
            }
            else
            {
                if (0.0f > transform.localScale.x)
                    transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }
    }

    /*! @brief プレイヤーが近い状態なら プレイヤーが左にいるかどうかで Left Right を切り替え */
    private void WorkFacionPLifNear()
    {
        if (false == FlagScaleTurn)
        {   // 近いフラグアニメあり
            // With the animator, facing follows the player only while NearFlag is set. In scale
            // mode it always does.
            if (true == animator.GetBool(AnmTrg.NearFlag))
                WorkFacionPL();
        }
        else
        {   // スケールは近いフラグ無視
            WorkFacionPL();
        }
    }
}
