/*
 * Moves its game object straight up each frame and then either back down or off the top, depending
 * on which Init overload ran, and destroys itself when the path ends or when the object passed to
 * Init no longer exists. Without an Init call, goRtg stays null and the first Update destroys the
 * object.
 */
using UnityEngine;

public class rtgSawCtrl : MonoBehaviour
{
    private float speed;                      //移動速度
    /// <summary>
    /// Turning height set only by the three-argument Init; the two-argument Init leaves it at 0, so
    /// the slowdown there starts once y reaches 0.
    /// </summary>
    private float posYRtn;
    private static readonly float POSY_TOP = 4.0f;
    /// <summary>
    /// True only after the two-argument Init; it picks the rise-and-leave path over the
    /// rise-and-return path.
    /// </summary>
    private bool flagAtkPL;
    private GameObject goRtg;

    private enum eMoveKind
    {
        None,
        MoveU,
        MoveD,
    }
    private eMoveKind moveKind = eMoveKind.MoveU;
    
    public void Init(GameObject _goRtg,float _speed,float _posYRtn)
    {
        goRtg = _goRtg;
        speed = _speed;
        posYRtn = _posYRtn;
    }
    public void Init(GameObject _goRtg, float _speed)
    {
        goRtg = _goRtg;
        speed = _speed;
        flagAtkPL = true;
    }
    void Update()
    {
        if (goRtg == null)
        {
            Object.DestroyImmediate(this.gameObject);
            return;
        }
        
        if (moveKind == eMoveKind.MoveU)
        {
            float mov = Time.deltaTime * speed;
            //戻りがけだけ遅く
            if (flagAtkPL && this.transform.position.y >= posYRtn)
            {
                mov = Time.deltaTime * speed * 0.5f;
            }
            this.transform.position = new Vector3(this.transform.position.x,
                this.transform.position.y + mov,
                this.transform.position.z);
            if (flagAtkPL)
            {
                if (this.transform.position.y >= POSY_TOP)
                {
                    Object.DestroyImmediate(this.gameObject);
                }
            }
            else
            {
                if (this.transform.position.y >= posYRtn)
                {
                    moveKind = eMoveKind.MoveD;
                }
            }
        }
        else if (moveKind == eMoveKind.MoveD)
        {
            // The descent runs at twice the rising speed until the height falls to
            // rtgCtrl.POSY_BTM.
            float mov = Time.deltaTime * (speed * 2.0f);
            this.transform.position = new Vector3(this.transform.position.x,
                this.transform.position.y - mov,
                this.transform.position.z);
            if (this.transform.position.y <= rtgCtrl.POSY_BTM)
            {
                moveKind = eMoveKind.None;
                Object.DestroyImmediate(this.gameObject);
            }
        }
    }
}
