/*
 * Supplies the on-screen labels for the C and B action buttons, chosen by the troubleshooter that
 * SysData.GetTroubleshooter reports, with the strings held as constants per character. Both
 * methods read the selection at call time, so the labels follow any change without caching.
 */
using UnityEngine;

public static class InfoChar {

	public static readonly string NAME_ACT_BTN_C_SCH = "ジャンプ";
	public static readonly string NAME_ACT_BTN_B_SCH = "ジャンプ";

	public static readonly string NAME_ACT_BTN_C_KHA = "なげあみ";
	public static readonly string NAME_ACT_BTN_B_KHA = "ジャンプ";

	public static readonly string NAME_ACT_BTN_C_MYU  = "あゆ召喚";
	public static readonly string NAME_ACT_BTN_C_MYU2 = "あゆ解除";
	public static readonly string NAME_ACT_BTN_B_MYU = "ジャンプ";

	public static readonly string NAME_ACT_BTN_C_RGA     = "箱投げ";
	public static readonly string NAME_ACT_BTN_C_RGA2    = "箱移り";
	public static readonly string NAME_ACT_BTN_B_RGA = "ジャンプ";

	/// <summary>
	/// Maps each of the four known troubleshooter values to its C-button label; any other value
	/// yields "?".
	/// </summary>
	public static string GetNameActBtnC()
	{
		string info = "";
		switch(SysData.GetTroubleshooter())
		{
			case Option.eTroubleshooter.sachi: 	info = NAME_ACT_BTN_C_SCH;	break;
			case Option.eTroubleshooter.kyoha: 	info = NAME_ACT_BTN_C_KHA;	break;
			case Option.eTroubleshooter.mayu: 	info = NAME_ACT_BTN_C_MYU;	break;
			case Option.eTroubleshooter.ringo: 	info = NAME_ACT_BTN_C_RGA;	break;
			default: info = "?"; break;
		}
		return info;
	}

	/// <summary>
	/// Same mapping for the B button, with the same "?" fallback.
	/// </summary>
	public static string GetNameActBtnB()
	{
		string info = "";
		switch(SysData.GetTroubleshooter())
		{
			case Option.eTroubleshooter.sachi: 	info = NAME_ACT_BTN_B_SCH;	break;
			case Option.eTroubleshooter.kyoha: 	info = NAME_ACT_BTN_B_KHA;	break;
			case Option.eTroubleshooter.mayu: 	info = NAME_ACT_BTN_B_MYU;	break;
			case Option.eTroubleshooter.ringo: 	info = NAME_ACT_BTN_B_RGA;	break;
			default: info = "?"; break;
		}
		return info;
	}

}
