/*
 * Runs the key-configuration menu: ten rows, where the first eight bind a key to a button or
 * sub-direction and the last two reset the defaults or close the menu. OpenMenu fills the labels
 * for the two rotation rows, places the menu on the camera and draws the cursor and text. Update
 * routes input to CheckKey. Up and down move the wrapping selection. On a binding row, any key
 * pressed that frame goes through SetKeyConfig, which rejects reserved keys and writes the key
 * into Option, swapping it with any other slot that already held it. Close saves the options and
 * raises a static flag that CheckKeyConf hands out once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeySetProc : MonoBehaviour
{
	private static readonly Vector2 INITPOS_SELECTOR = new Vector2(0f, 195f); // セレクタ位置

	private static readonly Vector2 INITPOS_SELECTICON = new Vector2(-200f, 195f);// セレクタアイコン位置
	/// <summary>
	/// Vertical step per row; the row index times this gives the cursor offset, e.g. BtnD (index 3)
	/// sits 138 units below the first row.
	/// </summary>
	private static readonly float MOVEDIST_SELECT = -46f;

	/// <summary>
	/// Prefixes for the BtnC and BtnB rows; OpenMenu appends the character's action names to them.
	/// </summary>
	private static readonly string TEXT_HEAD_BTN_C = "左回転／";
	private static readonly string TEXT_HEAD_BTN_B = "右回転／";

	/// <summary>
	/// Order matters: values index strCont and scale the cursor offset. BtnA through key2ndRight
	/// take a key, and keyDef and back are commands.
	/// </summary>
	private enum menus
	{
		BtnA = 0,
		BtnB,   
		BtnC,   
		BtnD,   
		key2ndUp,
		key2ndDown,
		key2ndLeft,
		key2ndRight,
		keyDef,
		back
	}

	/// <summary>
	/// Indexed by menus. The BtnB and BtnC entries stay empty until OpenMenu writes them, and
	/// because the array is static those writes are shared by all instances.
	/// </summary>
	private static readonly string[] strCont = {
		"操作切替　　　　　　　　",
		"",
		"",
		"ポーズメニュー　　　　　",
		"サブ↑　　　　　　　　　",
		"サブ↓　　　　　　　　　",
		"サブ←　　　　　　　　　",
		"サブ→　　　　　　　　　",
		"デフォルトにする　　　　",
		"もどる　　　　　　　　　"
	};

	/// <summary>
	/// SetText picks one of these headers from the selected row: commands, sub-direction rows, or
	/// plain key rows.
	/// </summary>
	const string TITLE_KEY = "＜Key Config＞　　 （設定するキーを押す）";
	const string TITLE_KEY_MENU = "＜Key Config＞　　 （きめる：決定キー）";
	const string TITLE_KEY_SUB = "＜Key Config＞　（メニューキー＋設定したいキーを押す）";

	// キー設定で使用しているキーを外せるキー一覧
	private static readonly List<KeyCode> DNUseKeyList = new List<KeyCode>
												{
													 KeyCode.None,
													 KeyCode.Escape,
													 KeyCode.UpArrow,
													 KeyCode.DownArrow,
													 KeyCode.LeftArrow,
													 KeyCode.RightArrow,
													 KeyCode.Return
												 };

	//---------------------

	public bool isTitle;
	public UnityEngine.UI.Text TextOpt;
	public UnityEngine.UI.Image selector;
	public UnityEngine.UI.Image selectIcon;

	private SaveDataCtrl scGameSave;
	/// <summary>
	/// One-shot notice: Close sets it, and the next CheckKeyConf call returns true and clears it.
	/// </summary>
	private static bool flagKeyConf = false;

	private SeCtrlForUIProc scSeCFUI;

	//---------------------

	private menus selectMenuEnt;
	private menus selectMenu
	{
		get
		{
			return selectMenuEnt;
		}
		set
		{
			// Out-of-range values wrap. ++ on back (9) yields 10 and lands on BtnA, and -- on BtnA
			// yields -1 and lands on back.
			if ((int)value > (int)menus.back)
			{
				selectMenuEnt = menus.BtnA;
			}
			else if (((int)value) < ((int)menus.BtnA))
			{
				selectMenuEnt = menus.back;
			}
			else
			{
				selectMenuEnt = value;
			}
		}
	}

	/// オープン時
	void Start()
	{
		//ゲームセーブコントローラを探す
		GameObject goGameCtrl;
		// The title scene finds the save controller by object name; other scenes find it by the
		// GameController tag. The found object must carry SaveDataCtrl, which Close uses.
		if (isTitle)
		{
			goGameCtrl = GameObject.Find("TitleCtrl");
		}
		else
		{
			goGameCtrl = GameObject.FindGameObjectWithTag(NameTag.GameController);
		}
		scGameSave = goGameCtrl.GetComponent<SaveDataCtrl>();
	}

	/// フレーム更新
	void Update()
	{
		//キー入力確認
		CheckKey();
	}

	//------ Public 処理 ------------------------------------------------------

	/// ポーズメニュー起動
	public void OpenMenu()
	{
		//SE Utilityクラスの取得
		if (scSeCFUI == null)
		{
			//SE Utilityクラスを取得する
			scSeCFUI = GetComponent<SeCtrlForUIProc>();
		}
		//SE再生
		scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);

		// Rebuilt on every open so the labels match the current character's action names; the
		// trailing full-width spaces pad the label before the key name.
		strCont[(int)menus.BtnB] = TEXT_HEAD_BTN_B + InfoChar.GetNameActBtnB() + "　　　　";
		strCont[(int)menus.BtnC] = TEXT_HEAD_BTN_C + InfoChar.GetNameActBtnC() + "　　　　";

		//自オブジェクト描画
		gameObject.SetActive(true);
		// Only x and y follow the camera; the menu keeps its own z.
		Vector3 vCam = Camera.main.transform.position;
		//カメラに追従する
		gameObject.transform.position = new Vector3(vCam.x, vCam.y
													, transform.position.z);
		//カーソル設定
		SetCursor();
		//オプションテキスト描画
		TextOpt.gameObject.SetActive(true);
		//文字列設定
		SetText();
	}

	/// メニュー終了
	private void Close()
	{
		// Options are written out before the menu hides, so every close persists the current
		// bindings.
		scGameSave.SaveOption();

		//テキスト非描画
		TextOpt.gameObject.SetActive(false);

		flagKeyConf = true;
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

			// The setter wraps, so up from the first row goes to back.
			selectMenu--;
			SetCursor();
			SetText();
		}
		// 下
		else if (InfoKey.OnDown)
		{
			//SE再生
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);

			selectMenu++;
			SetCursor();
			SetText();
		}
		// 実行ボタンorエンターキー
		else if (InfoKey.OnLeft == false && InfoKey.OnRight == false)
		{
			// On a binding row, every frame with no left or right input is handed to SetKeyConfig.
			// A select press there is treated as a candidate key, not as confirm, and select and
			// return only act on keyDef and back.
			if ((int)selectMenu < (int)menus.keyDef && (int)selectMenu >= (int)menus.BtnA)
			{
				//キーボードで設定する
				SetKeyConfig();
			}
			else if (InfoKey.OnSelBtn || InfoKey.OnReturn)
			{
				if (selectMenu == menus.keyDef)
				{
					//SE再生
					scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);

					// SetKeyDefault also redraws the text, so the reset bindings show at once.
					SetKeyDefault();

					//SE再生
					scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
				}
				else if (selectMenu == menus.back)
				{
					//SE再生
					scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
					Close();
				}
			}
		}
	}

	//------- キー設定 --------------------------------
	///<summary> キー設定 </summary>
	private void SetKeyConfig()
	{
		// GetKeyCode returns None on frames with no key press, and None is in DNUseKeyList, so
		// those frames return early.
		KeyCode key = GetKeyCode();

		// DNで使用しているキーは認めない
		foreach (KeyCode keyCode in DNUseKeyList)
		{
			// A key in DNUseKeyList is rejected here, and the bindings and text stay unchanged.
			if (key == keyCode)
			{
				return;
			}
		}

		CheckKeyOverlap(key);
		SetText();
	}

	///<summary> キー取得 </summary>
	private KeyCode GetKeyCode()
	{
		KeyCode key = KeyCode.None;
		if (UnityEngine.Input.anyKeyDown)
		{
			// If several keys go down in the same frame, the first one in KeyCode enumeration
			// order is taken.
			foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
			{
				if (UnityEngine.Input.GetKeyDown(k))
				{
					key = k;
					break;
				}
			}
		}
		return key;
	}

	///<summary> キーの重複チェック </summary>
	private void CheckKeyOverlap(KeyCode setKeyCode)
	{
		// Stays None when nothing was assigned, which skips the swap step below.
		KeyCode keySwapCode = KeyCode.None;
		if (selectMenu == menus.BtnA)
		{
			keySwapCode = Option.KeyBtnA;
			Option.KeyBtnA = setKeyCode;
		}
		else if (selectMenu == menus.BtnB)
		{
			keySwapCode = Option.KeyBtnB;
			Option.KeyBtnB = setKeyCode;
		}
		else if (selectMenu == menus.BtnC)
		{
			keySwapCode = Option.KeyBtnC;
			Option.KeyBtnC = setKeyCode;
		}
		else if (selectMenu == menus.BtnD)
		{
			keySwapCode = Option.KeyBtnD;
			Option.KeyBtnD = setKeyCode;
		}
		else if (selectMenu == menus.key2ndUp)
		{
			// Sub-direction rows bind only while BtnD is held and the new key differs from BtnD's
			// key, so pressing the menu key alone binds nothing.
			if (InfoKey.PressBtnD && (setKeyCode != Option.KeyBtnD))
			{
				keySwapCode = Option.Key2ndUp;
				Option.Key2ndUp = setKeyCode;
			}
		}
		else if (selectMenu == menus.key2ndDown && InfoKey.PressBtnD)
		{
			if (InfoKey.PressBtnD && setKeyCode != Option.KeyBtnD)
			{
				keySwapCode = Option.Key2ndDown;
				Option.Key2ndDown = setKeyCode;
			}
		}
		else if (selectMenu == menus.key2ndLeft && InfoKey.PressBtnD)
		{
			if (InfoKey.PressBtnD && setKeyCode != Option.KeyBtnD)
			{
				keySwapCode = Option.Key2ndLeft;
				Option.Key2ndLeft = setKeyCode;
			}
		}
		else if (selectMenu == menus.key2ndRight && InfoKey.PressBtnD && InfoKey.PressBtnD && setKeyCode != Option.KeyBtnD)
		{
			keySwapCode = Option.Key2ndRight;
			Option.Key2ndRight = setKeyCode;
		}

		// Swap step: if BtnA=Z and BtnB=X and BtnA is set to X, then keySwapCode=Z and BtnA=X. The
		// BtnA test is skipped as the selected slot, and BtnB matches X, so BtnB becomes Z.
		if (KeyCode.None != keySwapCode)
		{
			//SE再生
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);

			// The chain is else-if, so only the first other slot that holds the new key receives
			// the old one. Rebinding a slot to its own key changes nothing but plays the sound.
			if (setKeyCode == Option.KeyBtnA && selectMenu != menus.BtnA)
			{
				//キー入れ替え
				Option.KeyBtnA = keySwapCode;
			}
			else if (setKeyCode == Option.KeyBtnB && selectMenu != menus.BtnB)
			{
				//キー入れ替え
				Option.KeyBtnB = keySwapCode;
			}
			else if (setKeyCode == Option.KeyBtnC && selectMenu != menus.BtnC)
			{
				//キー入れ替え
				Option.KeyBtnC = keySwapCode;
			}
			else if (setKeyCode == Option.KeyBtnD && selectMenu != menus.BtnD)
			{
				//キー入れ替え
				Option.KeyBtnD = keySwapCode;
			}
			else if (setKeyCode == Option.Key2ndUp && selectMenu != menus.key2ndUp)
			{
				//キー入れ替え
				Option.Key2ndUp = keySwapCode;
			}
			else if (setKeyCode == Option.Key2ndDown && selectMenu != menus.key2ndDown)
			{
				//キー入れ替え
				Option.Key2ndDown = keySwapCode;
			}
			else if (setKeyCode == Option.Key2ndLeft && selectMenu != menus.key2ndLeft)
			{
				//キー入れ替え
				Option.Key2ndLeft = keySwapCode;
			}
			else if (setKeyCode == Option.Key2ndRight && selectMenu != menus.key2ndRight)
			{
				//キー入れ替え
				Option.Key2ndRight = keySwapCode;
			}
		}
	}

	///<summary> キーを初期化 </summary>
	private void SetKeyDefault()
	{
		//キー設定を初期化
		InfoKey.SetKeyDefault();

		SetText();
	}

	//----- 内部処理 ----------------

	///<summary> ポイント設定 </summary>
	private void SetCursor()
	{
		// For example, back (index 9) gives 9 × -46 = -414, so its row sits at 195 - 414 = -219
		// relative to the menu.
		float offsetY = (int)selectMenu * MOVEDIST_SELECT;

		//選択アイコン設定
		{
			// The menu's world position is added into anchoredPosition, so the cursor follows the
			// camera-centred menu.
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
	private void SetText()
	{
		string cont = "";

		if ((selectMenu == menus.keyDef) || (selectMenu == menus.back))
		{
			cont += TITLE_KEY_MENU + World.RETURN;
		}
		else if ((int)selectMenu >= (int)menus.key2ndUp && (int)selectMenu <= (int)menus.key2ndRight)
		{
			cont += TITLE_KEY_SUB + World.RETURN;
		}
		else
		{
			cont += TITLE_KEY + World.RETURN;
		}

		//キー説明
		cont += strCont[(int)menus.BtnA] + Option.KeyBtnA.ToString() + World.RETURN;
		cont += strCont[(int)menus.BtnB] + Option.KeyBtnB.ToString() + World.RETURN;
		cont += strCont[(int)menus.BtnC] + Option.KeyBtnC.ToString() + World.RETURN;
		cont += strCont[(int)menus.BtnD] + Option.KeyBtnD.ToString() + World.RETURN;
		cont += strCont[(int)menus.key2ndUp] + Option.Key2ndUp.ToString() + World.RETURN;
		cont += strCont[(int)menus.key2ndDown] + Option.Key2ndDown.ToString() + World.RETURN;
		cont += strCont[(int)menus.key2ndLeft] + Option.Key2ndLeft.ToString() + World.RETURN;
		cont += strCont[(int)menus.key2ndRight] + Option.Key2ndRight.ToString() + World.RETURN;
		// The keyDef and back rows show only their labels, with no key value.
		cont += strCont[(int)menus.keyDef] + World.RETURN;
		cont += strCont[(int)menus.back];


		TextOpt.text = cont;
	}

	//-----------------------------------------------------
	//------ static ---------------------------------------
	//-----------------------------------------------------

	/// <summary>
	/// DNで使用していれば使用不可
	/// </summary>
	/// <param name="key">Key.</param>
	public static bool CheckDNUseKey(KeyCode key)
	{
		// Same reserved-key test as SetKeyConfig, exposed for callers elsewhere.
		bool flag = false;
		foreach (KeyCode keyCode in DNUseKeyList)
		{
			if (key == keyCode)
			{
				flag = true;
				break;
			}
		}

		return flag;
	}

	public static bool CheckKeyConf()
	{

		// The flag is read before it is cleared, so the caller receives true exactly once per
		// Close.
		bool flagTmp = flagKeyConf;
		if (flagKeyConf == true)
		{
			flagKeyConf = false;
		}

		return flagTmp;
	}
}
