/*
 * Knocks away any object tagged FH that collides with this body: the FH body gets a random
 * horizontal speed pointing away from this object, this body gets a spin impulse, and a hit
 * effect, a sound object and a small score are added.
 */
using UnityEngine;

/*!
 * @brief 衝突オブジェクトコントロール
 * @brief Collision object control
 */
public class ObjBump : MonoBehaviour
{
    /*! @brief 速度 最小 */
    private static readonly float VEL_MIN    = 2.0f;

    /*! @brief 速度 最大 */
    private static readonly float VEL_MAX    = 4.0f;

    /*! @brief 回転力 */
    private static readonly float SPEED_SPIN = 0.5f;

    public GameObject goEfcHit; /*!< @brief ヒットエフェクト(力強い感じ) */
    public GameObject seBump; /*!< @brief ヒットSE */

    private Rigidbody2D myRigidbody2D;

    void Start()
    {
        myRigidbody2D = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == NameTag.FH)
            workHitFH(other.gameObject);
    }

    /*!
     * @brief FHとあたった時の動作処理
     * @brief Action processing when hitting FH
     */
    private void workHitFH(GameObject fhGo)
    {
        Rigidbody2D fhRigidbody2D = fhGo.GetComponent<Rigidbody2D>();
        if (null != fhRigidbody2D)
        {   // 相手の位置によって跳ね返る方向を変更
            float v = Random.Range(VEL_MIN, VEL_MAX);

            // When the FH is left of this object the speed is negated so it flies left, e.g. Range
            // gives 3.0 with FH at x 1 and this at x 2, so FH velocity X becomes -3.0 while its Y
            // speed is kept.
            if (fhGo.transform.position.x < transform.position.x)
            {
                myRigidbody2D.AddTorque(-SPEED_SPIN, ForceMode2D.Impulse);
                v = -v;
            }
            else
                myRigidbody2D.AddTorque(SPEED_SPIN, ForceMode2D.Impulse);

            fhRigidbody2D.velocity = new Vector2(v, fhRigidbody2D.velocity.y);

            Instantiate(goEfcHit, transform);
            Instantiate(seBump, transform.parent);
            GameInfo.AddScore(GameInfo.SCORE_P_MIN);
        }
    }
}
