/*
 * Acts as an exit point for the player. Entering its 2D trigger shows the left and right prompt
 * messages through GameProc, and leaving clears them. Pressing up while inside during the Game
 * state leaves the area. Start must find the GameController-tagged object before any trigger
 * fires, because every handler calls into it.
 */
using UnityEngine;

public class MoveAreaCtrl : MonoBehaviour
{
    public GameObject seEnter;

    //GameBase
    private GameProc scGameProc;

    //PL範囲
    private bool flagInRangePL;

    // Start is called before the first frame update
    void Start()
    {
        scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
    }

    // Update is called once per frame
    void Update()
    {
        // Input is polled only while the player is inside the trigger, so pressing up elsewhere
        // does nothing.
        if((GameInfo.State == GameInfo.States.Game && flagInRangePL == true))
        {
            CheckKeyInput();
        }
    }

    void CheckKeyInput()
    {
        if (InfoKey.OnUp)
        {
            //ステージ1ホール脱出時フラグ
            if(GameInfo.StageNum == GameInfo.SNum.Home)
            {
                // On the Home stage, area 0 records HomeArea as 1 and area 1 records 0; other
                // areas leave the flag as it was.
                if (GameInfo.AreaNum == 0)
                {
                    SysData.SetFlags(SysData.eFlags.HomeArea, 1);
                }
                else if(GameInfo.AreaNum == 1)
                {
                    SysData.SetFlags(SysData.eFlags.HomeArea, 0);
                }
            }
            scGameProc.SetMsgL(null);
            scGameProc.SetMsgR(null, gameObject.name);
            GameInfo.SetStateHomeBack();
            Instantiate(seEnter, transform.parent);
        }
    }

    //当たり判定
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagInRangePL = true;
            scGameProc.SetMsgL(InfoMsg.MsgSuiL);
            scGameProc.SetMsgR(InfoMsg.MsgSuiR, gameObject.name);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagInRangePL = false;
            scGameProc.SetMsgL(null);
            scGameProc.SetMsgR(null, gameObject.name);
        }
    }
}
