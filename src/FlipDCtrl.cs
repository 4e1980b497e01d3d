/*
 * Runs a flipper that does nothing until SetFlagGet is called; after that it swings on the up key
 * like the other flipper. Instead of colliding, it uses triggers to track Efc-tagged objects that
 * are either ObjEfc of kind AtkE or AtkE_penet, or that carry ObjDangerIsTri. A key press launches
 * every tracked object, and an object entering while the flipper rises is launched at once. A
 * launch keeps 80% of the x velocity, sets y to 7, and plays one of two sounds depending on
 * whether the object has ObjEfc.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlipDCtrl : MonoBehaviour
{
    public GameObject seFlip;
    public GameObject seKakin01;
    public GameObject seKakin02;
    public bool FlagLeft;

    public enum eKind
    {
        none,
        up,
        keep,
        down,
    }

    public enum eRefrec
    {
        none,
        efc,    // efc反射
        danger  // 触ると危険なオブジェクト反射
    }

    private eKind kind;

    static private readonly int RTT_DOWN = 315;
    static private readonly int RTT_UP = 45;
    static private readonly int RTT_SPEED_UP = 500;

    /// <summary>
    /// Every launch sets the y velocity to this same value, whatever the hit position.
    /// </summary>
    static private readonly float VEL_Y = 7.0f;

    private Dictionary<string, GameObject> DictHitEfc = new Dictionary<string, GameObject>();

    private float rttDown = RTT_DOWN;
    private float rttUp = RTT_UP;
    private float speed = RTT_SPEED_UP;

    /// <summary>
    /// flagGet stays false until SetFlagGet is called. Until then Update does nothing, and the
    /// flipper stays at the rest angle set in Start.
    /// </summary>
    private bool flagGet;

    void Start()
    {
        if (FlagLeft)
        {
            rttDown = RTT_UP;
            rttUp = RTT_DOWN;
            speed *= -1; // 回転方向変更
        }

        transform.rotation = Quaternion.Euler(0, 0, rttDown);
    }

    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game && flagGet)
        {
            CheckKeyInput();
            WorkFlip();
        }
    }

    private void CheckKeyInput()
    {
        // イベント中は実行しない
        if (GameInfo.ControlTgt == GameInfo.CTgt.Char || GameInfo.ControlTgt == GameInfo.CTgt.FH)
        {
            if (InfoKey.OnUp)
            {
                kind = eKind.up;

                // SE
                Instantiate(seFlip, this.transform.parent);

                List<string> list = new List<string>();
                List<string> listDel = new List<string>();

                // Key lists are used for the same reason as before: the dictionary cannot be
                // changed inside its own foreach. Destroyed entries, which equal null in Unity,
                // are removed after the launches.
                foreach (KeyValuePair<string, GameObject> entry in DictHitEfc)
                {
                    if (entry.Value != null)
                    {
                        list.Add(entry.Key);
                    }
                    else
                    {
                        listDel.Add(entry.Key);
                    }
                }

                foreach (string key in list)
                {
                    workHitFlip(DictHitEfc[key]);
                }

                foreach (string key in listDel)
                {
                    DictHitEfc.Remove(key);
                }
            }
        }
    }

    private void WorkFlip()
    {
        if (kind == eKind.up) // 上昇
        {
            transform.Rotate(new Vector3(0, 0, speed) * Time.deltaTime);

            // 上昇終了かどうか
            if (CheckEndUp())
            {
                transform.rotation = Quaternion.Euler(0, 0, rttUp);

                // Holding the key keeps the flipper at the up angle with kind still up, so
                // triggers entering during the hold are launched.
                if (!InfoKey.PressUp)
                {
                    kind = eKind.down;
                }
            }
        }
        else if (kind == eKind.down)    // 下降
        {
            transform.Rotate(new Vector3(0, 0, -speed) * Time.deltaTime);

            // 下降終了かどうか
            if (CheckEndDown())
            {
                transform.rotation = Quaternion.Euler(0, 0, rttDown);
                kind = eKind.none;
            }
        }
    }

    private bool CheckEndUp()
    {
        bool ret = false;

        if (!FlagLeft)
        {
            // ・終了角度を過ぎている
            if (transform.localEulerAngles.z >= rttUp
                && transform.localEulerAngles.z < (rttUp + 180))
            {
                ret = true;
            }
        }
        else    // FLIP_L
        {
            // ・終了角度を過ぎている
            if (transform.localEulerAngles.z <= rttUp
                && transform.localEulerAngles.z > (rttUp - 180))
            {
                ret = true;
            }
        }

        return ret;
    }

    private bool CheckEndDown()
    {
        bool ret = false;

        if (!FlagLeft)
        {
            // ・終了角度を過ぎている
            if (transform.localEulerAngles.z <= rttDown
                && transform.localEulerAngles.z > (rttDown - 180))
            {
                ret = true;
            }
        }
        else    // FLIP_L
        {
            // ・終了角度を過ぎている
            if (transform.localEulerAngles.z >= rttDown
                && transform.localEulerAngles.z < (rttDown + 180))
            {
                ret = true;
            }
        }

        return ret;
    }

    public void SetFlagGet()
    {
        flagGet = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only marks whether the object qualifies; it does not affect whether the flipper is active.
        bool flagOK = false;
        // An Efc-tagged object with ObjEfc qualifies only for the two attack kinds. One without
        // ObjEfc qualifies only if it has ObjDangerIsTri.
        if (other.gameObject.tag == NameTag.Efc)
        {
            ObjEfc objEfc = other.gameObject.GetComponent<ObjEfc>();
            if (objEfc != null)
            {
                ObjEfc.eKind kindEfc = objEfc.GetKind();
                if (kindEfc == ObjEfc.eKind.AtkE || kindEfc == ObjEfc.eKind.AtkE_penet)
                {
                    flagOK = true;
                }
            }
            else
            {
                if (other.gameObject.GetComponent<ObjDangerIsTri>() != null)
                {
                    flagOK = true;
                }
            }
        }

        if (flagOK)
        {
            // Keyed by name, so a second object with an existing name is neither stored nor
            // replaces the first.
            if (!DictHitEfc.ContainsKey(other.gameObject.name))
            {
                DictHitEfc.Add(other.gameObject.name, other.gameObject);
            }

            if (kind == eKind.up)
            {
                workHitFlip(other.gameObject);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Exit removes by tag and name without re-checking kind. The guard makes names that were
        // never stored a no-op.
        if (other.gameObject.tag == NameTag.Efc)
        {
            if (DictHitEfc.ContainsKey(other.gameObject.name))
            {
                DictHitEfc.Remove(other.gameObject.name);
            }
        }
    }

    private void workHitFlip(GameObject tgtGo)
    {
        Rigidbody2D r2d = tgtGo.GetComponent<Rigidbody2D>();

        if (r2d != null)
        {
            eRefrec refrec = eRefrec.none;

            // Objects with ObjEfc count as efc, and all others, such as ObjDangerIsTri objects,
            // count as danger. The result only chooses the sound and whether efcBCross gets
            // flagged.
            if (tgtGo.GetComponent<ObjEfc>() != null)
            {
                // 効果反射
                refrec = eRefrec.efc;
                efcBCross efcBCross = tgtGo.GetComponent<efcBCross>();
                if (efcBCross != null)
                {
                    // The flag is set before the velocity changes on the same call.
                    efcBCross.FlagFlipDC = true;
                }
            }
            else
            {
                // 危険オブジェクト反射
                // そのままなので処理変えず
                refrec = eRefrec.danger;
            }

            // For example, an incoming x velocity of 3 becomes 2.4, and y becomes 7 whatever it
            // was before.
            r2d.velocity = new Vector2(r2d.velocity.x * 0.8f, VEL_Y);


            if (refrec == eRefrec.efc)
            {
                // SE
                Instantiate(seKakin02, this.transform.parent);
            }
            else if (refrec == eRefrec.danger)
            {
                // SE
                Instantiate(seKakin01, this.transform.parent);
            }
        }
    }
}
