using UnityEngine;

/*!
 * @brief 共通オブジェクトデータ制御
 * @brief Common object data control
 */
public class ObjData : MonoBehaviour
{
    /// <summary>
    /// Direction values: +1 is right and -1 is left. FlagLR holds one of them, and the movement
    /// code here uses 0 for standing still.
    /// </summary>
    public static readonly float FLAG_RIGHT = 1.0f;
    public static readonly float FLAG_LEFT  = -1.0f;

    /*! @brief ゲーム終了時に同期する時 > 背景 */
    public enum SyncBacks
    {
        None, BackB, BackC
    }
    public SyncBacks SyncBack;

    /*! @brief OILayerを固定するかどうかのフラグ */
    public bool constOIL;

    private bool flagLeftEnt = false;
    private bool AsymmetryEnt = false;

    /*! @brief 左向き時のフラグ */
    public bool FlagLeft { get { return flagLeftEnt; } private set { flagLeftEnt = value; } }

    /*! @brief 左右反転を使わずアニメで左右を切り替えるフラグ */
    public bool Asymmetry { get { return AsymmetryEnt; } private set { AsymmetryEnt = value; } }

    /*! @brief 初期位置の保持 */
    public Vector2 PosInit { get; private set; }

    /*! @brief 画像重ね順値の保持 */
    public int OILayer { get; private set; }

    /*! @brief 向いている方向の値 */
    public float FlagLR { get; private set; } = FLAG_RIGHT;

    /*! @brief アニメ変化なし／終了の値 */
    public static readonly int ANM_NONE = -1;
    public static readonly int ANM_END  = -2;

    /*!
     * @brief 算出した Objオブジェクト情報 を適用する
     * @brief Apply the calculated Obj object information
     */
    public void InitData(int oILayar, float posX, float posY)
    {
        InitData(oILayar, posX, posY, false, false);
    }

    public void InitData(int oILayar, float posX, float posY, bool asymmetry, bool left)
    {
        // The sorting order and OILayer change only when constOIL is false and a Renderer exists.
        // Otherwise OILayer keeps its previous value.
        if (constOIL == false)
        {   // Rend系 OI_X の反映
            Renderer rend = transform.GetComponent<Renderer>();
            if (null != rend)
            {
                rend.sortingOrder = oILayar;
                OILayer = oILayar;
            }
        }

        // z is kept, so depth set in the scene stays.
        transform.position = new Vector3(posX, posY, transform.position.z);

        // Asymmetry must be set before SetFlagLeft, because SetDirection reads it to choose
        // between mirroring and animation.
        Asymmetry = asymmetry;
        SetFlagLeft(left);

        PosInit = new Vector2(posX, posY);
    }

    /*!
     * @brief 左右反転の左フラグのセット、セットされた状態のフラグ値のセット
     * @brief Set the left flag for left/right inversion, set the flag value when set
     */
    public void SetFlagLeft(bool value)
    {
        FlagLeft = value;
        FlagLR = FlagLeft ? FLAG_LEFT : FLAG_RIGHT;
        SetDirection();
    }

    /*!
     * @brief ターン動作、左右反転する
     * @brief Turn action, left and right reverse
     */
    public void SetTurn()
    {
        SetFlagLeft(!FlagLeft);
    }

    /*!
     * @brief 左右フラグから画像状態を自動で左右に合わせる
     * @brief Automatically match the image state to Left/Right from Left/Right flag
     */
    private void SetDirection()
    {
        if (false == Asymmetry)
        {   // 反転方式
            // Mirror mode: negative x scale means left. It flips only on a mismatch, so calling it
            // again for the same side changes nothing. A zero scale is never flipped.
            if ((transform.localScale.x < 0 && false == FlagLeft)
             || (transform.localScale.x > 0 && true  == FlagLeft))
                ReverseImage();
        }
        else
        {   // アニメ方式
            Animator ani = GetComponent<Animator>();
            if (null != ani)
            {
                bool leftBefore = ani.GetBool(AnmTrg.LeftFlag);

                ani.SetBool(AnmTrg.LeftFlag, FLAG_LEFT == FlagLR);

                bool leftAfter = ani.GetBool(AnmTrg.LeftFlag);

                // TurnTrigger fires only when LeftFlag actually changed.
                if (leftBefore != leftAfter)
                    ani.SetTrigger(AnmTrg.TurnTrigger);
            }
        }
    }

    /*!
     * @brief X 実行時反転
     * @brief X runtime reversal
     */
    public void ReverseImage()
    {
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    /*!
     * @brief 状態変化
     * @brief Change state
     * @param num -1 none 変化なし Terminator: -2
     */
    public void SetChangeAnm(int num)
    {
        // -1 does nothing, -2 fires EndTrigger, and any other value sets EvtInt before firing
        // EvtTrigger.
        if (num == ANM_NONE)
            return;

        Animator ani = GetComponent<Animator>();

        if (null == ani)
            return;

        if (num == ANM_END)
            ani.SetTrigger(AnmTrg.EndTrigger);
        else
        {
            ani.SetInteger(AnmTrg.EvtInt, num);
            ani.SetTrigger(AnmTrg.EvtTrigger);
        }
    }
}
