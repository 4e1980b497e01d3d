using UnityEngine;

/// <summary>
/// Sofa at home: sitting on it with Up opens the stage-select bubble; the chosen stage and area are
/// saved and moved to, and the back button stands up again.
/// </summary>
public class ObjSofaCtrl : MonoBehaviour
{
	public GameObject goHuki;			// ステージ選択の吹き出し（HukiCtrl）

	private GameProc scGameProc;
	private HukiCtrl scHuki;

	private bool flagInRange;
	private bool flagSet;
	private bool flagClr;


	void Start()
	{
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
		scHuki = goHuki.GetComponent<HukiCtrl>();
		scHuki.Init();
		scHuki.Close();
	}

	// Update is called once per frame
	void Update()
	{
		if (GameInfo.State == GameInfo.States.Game)
		{
			WoakObjMsg();

			CheckKey();
		}
		else if (GameInfo.State == GameInfo.States.MoveSelect)
		{
			CheckKeySelect();
		}
	}

	// すわる
	void CheckKey()
	{
		if (flagInRange && InfoKey.OnUp)
		{
			GameInfo.SetStateMoveSelect(true);
			GameInfo.SetStageNumSfaSele();			// 最新のステージから
			scHuki.Open();

			scGameProc.SetMsgL(InfoMsg.MsgSfrSitL);
			scGameProc.SetMsgR(InfoMsg.MsgSfrSitR, gameObject.name);
		}
	}

	// ステージ・エリアをえらぶ
	void CheckKeySelect()
	{
		// 吹き出しが開ききってから
		if (scHuki.FlagSetOK)
		{
			// The areas are limited to the ones reached only on the newest stage.
			bool flagNewStage = GameInfo.StageNumSfaSele == (GameInfo.SNum)SysData.ThisData.NewStage;

			if (InfoKey.OnRight)
			{
				GameInfo.SetStageNumSfaSelePls();
				scHuki.SetNum();
			}
			else if (InfoKey.OnLeft)
			{
				GameInfo.SetStageNumSfaSeleMns();
				scHuki.SetNum();
			}
			// The area bubble is hidden while the newest stage has only its first area.
			else if (InfoKey.OnUp && scHuki.FlagSetAreaOK)
			{
				GameInfo.SetAreaNumSfaSelePls(flagNewStage);
				scHuki.SetNumHukiArea();
			}
			else if (InfoKey.OnDown && scHuki.FlagSetAreaOK)
			{
				GameInfo.SetAreaNumSfaSeleMns(flagNewStage);
				scHuki.SetNumHukiArea();
			}
			else if (InfoKey.OnSelBtn)
			{
				// Select state is left before ChangeArea, which sets AreaMove.
				GameInfo.SetStateMoveSelect(false);
				GameInfo.SetStageNum(GameInfo.StageNumSfaSele);
				GameInfo.SetAreaNum(GameInfo.AreaNumSfaSele);

				scGameProc.SaveData();
				scGameProc.ChangeArea((int)GameInfo.StageNum, GameInfo.AreaNum);
			}
			else if (InfoKey.OnRtnBtn)
			{
				// 立ち上がる
				GameInfo.SetStateMoveSelect(false);
				scHuki.Close();

				scGameProc.SetMsgL(InfoMsg.MsgSfrL);
				scGameProc.SetMsgR(InfoMsg.MsgSfrR, gameObject.name);
			}
		}
	}

	// オブジェクトのメッセージ関連の処理
	void WoakObjMsg()
	{
		if (flagSet)
		{
			flagSet = false;

			scGameProc.SetMsgL(InfoMsg.MsgSfrL);
			scGameProc.SetMsgR(InfoMsg.MsgSfrR, gameObject.name);
		}
		else if (flagClr)
		{
			flagClr = false;

			scGameProc.SetMsgL(null);
			scGameProc.SetMsgR(null, gameObject.name);
		}
	}


	/* 当たり判定 ********************************************** */
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			flagSet = true;
			flagInRange = true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			flagClr = true;
			flagInRange = false;
		}
	}
}
