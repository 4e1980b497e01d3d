/*
 * Runs the save-slot screen: six slots viewed three at a time through a window that wraps from the
 * last slot back to the first. OpenLoadGame reads every slot's summary into ListGameInfo, puts the
 * current selection at the top of the window and draws it. Up and down scroll the window before
 * moving the selection, so the cursor stays among the three visible rows. Confirming loads the
 * slot and either marks a new game or starts play. BtnD opens a yes/no dialog, and Update then
 * passes frames to WorkDelSelsect until the dialog ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadGameCtrl : MonoBehaviour
{
	private static readonly Vector2 INITPOS_SELECTOR = new Vector2(-60f, 195f); // セレクタ位置
	private static readonly Vector2 INITPOS_SELECTICON = new Vector2(-200f, 195f);// セレクタアイコン位置
	/// <summary>
	/// Step between visible slots, each of which takes two text lines; GetOffsetY uses 0, -138 or
	/// -276.
	/// </summary>
	private const float MOVEDIST_SELECT = -138f;

	const string TITLE_SET = "＜SaveData＞";
	/// <summary>
	/// Indents the second line of each slot under its first.
	/// </summary>
	private static readonly string TAB_DATA = "                   ";

	/// <summary>
	/// Values are slot numbers 0–5, used directly as ListGameInfo indexes and as the LoadData and
	/// DelDataFile arguments.
	/// </summary>
	private enum Menus
	{
		data01 = 0,
		data02,
		data03,
		data04,
		data05,
		data06
	}

	//---------------------

	public UnityEngine.UI.Text TextOpt;
	public UnityEngine.UI.Image selector;
	public UnityEngine.UI.Image selectIcon;
	public UnityEngine.UI.Image ImageSelectIconVU;
	public UnityEngine.UI.Image ImageSelectIconVD;

	public GameObject SelectYN;
	public GameObject msgDelData;

	//---------------------	

	private List<SysData.LoadGameInfo> ListGameInfo = new List<SysData.LoadGameInfo>();
	/// <summary>
	/// Cleared on open. It is set true when an empty or ended slot is confirmed, and stays false
	/// when a saved game is started directly.
	/// </summary>
	public bool flagNewGame { get; private set; }

	//-- メソッド利用 材料 --------
	private GameObject goTitleCtrl;
	private SaveDataCtrl scSaveData;
	private SaveDataCtrl scGameSave;

	private SeCtrlForUIProc scSeCFUI;

	//-- 削除メッセージ用 -----
	private SelectYNCtrl scSelectYN;
	private GameObject goSelectYN;
	/// <summary>
	/// While true, Update sends each frame to WorkDelSelsect, so the list ignores navigation keys.
	/// </summary>
	private bool flagDelSelect;

	//--------------------------

	private Menus selectMenuEnt;
	/// <summary>
	/// Slot shown in the top visible row; GetnumListTopP1 and GetnumListTopP2 derive the other two.
	/// </summary>
	private Menus numListTopEnt;
	private Menus selectMenu
	{
		get
		{
			return selectMenuEnt;
		}
		set
		{
			// Wraps past either end: ++ on data06 gives data01, and -- on data01 gives data06.
			if ((int)value > (int)Menus.data06)
			{
				selectMenuEnt = Menus.data01;
			}
			else if (((int)value) < ((int)Menus.data01))
			{
				selectMenuEnt = Menus.data06;
			}
			else
			{
				selectMenuEnt = value;
			}
		}
	}

	/// <summary>
	/// Same wrap for the window top, so a top of data05 shows data05, data06 and data01.
	/// </summary>
	private Menus numListTop
	{
		get
		{
			return numListTopEnt;
		}
		set
		{
			if ((int)value > (int)Menus.data06)
			{
				numListTopEnt = Menus.data01;
			}
			else if (((int)value) < ((int)Menus.data01))
			{
				numListTopEnt = Menus.data06;
			}
			else
			{
				numListTopEnt = value;
			}
		}
	}

	/// オープン時
	void Start()
	{
		//ゲームセーブコントローラを探す
		GameObject goTitleCtrl = GameObject.Find("TitleCtrl");
		scGameSave = goTitleCtrl.GetComponent<SaveDataCtrl>();
	}

	/// フレーム更新
	void Update()
	{
		// The dialog takes all input until it reports that it has finished.
		if (flagDelSelect)
		{
			WorkDelSelsect();
		}
		else
		{
			//キー入力確認
			CheckKey();
		}
	}

	//------ Public 処理 ------------------------------------------------------

	/// ロード画面起動
	public void OpenLoadGame()
	{
		//SE Utilityクラスの取得
		if (scSeCFUI == null)
		{
			scSeCFUI = this.GetComponent<SeCtrlForUIProc>();
		}
		//SE再生
		scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);

		// Reset on each open so a flag from an earlier confirm does not carry over.
		flagNewGame = false;


		msgDelData.SetActive(false);

		// The controller is looked up once and cached; if no TitleCtrl exists, nothing is shown.
		if (goTitleCtrl == null)
		{
			//タイトルコントローラを取得
			goTitleCtrl = GameObject.Find("TitleCtrl");
		}

		if (goTitleCtrl != null)
		{
			//タイトルコントローラのコンポーネント取得
			scSaveData = goTitleCtrl.GetComponent<SaveDataCtrl>();


			//自オブジェクト描画
			gameObject.SetActive(true);
			Vector3 vCam = Camera.main.transform.position;
			//カメラに追従する
			gameObject.transform.position = new Vector3(vCam.x, vCam.y
														, transform.position.z);
			// 方向指示アイコンの表示オン
			ImageSelectIconVU.enabled = true;
			ImageSelectIconVD.enabled = true;
			//選択メニューが一番は上になるように調整
			numListTop = selectMenu;
			//カーソル設定
			SetCursor();

			//データ格納
			LoadGameData();

			// LoadGameData has filled ListGameInfo by this point; SetText indexes that list
			// through GetStrGmaeData.
			TextOpt.gameObject.SetActive(true);
			//文字列設定
			SetText(false);
		}
	}

	/// メニュー終了
	private void Close()
	{
		// 方向指示アイコンの表示オフ
		ImageSelectIconVU.enabled = false;
		ImageSelectIconVD.enabled = false;

		scGameSave.SaveOption();

		TextOpt.gameObject.SetActive(false);
		//自オブジェクト非描画
		gameObject.SetActive(false);
	}

	/// キー入力確認
	private void CheckKey()
	{
		// 上
		if (InfoKey.OnUp)
		{
			//SE再生
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);

			//描画部分を変える
			if (selectMenu == numListTop)
			{
				// The window scrolls before the selection moves. With top and selection both on
				// data01, Up makes both data06, and the cursor stays on the top row.
				numListTop--;
				SetText(false);
			}

			selectMenu--;
			//カーソル設定
			SetCursor();
		}
		// 下 
		else if (InfoKey.OnDown)
		{
			//SE再生
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);

			//描画部分を変える
			if (selectMenu == GetnumListTopP2())
			{
				// With top data01 and the selection on data03 (the bottom row), Down gives top
				// data02 and selection data04.
				numListTop++;
				SetText(false);
			}

			selectMenu++;
			//カーソル設定
			SetCursor();
		}
		// 実行
		else if (InfoKey.OnSelBtn || InfoKey.OnReturn)
		{
			//SE再生
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);

			// Indexing by selectMenu works because LoadGameData adds the entries in slot order.
			SysData.LoadGameInfo gameInfo = ListGameInfo[(int)selectMenu];
			if (gameInfo.CheckVoid() == true)
			{ // データなし
				flagNewGame = true;
				// セーブデータ読込
				scGameSave.LoadData((int)selectMenu);
			}
			else if (gameInfo.CheckEnding() == true)
			{ // エンディング終了データ
				flagNewGame = true;
				// セーブデータ読込
				scGameSave.LoadData((int)selectMenu);
				// An ended save is loaded, SysData.ClearData(true) is called, and the slot is
				// flagged as a new game just like an empty one.
				SysData.ClearData(true);
			}
			else
			{
				// セーブデータ読込
				scGameSave.LoadData((int)selectMenu);
				// Only a non-empty, unfinished slot starts the game here; the pause menu's FlagEnd
				// is set only when MenuCtrlT exists.
				goTitleCtrl.GetComponent<TitleProc>().StartGame();
				// ポーズメニューのゲーム終了フラグオン
				GameObject menuCtrl = GameObject.Find("MenuCtrlT");
				if (menuCtrl != null)
				{
					menuCtrl.GetComponent<MenuProc>().FlagEnd = true;
				}
			}

			//自オブジェクト閉じる
			Close();
		}
		// 閉じる
		else if (InfoKey.OnRtnBtn || InfoKey.OnEsc)
		{
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
			Close();
		}
		// データ削除
		else if (InfoKey.OnBtnD)
		{
			// The dialog is created under this object, and its component is kept so WorkDelSelsect
			// can poll FlagEnd and flamePos.
			goSelectYN = Instantiate(SelectYN, transform);
			scSelectYN = goSelectYN.GetComponent<SelectYNCtrl>();

			// During the dialog, rows show only short "D" labels with blank lines in place of slot
			// details, and the cursor icon is hidden.
			SetText(true);
			selectIcon.enabled = false;
			msgDelData.SetActive(true);
			flagDelSelect = true;
		}
	}

	//----- 内部処理 ----------------

	///<summary> ポイント設定 </summary>
	private void SetCursor()
	{
		float offsetY = GetOffsetY();

		//選択アイコン設定
		{
			float x = this.transform.position.x + INITPOS_SELECTICON.x;
			float y = this.transform.position.y + INITPOS_SELECTICON.y + offsetY;
			selectIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		}
		//選択セレクト設定
		{
			float x = this.transform.position.x + INITPOS_SELECTOR.x;
			float y = this.transform.position.y + INITPOS_SELECTOR.y + offsetY;
			selector.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		}
	}

	/// テキスト描画
	private void SetText(bool onlyLeft)
	{
		string cont = "";

		cont += TITLE_SET + World.RETURN;

		// Draws the three visible slots from the window top; labels are 1-based, so index 0 shows
		// as DATA1.
		for (int i = 0; i < 3; i++)
		{
			if (onlyLeft == true)
			{
				if (i == 0)
				{
					cont += "D" + (1 + (int)numListTop) + World.RETURN + World.RETURN;
				}
				else if (i == 1)
				{
					cont += "D" + (1 + (int)GetnumListTopP1()) + World.RETURN + World.RETURN;
				}
				else
				{
					cont += "D" + (1 + (int)GetnumListTopP2()) + World.RETURN + World.RETURN;
				}
			}
			else
			{
				if (i == 0)
				{
					cont += "DATA" + (1 + (int)numListTop) + " 　　　    　　" + GetStrGmaeData((int)numListTop);
				}
				else if (i == 1)
				{
					cont += "DATA" + (1 + (int)GetnumListTopP1()) + " 　　　    　　" + GetStrGmaeData((int)GetnumListTopP1());
				}
				else
				{
					cont += "DATA" + (1 + (int)GetnumListTopP2()) + " 　　　    　　" + GetStrGmaeData((int)GetnumListTopP2());
				}
			}

			cont += World.RETURN;
		}
		cont += " GameVersion: " + Application.version;

		TextOpt.text = cont;
	}

	private string GetStrGmaeData(int index)
	{
		string cont = "";

		// An index outside 0..COUNT_GAMEFILES-1 yields an empty string.
		if (0 <= index && index < SaveDataCtrl.COUNT_GAMEFILES)
		{
			SysData.LoadGameInfo gameInfo = ListGameInfo[index];

			if (gameInfo.CheckVoid() == true)
			{
				cont += "なし" + World.RETURN;
				cont += TAB_DATA + "（新しくゲームを始めます）" + World.RETURN;
			}
			else
			{
				cont += gameInfo.Date + World.RETURN;
				cont += TAB_DATA + " " + gameInfo.GetStrCPInfo() + World.RETURN;
			}
		}

		return cont;
	}

	/// ロード情報の読み込み／再登録
	private void LoadGameData()
	{
		// Cleared first so reopening the screen rebuilds the list instead of appending to it.
		ListGameInfo.Clear();

		for (int i = 0; i < SaveDataCtrl.COUNT_GAMEFILES; i++)
		{
			// セーブデータ情報読み込み
			scSaveData.LoadData(i);
			// GetLoadGameInfo is read right after LoadData(i), so the two calls must stay in this
			// order for each slot.
			ListGameInfo.Add(SysData.GetLoadGameInfo());
		}
	}

	/// 削除セレクト
	private void WorkDelSelsect()
	{
		// Yes deletes the file; any other result just closes the dialog and restores the list.
		if (scSelectYN.FlagEnd == true)
		{
			if (scSelectYN.flamePos == SelectYNCtrl.FramePoss.Yes)
			{
				scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);

				// データ削除
				scGameSave.DelDataFile((int)selectMenu);

				// The cached entry is cleared so the redraw below shows the slot as empty without
				// reading the files again.
				ListGameInfo[(int)selectMenu].Clear();
			}
			// セレクト用オブジェクトの削除
			Destroy(goSelectYN);

			msgDelData.SetActive(false);

			SetText(false);
			selectIcon.enabled = true;
			flagDelSelect = false;
		}
	}

	/// 二番目の位置
	private Menus GetnumListTopP2()
	{
		Menus menu;
		// Third visible slot with wrap: top data05 gives data01, and top data06 gives data02.
		if ((int)numListTop <= (int)Menus.data04)
		{
			menu = numListTop + 2;
		}
		else if (numListTop == Menus.data05)
		{
			menu = Menus.data01;
		}
		else
		{
			menu = Menus.data02;
		}

		return menu;
	}

	/// 一番目の位置
	private Menus GetnumListTopP1()
	{
		Menus menu;
		// Second visible slot: top data06 wraps to data01.
		if ((int)numListTop <= (int)Menus.data05)
		{
			menu = numListTop + 1;
		}
		else
		{
			menu = Menus.data01;
		}

		return menu;
	}

	/// 変数を算出
	private float GetOffsetY()
	{
		float offsetY;

		// The cursor row comes from where the selection sits in the window, not from its slot
		// number.
		if (selectMenu == numListTop)
		{
			offsetY = 0;
		}
		else if (selectMenu == GetnumListTopP1())
		{
			offsetY = MOVEDIST_SELECT;
		}
		else
		{
			offsetY = MOVEDIST_SELECT * 2;
		}

		return offsetY;
	}
}
