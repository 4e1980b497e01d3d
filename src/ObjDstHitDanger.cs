using UnityEngine;

/*!
 * @brief ターゲットヒットデンジャー
 * @brief Target hit danger
 * @details 危険物に触れたら消える
 *          Disappears when touching a danger object
 */
public class ObjDstHitDanger : MonoBehaviour
{
    /*! @brief Hit 着弾 */
    private bool flagHit;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removed on the first Update after touching an ObjDanger body or an ObjDangerIsTri
        // trigger. Other colliders are ignored.
        if (flagHit)
            DestroyImmediate(gameObject);
    }

    /*!
     * @brief 体同士衝突した時
     * @brief When bodies collide
     */
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (null != other.gameObject.GetComponent<ObjDanger>())
            flagHit = true;
    }

    /*!
     * @brief triggerContact
     * @brief triggerContact
     */
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (null != other.gameObject.GetComponent<ObjDangerIsTri>())
            flagHit = true;
    }
}
