/*
 * Switches a SpriteRenderer's alpha between SetAlpha and the sprite's original alpha, keeping the
 * original RGB. Init grabs the renderer and its starting colour and then turns the override on.
 * Start runs Init only if nothing has called it earlier.
 */
using UnityEngine;

public class ObjSetAlpha : MonoBehaviour
{
    // この値はアウトゲームで設定しています。
    public float SetAlpha;

    private bool flagInit;
    /// <summary>
    /// Last state applied; it starts false so that the first SetOnOffAlpha(true) from Init takes
    /// effect.
    /// </summary>
    private bool flagOnOld;

    //------------------------------------
    private SpriteRenderer mySpriteRenderer;
    private Color colorDefo;

    //------------------------------------
    public void Init()
    {
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        colorDefo = new Color(
            mySpriteRenderer.color.r,
            mySpriteRenderer.color.g,
            mySpriteRenderer.color.b,
            mySpriteRenderer.color.a
        );

        //----------------------
        SetOnOffAlpha(true);    // 初期値ON

        //----------------------
        flagInit = true;
    }
    private void Start()
    {
        if( !flagInit ){
            Init();
        }
    }
    private void Update()
    {
    }
    public void SetOnOffAlpha(bool flagON)
    {
        // The colour is written only when the requested state differs from the last one, so
        // repeated calls with the same value do nothing.
        if( flagON != flagOnOld){
            if( flagON ){
                mySpriteRenderer.color = new Color(
                    colorDefo.r,
                    colorDefo.g,
                    colorDefo.b,
                    SetAlpha
                );
            }
            else{
                mySpriteRenderer.color = new Color(
                    colorDefo.r,
                    colorDefo.g,
                    colorDefo.b,
                    colorDefo.a
                );
            }

            flagOnOld = flagON;
        }
    }
}
