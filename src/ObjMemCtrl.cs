/*
 * A memory point. While the player is inside its trigger and the stored memory differs from
 * kindMem, a left-side message is shown. An up-key release then stores kindMem, updates the image,
 * saves stage and game data, flags the character for reinit, and spawns an effect at the player.
 * Leaving the trigger, or storing, hides the message on the next Update.
 */
using UnityEngine;

public class ObjMemCtrl : MonoBehaviour
{
	public MemImgCtrl.EnMem kindMem;
	public GameObject efcMem;

	private GameProc scGameProc;
	private StageProc scStageProc;

	private bool flagSet = false;
	private bool flagClr = false;
	private bool flagMemOK = false;


	// Use this for initialization
	void Start()
	{
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
		if (scGameProc != null)
		{
			scStageProc = scGameProc.GetStageProc();
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (GameInfo.State == GameInfo.States.Game)
		{
			CheckKey();

			WoakObjMsg();
		}
	}


	// キー入力をチェック
	void CheckKey()
	{
		if (flagMemOK && InfoKey.OnUp)
		{
			GameObject goPL = scStageProc.GetGoPL();
			if (goPL != null)
			{
				SysData.SetMemory(kindMem);
				scGameProc.SetMemImg(kindMem);
				scGameProc.ReSetStageData();						// 今の状態を保存
				CharCtrl.FlagReInit = true;							// キャラ再設定指定

				Instantiate(efcMem, goPL.transform.position, Quaternion.identity, scStageProc.GetTFObjects());

				scGameProc.PlaySE(SeCtrlForGP.SEs.SetMem);
				
				// flagClr makes the next WoakObjMsg hide the message and clear flagMemOK, so one
				// press stores once.
				flagClr = true;
				scGameProc.SaveData();
			}
		}
	}


	// オブジェクトのメッセージ関連の処理
	void WoakObjMsg()
	{
		if (flagSet)
		{
			// flagSet is cleared once the message is sent, so it is not resent every frame. With
			// the memory already equal, nothing is offered.
			if (SysData.GetMemory() != kindMem)
			{
				flagSet = false;
				// kindMem's integer value indexes listMsgMem.
				scGameProc.SetMsgL(InfoMsg.listMsgMem[(int)kindMem]);
				flagMemOK = true;
			}
		}
		else if (flagClr)
		{
			flagClr = false;
			scGameProc.SetMsgL(null);
			flagMemOK = false;
		}
	}


	/* 当たり判定 ********************************************** */
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			flagSet = true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			flagSet = false;
			flagClr = true;
		}
	}
}
