/*
 * Trigger counterpart of ObjDanger: a Player entering gets SetNonMiss(true) when the stored memory
 * is mem07Bns, otherwise the miss state is set; PLEX objects are destroyed, and rBox is not
 * handled here.
 */
using UnityEngine;

/*!
 * @brief 危険に触れると何かが起こるのトリガー版
 * @brief Trigger version of what happens when you touch danger.
 */
public class ObjDangerIsTri : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == NameTag.Player)
        {
            if (SysData.GetMemory() == MemImgCtrl.EnMem.mem07Bns)
            {
                CharCtrl scCharCtrl = other.GetComponent<CharCtrl>();
                scCharCtrl?.SetNonMiss(true);
            }
            else
                GameInfo.SetStateMiss();
        }
        else if (other.gameObject.tag == NameTag.PLEX)
        {   // プレイヤー流体は消す
            Destroy(other.gameObject);
        }
    }
}
