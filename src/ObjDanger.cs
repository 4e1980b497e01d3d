/*
 * Handles physical contact with a danger: a Player gets SetNonMiss(true) while the stored memory
 * is mem07Bns and triggers the game's miss state otherwise, while PLEX or rBox objects touching it
 * are destroyed.
 */
using UnityEngine;

/*!
 * @brief 危険に触れると何かが起こるオブジェクトの制御
 * @brief Control objects that cause something when touched
 */
public class ObjDanger : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == NameTag.Player)
        {
            if (SysData.GetMemory() == MemImgCtrl.EnMem.mem07Bns)
            {
                CharCtrl scCharCtrl = other.gameObject.GetComponent<CharCtrl>();
                scCharCtrl?.SetNonMiss(true);
            }
            else
                GameInfo.SetStateMiss();
        }
        else if ((other.gameObject.tag == NameTag.PLEX)
              || (other.gameObject.tag == NameTag.rBox))
        {   // プレイヤー流体は消す
            Destroy(other.gameObject);
        }
    }
}
