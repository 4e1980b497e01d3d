/*
 * Marks the end point reached by a Player. Trigger callbacks only set flags, and Update acts on
 * them during the Game state. It shows or clears the left and right messages once per enter or
 * exit, and while the Player is inside, an up-key press sets game clear, saves, and asks GameProc
 * to change area.
 */
using UnityEngine;

public class KeyEndCtrl : MonoBehaviour
{
    private GameProc scGameProc;

    private GameObject goChar;

    private bool flagInRange;
    /// <summary>
    /// flagSet and flagClr are one-shot requests. Each is reset the first time WoakObjMsg handles
    /// it.
    /// </summary>
    private bool flagSet;
    private bool flagClr;

    void Start()
    {
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            WoakObjMsg();

            CheckKey();
        }
    }

    private void CheckKey()
    {
        if (flagInRange)
        {
            if (InfoKey.OnUp)
            {
                // The order is fixed: clear state first, then save, then the area change request
                // using the current stage and area numbers.
                GameInfo.SetGameClear();

                scGameProc.SaveData();
                scGameProc.ChangeArea((int)GameInfo.StageNum, GameInfo.AreaNum);
            }
        }
    }

    private void WoakObjMsg()
    {
        if (flagSet)
        {
            flagSet = false;

            scGameProc.SetMsgL(InfoMsg.MsgKeyEL);
            // The right-hand message depends on whether NewStage equals StageProc.MAX_STAGE. Both
            // variants pass this object's name.
            if (SysData.ThisData.NewStage == StageProc.MAX_STAGE)
            {
                scGameProc.SetMsgR(InfoMsg.MsgKeyER, gameObject.name);
            }
            else
            {
                scGameProc.SetMsgR(InfoMsg.MsgKeyER_M, gameObject.name);
            }
        }
        else if (flagClr)
        {
            flagClr = false;

            // null is passed to clear the messages that were set on entry.
            scGameProc.SetMsgL(null);
            scGameProc.SetMsgR(null, gameObject.name);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagSet = true;
            flagInRange = true;

            if (goChar == null)
            {
                goChar = other.gameObject;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagClr = true;

            flagInRange = false;
        }
    }
}
