/*
 * Shows a stage message when the player enters this trigger and clears it later. The message
 * number comes from num, or from the current stage's enum, at Start. Update waits until its second
 * call, then MsgInit copies the matching entry from the stage list, and after that WoakObjMsg runs
 * every frame to show, time and clear it. OneShot entries show once, StartSet entries show without
 * contact, and a cool-down of the message time plus 0.2 seconds blocks re-triggering.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjMsgCtrl : MonoBehaviour
{
	public enum eTypeSet { Num, StageEnum, OthSc }
	/// <summary>
	/// Num uses num as is, and StageEnum uses the field for GameInfo.StageNum. OthSc sets nothing
	/// at Start, leaving numMsg at 0 until SetNum or ChangeMsg.
	/// </summary>
	public eTypeSet typeSet;
	public int num;
	public InfoMsg.eMsgNameStg00 numENStg00;
	public InfoMsg.eMsgNameStg01 numENStg01;
	public InfoMsg.eMsgNameStg02 numENStg02;
	public InfoMsg.eMsgNameStg03 numENStg03;
	public InfoMsg.eMsgNameStg04 numENStg04;
	public InfoMsg.eMsgNameStg05 numENStg05;
	public InfoMsg.eMsgNameStg06 numENStg06;
	public InfoMsg.eMsgNameStg07 numENStg07;


	/// <summary>
	/// Frame value meaning the message data is loaded; triggers before it are ignored.
	/// </summary>
	private static readonly int FRAME_OK = 99;
	private static readonly float TIME_ADD = 0.2f;		// プレイヤーがメッセージを通り過ぎるコトを考慮
	/// <summary>
	/// Goes 1, 2, then FRAME_OK, so MsgInit runs on the second Update.
	/// </summary>
	private int frame = 1;
	private bool flagSet = false;
	private GameProc scGameProc;
	private int numMsg;
	private InfoMsg.MsgData msgData;
	private bool flagClr = false;
	private bool flagEnd = false;
	/// <summary>
	/// Cool-down that must run out before the player can trigger the message again.
	/// </summary>
	private float timerWait = 0;          // プレイヤーがメッセージを通り過ぎるコトを考慮
	/// <summary>
	/// Display time left; reaching zero requests a clear.
	/// </summary>
	private float timerClr = 0;

	/// <summary>
	/// True from when this object's message is sent until it is cleared.
	/// </summary>
	public bool flagOnUI { get; private set; }

	// Use this for initialization
	void Start()
	{
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();

		if (typeSet == eTypeSet.Num)
		{
			numMsg = num;
		}
		else if (typeSet == eTypeSet.StageEnum)
		{
			// 臨時で今の絵柄を調べてメッセージを設定
			if (GameInfo.StageNum == GameInfo.SNum.Home)
			{
				// 00は臨時
				numMsg = CheckCh00((int)numENStg00);
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage1)
			{
				numMsg = (int)numENStg01;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage2)
			{
				numMsg = (int)numENStg02;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
			{
				numMsg = (int)numENStg03;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
			{
				numMsg = (int)numENStg04;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
			{
				numMsg = (int)numENStg05;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage6)
			{
				numMsg = (int)numENStg06;
			}
			else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
			{
				numMsg = (int)numENStg07;
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (frame == FRAME_OK)
		{
			WoakObjMsg();
		}
		else if (frame == 1)
		{
			frame = 2;
		}
		else if (frame == 2)
		{
			MsgInit();
			frame = FRAME_OK;
		}
	}


	// 00のメッセージ数を置き換える
	int CheckCh00(int num)
	{
		// Each group of three related entries is rewritten to the one matching SysData's
		// troubleshooter. A troubleshooter outside the group's three options, or a number outside
		// every group, keeps num unchanged. For example, A0_SchHm_Myu with ringo selected becomes
		// A0_SchHm_Rga.
		if (num == (int)InfoMsg.eMsgNameStg00.A0_SchHm_Kha ||
			num == (int)InfoMsg.eMsgNameStg00.A0_SchHm_Myu ||
			num == (int)InfoMsg.eMsgNameStg00.A0_SchHm_Rga)
		{
			// 教狼(1)
			if (SysData.GetTroubleshooter() == Option.eTroubleshooter.kyoha)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_SchHm_Kha;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.mayu)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_SchHm_Myu;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.ringo)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_SchHm_Rga;
			}
			else
			{
				num = num;
			}
		}
		else if (num == (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Sch ||
				num == (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Myu ||
				num == (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Rga)
		{
			// 眉(2)
			if (SysData.GetTroubleshooter() == Option.eTroubleshooter.sachi)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Sch;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.mayu)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Myu;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.ringo)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_KhaHm_Rga;
			}
			else
			{
				num = num;
			}
		}
		else if (num == (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Sch ||
				num == (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Kha ||
				num == (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Rga)
		{
			// 林檎(3)
			if (SysData.GetTroubleshooter() == Option.eTroubleshooter.sachi)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Sch;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.kyoha)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Kha;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.ringo)
			{
				num = (int)InfoMsg.eMsgNameStg00.A0_MyuHm_Rga;
			}
			else
			{
				num = num;
			}
		}
		else if (num == (int)InfoMsg.eMsgNameStg00.A1RgaHm_Sch ||
					num == (int)InfoMsg.eMsgNameStg00.A1RgaHm_Kha ||
					num == (int)InfoMsg.eMsgNameStg00.A1RgaHm_Myu)
		{
			// 最後
			if (SysData.GetTroubleshooter() == Option.eTroubleshooter.sachi)
			{
				num = (int)InfoMsg.eMsgNameStg00.A1RgaHm_Sch;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.kyoha)
			{
				num = (int)InfoMsg.eMsgNameStg00.A1RgaHm_Kha;
			}
			else if (SysData.GetTroubleshooter() == Option.eTroubleshooter.mayu)
			{
				num = (int)InfoMsg.eMsgNameStg00.A1RgaHm_Myu;
			}
			else
			{
				num = num;
			}
		}
		return num;
	}

	// メッセージ初期化
	void MsgInit()
	{
		List<InfoMsg.MsgData> listMsgData = InfoMsg.GetStageMsgList();

		// Linear search for the entry whose Num equals numMsg. When none matches, sch ends equal
		// to Count.
		int sch = 0;
		foreach (InfoMsg.MsgData data in listMsgData)
		{
			if (data.Num == numMsg)
			{
				break;
			}
			sch++;
		}
		// With no match, msgData is left as it was.
		if (sch < listMsgData.Count)
		{
			msgData = new InfoMsg.MsgData(listMsgData[sch].Num, listMsgData[sch].Str, listMsgData[sch].Pos, listMsgData[sch].Time, listMsgData[sch].Type);
			// スタート時に設定するメッセージの場合
			if (msgData.Type == InfoMsg.eMsgType.StartSet)
			{
				// flagEnd blocks later trigger contacts, and calling WoakObjMsg shows the text
				// right away.
				flagEnd = true;		// 二回あたることはない
				flagSet = true;
				WoakObjMsg();
			}

			// 特殊メッセージ設定
			if (listMsgData[sch].Str[0] == InfoMsg.SPMSG_IMT)
			{
				// Integer percentage of SysData's count over (MAX_STAGE - 1) * 10. For example, a
				// count of 14 with MAX_STAGE 8 gives 1400 / 70 = 20.
				int num = SysData.GetNumImtCsAll() * 100 / ((StageProc.MAX_STAGE - 1) * 10);
				msgData.SetStr(new List<string> { "みんなの妹", "", "みんなの妹は", "あなたの妹です", "", num.ToString() + "%あなたの妹です" });
			}
		}
	}

	// オブジェクトのメッセージ関連の処理
	void WoakObjMsg()
	{
		if (flagSet)
		{
			flagSet = false;
			// Left and right panels are cleared the same way below, so Pos must stay unchanged
			// between show and clear.
			if (msgData.Pos == InfoMsg.eMsgPos.left)
			{
				scGameProc.SetMsgL(msgData.Str);
			}
			else if (msgData.Pos == InfoMsg.eMsgPos.Right)
			{
				scGameProc.SetMsgR(msgData.Str, this.gameObject.name);
			}
			// A Time above zero starts the clear timer. Otherwise the message stays until ClearMsg
			// or another clear.
			if (msgData.Time > 0)
			{
				timerClr = msgData.Time;
			}
			flagOnUI = true;
		}
		else if (flagClr)
		{
			flagClr = false;
			if (msgData.Pos == InfoMsg.eMsgPos.left)
			{
				scGameProc.SetMsgL(null);
			}
			else if (msgData.Pos == InfoMsg.eMsgPos.Right)
			{
				scGameProc.SetMsgR(null, this.gameObject.name);
			}
			flagOnUI = false;
		}

		// The cool-down runs down every frame, whether or not a message is shown.
		if (timerWait > 0)
		{
			timerWait -= Time.deltaTime;
		}
		if (timerClr > 0)
		{
			timerClr -= Time.deltaTime;
			if (timerClr <= 0)
			{
				timerClr = 0;       // Mイナス値を避けるため
				if (msgData.Time != 0)		// 時間が0指定ならばもう二度とならない（しかもバグる 19-11-8）
				{
					flagClr = true;
				}
			}
		}
	}

	/***********************************************************/
	/********   publicな関数
	/***********************************************************/

	public void SetNum(int val)
	{
		// Only changes the number. The entry is reloaded only by MsgInit, which runs by itself
		// just once, on the second frame.
		numMsg = val;
	}

	/// <summary>
	/// Reloads the entry at once; a StartSet entry is shown immediately.
	/// </summary>
	public void ChangeMsg(int val)
	{
		numMsg = val;
		MsgInit();
	}

	/// <summary>
	/// Hides the message at once and stops the clear timer, leaving flagEnd and timerWait as they
	/// are.
	/// </summary>
	public void ClearMsg()
	{
		if (msgData.Pos == InfoMsg.eMsgPos.left)
		{
			scGameProc.SetMsgL(null);
		}
		else if (msgData.Pos == InfoMsg.eMsgPos.Right)
		{
			scGameProc.SetMsgR(null, this.gameObject.name);
		}
		timerClr = 0;
		flagOnUI = false;
	}


	/* 当たり判定 ********************************************** */
	void OnTriggerEnter2D(Collider2D other)
	{
		// Contacts before MsgInit has run are ignored.
		if (other.tag == NameTag.Player && frame == FRAME_OK)
		{
			if (!flagEnd && timerWait <= 0 && !flagSet)
			{
				flagSet = true;
				if (msgData.Type == InfoMsg.eMsgType.OneShot)
				{
					flagEnd = true;
				}
				// For example, a Time of 3 gives a 3.2 second cool-down.
				timerWait = msgData.Time + TIME_ADD;
			}
		}
	}
}
