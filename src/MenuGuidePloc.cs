/*
 * Writes the key-help text for the menu screens. SetText picks the lines for the given StateKey
 * and joins them with World.RETURN2, or with single breaks for loadGame. The helpers pair an
 * action label with a key name from InfoMsg.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGuidePloc : MonoBehaviour
{
	private static readonly string STR_SELE = "えらぶ：↑↓";

	//---------------------
	//------ enum --------------

	public enum StateKey
	{
		menu = 0,
		option,
		setKey,
		info,
		loadGame,
		credit,
		newGame,
	}

	//------ フィールド ------------

	public bool isTitle;
	public UnityEngine.UI.Text TextGuide;

	//------ メソッド ------------

	/// <summary>
	/// 操作説明記入
	/// </summary>
	/// <param name="state"></param>
	public void SetText(StateKey state)
	{
		string cont = "";

		if (StateKey.menu == state)
		{
			cont += STR_SELE + World.RETURN2;
			cont += GetStrKeyAtk1() + World.RETURN2;
			// On the title screen the menu state leaves out the back line.
			if (isTitle == false)
			{
				// タイトル画面はメニューキーなし
				cont += GetStrKeyAtk2R();
			}
		}
		else if (StateKey.option == state)
		{
			cont += STR_SELE + World.RETURN2;
			cont += GetStrKeyAtk2R();
		}
		else if (StateKey.setKey == state)
		{
			// Key configuration shows only the up/down line.
			cont += STR_SELE;
		}
		else if (StateKey.info == state)
		{
			cont += GetStrKeyAtk1R() + World.RETURN2;
			cont += GetStrKeyAtk2R();
		}
		else if (StateKey.loadGame == state)
		{
			cont += STR_SELE + World.RETURN2;
			cont += GetStrKeyAtk1() + World.RETURN;
			cont += GetStrKeyAtk2R() + World.RETURN;
			// Only the load screen adds the delete line, labelled with the D key.
			cont += GetStrKeyMenu();
		}
		else if (StateKey.newGame == state)
		{
			cont += STR_SELE + World.RETURN2;
			cont += GetStrKeyAtk2R();
		}
		else if (StateKey.credit == state)
		{
			cont += GetStrKeyAtk1R() + World.RETURN2;
			cont += GetStrKeyAtk2R();
		}

		TextGuide.text = cont;
	}

	/// 決定
	public string GetStrKeyAtk1()
	{
		return "きめる" + "：" + InfoMsg.GetStrSelKey();
	}

	/// もどる（決定キー・右寄せ）
	public string GetStrKeyAtk1R()
	{
		// Uses the select key, not the return key, for screens like info and credits where
		// selecting closes the view.
		return "もどる" + "：" + InfoMsg.GetStrSelKey();
	}

	/// もどる（右寄せ）
	public string GetStrKeyAtk2R()
	{
		return "もどる" + "：" + InfoMsg.GetStrRtnKey();
	}

	/// メニュー
	public string GetStrKeyMenu()
	{
		return "けす" + "：" + InfoMsg.GetStrKey("【D】");
	}
}
