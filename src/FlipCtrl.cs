/*
 * Runs one flipper. While the game is in play, an up-key press puts it in the rising state, spawns
 * a sound object and launches every tracked body touching it. WorkFlip then turns the transform
 * toward the up angle each frame, holds it there while the key is held, and turns it back to rest.
 * OnCollisionEnter2D and OnCollisionExit2D keep a dictionary of FH-tagged bodies in contact, so a
 * press can launch bodies already resting on the flipper. A body that strikes the flipper while it
 * rises is launched at once. workHitFlip picks the upward speed from where the body lies along the
 * flipper, and adds sideways push when the flipper angle is low.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlipCtrl : MonoBehaviour
{
    public GameObject seFlip;
    public bool FlagLeft;

    public enum eKind
    {
        none,
        up,
        keep,
        down,
    }
    private eKind kind;

    /// <summary>
    /// Angles are in degrees and speed is in degrees per second. For a right flipper the rest angle
    /// is 315 (that is, -45) and the up angle is 45, so one swing covers 90 degrees.
    /// </summary>
    static private readonly int RTT_DOWN = 315;
    static private readonly int RTT_UP = 45;
    static private readonly int RTT_SPEED_UP = 500;

    // 反射時の最低速度
    //  壁に当たると止まる対策
    static private readonly float POS_HITX_MID = 0.39f;
    /// <summary>
    /// VEL_S is the upward speed when the body lies less than POS_HITX_MID from the pivot on the
    /// flipper's side. VEL_L is used when the body lies farther out.
    /// </summary>
    static private readonly float VEL_S = 4.5f;   // POS以下の速さ
    static private readonly float VEL_L = 6.75f;  // POS以上の速さ

    static private readonly float VEL_X_ADD = 0.8f; // 低い時のX方向反射

    static private readonly float VEL_Y_ADD_CH = 1.0f;  // プレイヤ・キャラから接触した場合の反射

    /// <summary>
    /// These start as the right-flipper values and are swapped in Start for a left flipper.
    /// </summary>
    private float rttDown = RTT_DOWN;
    private float rttUp = RTT_UP;
    private float speed = RTT_SPEED_UP;

    /// <summary>
    /// Keyed by GameObject name, so two touching bodies with the same name share one entry. The
    /// second one is ignored by the ContainsKey check.
    /// </summary>
    private Dictionary<string, GameObject> DictHitFH = new Dictionary<string, GameObject>();

    void Start()
    {
        if (FlagLeft)
        {
            // A left flipper mirrors the right one: it rests at 45, rises to 315 and turns with
            // negative speed.
            rttDown = RTT_UP;
            rttUp = RTT_DOWN;
            speed *= -1; // 回転方向変更
        }

        transform.rotation = Quaternion.Euler(0, 0, rttDown);
    }

    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            CheckKeyInput();
            WorkFlip();
        }
    }

    private void CheckKeyInput()
    {
        // Input is read only while the control target is Char or FH.
        if (GameInfo.ControlTgt == GameInfo.CTgt.Char || GameInfo.ControlTgt == GameInfo.CTgt.FH)
        {
            if (InfoKey.OnUp)
            {
                kind = eKind.up;

                // SE
                Instantiate(seFlip, this.transform.parent);

                // Keys are gathered into lists first because removing from the dictionary inside
                // its own foreach would throw. Destroyed objects compare equal to null in Unity
                // and are purged after the launches.
                List<string> list = new List<string>();
                List<string> listDel = new List<string>();

                foreach (KeyValuePair<string, GameObject> entry in DictHitFH)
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
                    workHitFlip(DictHitFH[key]);
                }

                foreach (string key in listDel)
                {
                    DictHitFH.Remove(key);
                }
            }
        }
    }

    private void WorkFlip()
    {
        if (kind == eKind.up) // 上昇
        {
            // At 500 degrees per second and 60 fps, each frame turns about 8.3 degrees, so the
            // 90-degree swing takes about 11 frames.
            transform.Rotate(new Vector3(0, 0, speed) * Time.deltaTime);

            // 上昇終了かどうか
            if (CheckEndUp())
            {
                // The last step usually overshoots, so the angle is snapped to the exact up value.
                // While the key stays held, each frame rotates past the angle again and snaps
                // back, which keeps kind at up so new collisions still launch.
                transform.rotation = Quaternion.Euler(0, 0, rttUp);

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

    /// <summary>
    /// localEulerAngles.z lies in [0,360), so the 180-degree window deals with wraparound. For a
    /// right flipper the result is true for z in [45,225): rising from 315 passes 359 and then
    /// 0..44, which gives false, and 47 gives true. For a left flipper it is true for z in
    /// (135,315].
    /// </summary>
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

    /// <summary>
    /// This mirrors CheckEndUp. A right flipper is back at rest for z in (135,315] and a left
    /// flipper for z in [45,225), so a fall that overshoots rest still ends.
    /// </summary>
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

    /// <summary>
    /// 低い位置の反射か判定
    /// </summary>
    /// <returns></returns>
    private bool CheckAngLow()
    {
        // True while the flipper is less than 30 degrees above rest. For a right flipper that is z
        // in (135,345]. For a left flipper it is z in [15,225), because rttDown is 45 and rising
        // lowers z.
        bool ret = false;

        if (!FlagLeft)
        {
            if (transform.localEulerAngles.z <= rttDown + 30
                && transform.localEulerAngles.z > (rttDown - 180))
            {
                ret = true;
            }
        }
        else    // FLIP_L
        {
            if (transform.localEulerAngles.z >= rttDown - 30
                && transform.localEulerAngles.z < (rttDown + 180))
            {
                ret = true;
            }
        }

        return ret;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        bool flagCH = false;
        if (other.gameObject.tag == NameTag.FH)
        {
            // The ContainsKey guard keeps Add from throwing when a second collision reports the
            // same name.
            if (!DictHitFH.ContainsKey(other.gameObject.name))
            {
                DictHitFH.Add(other.gameObject.name, other.gameObject);
            }
        }
        else if(other.gameObject.tag == NameTag.Player || other.gameObject.tag == NameTag.PLEX)
        {
            // Player and PLEX hits get extra upward speed, but they are not tracked in the
            // dictionary.
            flagCH = true;
        }

        // A hit while resting or falling is only recorded. It is launched later by a key press if
        // the body is still in contact.
        if (kind == eKind.up)
        {
            workHitFlip(other.gameObject, flagCH);
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        // Removal goes by name, so a different body with the same name leaving clears the shared
        // entry.
        if (other.gameObject.tag == NameTag.FH)
        {
            if (DictHitFH.ContainsKey(other.gameObject.name))
            {
                DictHitFH.Remove(other.gameObject.name);
            }
        }
    }

    private void workHitFlip(GameObject tgtGo)
    {
        workHitFlip(tgtGo, false);
    }

    /// <summary>
    /// The x velocity keeps its current value plus velX, and the y velocity is replaced outright.
    /// For example, a right flipper at x=2 and a Player body at x=2.2 gives velY = 4.5 + 1.0 = 5.5.
    /// A body at x=1.9, behind the pivot, gets a base of 0.
    /// </summary>
    private void workHitFlip(GameObject tgtGo, bool flagCH)
    {
        Rigidbody2D r2d = tgtGo.GetComponent<Rigidbody2D>();

        if (r2d != null)
        {
            float velY = 0.1f;
            float velX = 0.1f;

            Vector3 posTgt = tgtGo.transform.position;
            if (!FlagLeft)
            {
                // A body on the far side of the pivot from the flipper's reach gets no base upward
                // speed.
                if (posTgt.x < transform.position.x)
                {
                    velY = 0.0f;
                }
                else if (posTgt.x < (transform.position.x + POS_HITX_MID))
                {
                    velY = VEL_S;
                }
                else
                {
                    velY = VEL_L;
                }
            }
            else
            {
                if (posTgt.x > transform.position.x)
                {
                    velY = 0.0f;
                }
                else if (posTgt.x > (transform.position.x - POS_HITX_MID))
                {
                    velY = VEL_S;
                }
                else
                {
                    velY = VEL_L;
                }

            }

            if (flagCH)
            {
                velY += VEL_Y_ADD_CH;
            }

            // 当たった箇所が低ければXに加速
            if (CheckAngLow())
            {
                // Low hits push outward along x: +0.8 for a right flipper and -0.8 for a left one.
                // Otherwise velX stays 0.1.
                velX = VEL_X_ADD;
                if (FlagLeft)
                {
                    velX = -velX;
                }
            }

            r2d.velocity = new Vector2(r2d.velocity.x + velX, velY);
        }
    }
}
