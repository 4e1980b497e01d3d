/**
 * 
 * SystemData
 * 
 * **/

using UnityEngine;

/// <summary>
/// Animator parameter names; each string has to match the parameter name in the Animator controller
/// exactly, or the SetTrigger/SetBool calls miss.
/// </summary>
public static class AnmTrg
{
	public static readonly string LeftFlag = "LeftFlag";
	public static readonly string RunFlag = "RunFlag";
	public static readonly string AirFlag = "AirFlag";             //空中フラグ
    public static readonly string AirOffTrigger = "AirOffTrigger"; //空中オフトリガー
	public static readonly string OnFlag = "OnFlag";
	public static readonly string RTCFlag = "RTCFlag";             //回転カウンタ
	public static readonly string TurnTrigger = "TurnTrigger";     //方向変更トリガー
	public static readonly string StpTrigger = "StpTrigger";       //停止モーションへ戻すためのトリガー
	public static readonly string AirTrigger = "AirTrigger";       //空中モーショントリガー
	public static readonly string JmpSTTrigger = "JmpSTTrigger";   //ジャンプ開始モーショントリガー
	public static readonly string JmpEDTrigger = "JmpEDTrigger";   //ジャンプ終了モーショントリガー
	public static readonly string WJmpTrigger = "WJmpTrigger";     //図面壁ジャンプ
	public static readonly string AprTrigger = "AprTrigger";       //図面出現
	public static readonly string DogTrigger = "DogTrigger";       //図面消滅
	public static readonly string AtkInt = "AtkInt";               //攻撃カウンタ
	public static readonly string AtkTrigger = "AtkTrigger";       //攻撃モーショントリガー
	public static readonly string DmgTrigger = "DmgTrigger";       //やられモーショントリガー
	public static readonly string StepTrigger = "StepTrigger";     //ステップモーショントリガー
	public static readonly string EndTrigger = "EndTrigger";       //ステップ終了トリガーフラグ
	public static readonly string EvtInt = "EvtInt";               //イベントカウンタ
	public static readonly string EvtTrigger = "EvtTrigger";       //イベントトリガー
	public static readonly string SitTrigger = "SitTrigger";       //座りモーショントリガー
	public static readonly string BrkTrigger = "BrkTrigger";       //壁モーショントリガー
	public static readonly string BrkFlag = "BrkFlag";             //壁モーションフラグ
	public static readonly string OffFlag = "OffFlag";             //OFFフラグ
	public static readonly string RstTrigger = "RstTrigger";       //ヌルモーショントリガー
	/// <summary>
	/// The name does not follow its meaning here, so go by the string, which has to match the
	/// Animator.
	/// </summary>
	public static readonly string FlagDnf = "FlagDnf";             //ビッグモード(step40で使用した)
	public static readonly string NearFlag = "NearFlag";             //NearPLフラグ

	//↓キャラ顔用
	public static readonly string SelectFlag = "SelectFlag";   //選択フラグ
	public static readonly string YetFlag = "YetFlag";   //未クリアフラグ
	public static readonly string ChangeTrigger = "ChangeTrigger";   //変更トリガー
	public static readonly string TouchTrigger = "TouchTrigger";
	//↑キャラ顔

	//アニメータースピードトリガー
	public static readonly string SpeedOFF = "SpeedOFF";
	public static readonly string SpeedON = "SpeedON";

	/// <summary>
	/// Parameter kinds, matching Animator triggers, bools and ints.
	/// </summary>
	public enum Trgtype { Trigger, Flag, Int }
}
