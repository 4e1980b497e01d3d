/*
 * Acts as a wall that removes penetrating attack objects entering its trigger: on each entry it
 * reads the ObjEfc kind of the entering object and destroys it only when that kind matches the
 * filter chosen in Type.
 */
using UnityEngine;

/*!
 * @brief 貫通炎消し用カベクラス
 * @brief Penetration eraser class
 */
public class ObjAntiPenet : MonoBehaviour
{
    public enum eAntiType
    {
        AntiEfcP,
        AntiEfcE,
        AntiBoth,
    }
    public eAntiType Type;

    void OnTriggerEnter2D(Collider2D other)
    {
        ObjEfc scObjEfc = other.gameObject.GetComponent<ObjEfc>();
        if (null != scObjEfc)
        {
            ObjEfc.eKind kind = scObjEfc.GetKind();

            // AntiBoth removes either penetrating kind; objects of any other kind, or without
            // ObjEfc, pass untouched.
            if (Type == eAntiType.AntiBoth)
            {
                if (kind == ObjEfc.eKind.AtkP_penet
                 || kind == ObjEfc.eKind.AtkE_penet)
                    Destroy(other.gameObject);
            }
            else if (Type == eAntiType.AntiEfcE)
            {
                if (kind == ObjEfc.eKind.AtkE_penet)
                    Destroy(other.gameObject);
            }
            else if (Type == eAntiType.AntiEfcP)
            {
                if (kind == ObjEfc.eKind.AtkP_penet)
                    Destroy(other.gameObject);
            }
        }
    }
}
