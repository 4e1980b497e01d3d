/*
 * Controls a fired player projectile: Init sets its velocity and lifetime from pSpeed, pTime and
 * the held up/down keys, Update counts that lifetime down and destroys the object when it ends,
 * and touching a Wall destroys it early.
 */
using UnityEngine;

/*!
 * @brief プレイヤーの飛ばす炎コントロール
 * @brief Player's bullet control
 */
public class ngamCtrl : MonoBehaviour
{
    public float pSpeed;
    public float pTime;
    
    private Rigidbody2D rigid2D;

    /*! @brief 消去までの時間 second */
    private float timerDel;

    /*! @brief 時間が来たら消す */
    private void Update()
    {
        // timerDel starts at zero, so without an Init call the object is destroyed on its first
        // Update.
        if (0.0f < timerDel)
        {
            timerDel = timerDel - Time.deltaTime;
            return;
        }

        DestroyImmediate(gameObject);
    }

    /*!
     * @brief 初期化
     * @brief Init
     */
    public void Init(bool flagleft)
    {
        rigid2D = this.GetComponent<Rigidbody2D>();

        if (null == rigid2D)
        {
            // Without a Rigidbody2D the timer stays zero, so the next Update destroys the object.
            timerDel = 0.0f;
            return;
        }

        float fVx = pSpeed;
        float fVy = 0.7f;
        if (true == flagleft)
        {
            fVx *= -1;
            transform.localScale = new Vector3(transform.localScale.x * -1.0f, transform.localScale.y, transform.localScale.z);
        }

        // Example with pSpeed 10 fired right: holding up gives velocity (8, 9.2), holding down
        // gives (8, -7.3), neither gives (10, 0.7).
        if (true == InfoKey.PressUp)
        {
            fVy += pSpeed * 0.85f;
            fVx *= 0.8f;
        }
        else if (true == InfoKey.PressDown)
        {
            fVy += pSpeed * -0.8f;
            fVx *= 0.8f;
        }
        rigid2D.velocity = new Vector2(fVx, fVy);
        timerDel = pTime;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Wall)
        {   // プレイヤー弾は壁にぶつかったら消す
            Destroy(gameObject);
        }
    }
}
