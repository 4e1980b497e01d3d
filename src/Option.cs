/*
 * Holds game-wide option state in static members: sound volumes clamped to 0–100, keyboard
 * bindings, the gamepad choice and the per-character clear bits in InfoClear. Difficulty and
 * character are not stored here; GemeMode and Character forward every read and write to SysData,
 * so both values live in its save data. ChangeCharacter and ChangeGameMode step those two values
 * through fixed cycles. The string and text helpers build menu labels from the values at call
 * time, so their output follows any change without extra bookkeeping.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Option
{
    // **************************************** int
    /// <summary>
    /// バージョン情報
    /// </summary>
    public static readonly int VER_OPTION = 5;
    /// <summary>
    /// 変化後のウェイト時間
    /// </summary>
    public static readonly float TIME_AFT_KEY = 0.25f;
    /// <summary>
    /// A longer wait than TIME_AFT_KEY.
    /// </summary>
    public static readonly float TIME_AFT_KEY_L = 0.5f;
    /// <summary>
    /// Clear flags occupy the high bits of one byte, one bit per character; ALL covers all four
    /// characters' bits.
    /// </summary>
    public static readonly int SET_MASK_CLEAR_ALL = 0b1111_0000;
    /// <summary>
    /// SetInfoClear and ChackInfoClear pick one of these masks per character; sachi's bit is the
    /// top one, 128.
    /// </summary>
    public static readonly int SET_MASK_CLEAR_SCH = 0b1000_0000;
    public static readonly int SET_MASK_CLEAR_KHA = 0b0100_0000;
    public static readonly int SET_MASK_CLEAR_MYU = 0b0010_0000;
    public static readonly int SET_MASK_CLEAR_RGA = 0b0001_0000;

    // **************************************** bool
    /// <summary>
    /// 全画面フラグ
    /// </summary>
    public static bool FlagFullScreen { get; set; } = false;

    // **************************************** Data
    private static readonly Dictionary<string, string> DictKeyName = new Dictionary<string, string> {
        { "Keypad", "" },
        { "Alpha", "" },
        { "Shift", "Sh" },
        { "Period", "." }
    };
    /// <summary>
    /// Static fields start at 0, so both volumes read as 0 until something assigns them.
    /// </summary>
    private static float volumeBGM;
    private static float volumeSE;
    /// <summary>
    /// ゲーム難易度
    /// </summary>
    public static GemeModes GemeMode
    {
        get
        {
            // Stored as SysData.ThisData.Difficulty; a fresh SysInfo holds 1, which casts to Sheep
            // by enum order.
            return SysData.GetGameMode();
        }
        set
        {
            SysData.SetGameMode(value);
        }
    }
    /// <summary>
    /// キャラクタ
    /// </summary>
    public static eTroubleshooter Character
    {
        get
        {
            // Cast from ThisData.Troubleshooter; a fresh SysInfo holds 0, which is sachi.
            return SysData.GetTroubleshooter();
        }
        set
        {
            SysData.SetTroubleshooter(value);
        }
    }
    /// <summary>
    /// クリア履歴
    /// </summary>
    public static int InfoClear { get; set; } = 0;
    /// <summary>
    /// 隠しキャラが使用可能か
    /// </summary>
    public static bool FlagClearSomeOne
    {
        // Any set clear bit unlocks ringo in ChangeCharacter; for example, InfoClear 0b0100_0000
        // (64) makes this true.
        get { return InfoClear != 0; }
    }
    /// <summary>
    /// BGM Volume
    /// </summary>
    public static float VolumeBGM
    {
        get { return volumeBGM; }
        set
        {
            // Out-of-range values are clamped rather than rejected: -5 stores 0, 130 stores 100
            // and 42.5 stays 42.5.
            if(value < 0)
            {
                volumeBGM = 0;
                return;
            }
            if(value > 100)
            {
                volumeBGM = 100;
                return;
            }
            volumeBGM = value;
        }
    }
    /// <summary>
    /// SE Volume
    /// </summary>
    public static float VolumeSE
    {
        get { return volumeSE; }
        set
        {
            // Same 0–100 clamp as VolumeBGM.
            if (value < 0)
            {
                volumeSE = 0;
                return;
            }
            if (value > 100)
            {
                volumeSE = 100;
                return;
            }
            volumeSE = value;
        }
    }
    /// <summary>
    /// Keyboardキー設定：Btn(右,A)
    /// </summary>
    public static KeyCode KeyBtnA { get; set; }
    /// <summary>
    /// Keyboardキー設定：Btn(左,B)
    /// </summary>
    public static KeyCode KeyBtnB { get; set; }
    /// <summary>
    /// Keyboardキー設定：Btn(下,X)
    /// </summary>
    public static KeyCode KeyBtnC { get; set; }
    /// <summary>
    /// Keyboardキー設定：Btn(上,Y)
    /// </summary>
    public static KeyCode KeyBtnD { get; set; }
    /// <summary>
    /// Keyboardキー設定：Key2nd(上)
    /// </summary>
    public static KeyCode Key2ndUp { get; set; }
    /// <summary>
    /// Keyboardキー設定：Key2nd(下)
    /// </summary>
    public static KeyCode Key2ndDown { get; set; }
    /// <summary>
    /// Keyboardキー設定：Key2nd(左)
    /// </summary>
    public static KeyCode Key2ndLeft { get; set; }
    /// <summary>
    /// Keyboardキー設定：Key2nd(右)
    /// </summary>
    public static KeyCode Key2ndRight { get; set; } 
    /// <summary>
    /// Wraps instead of clamping: 2 becomes 0 and -1 becomes 1. Adding or subtracting 1 therefore
    /// cycles between eGemePad.None (0) and XboxOne (1).
    /// </summary>
    public static int GamePadFlag
    {
        get { return gamePadFlag; }
        set
        {
            if(value > 1)
            {
                gamePadFlag = 0;
                return;
            }
            if(value < 0)
            {
                gamePadFlag = 1;
                return;
            }
            gamePadFlag = value;
        }
    }
    public static bool SelectBtnRepFlag
    {
        get
        {
            // With no pad chosen the stored flag is ignored and this reads false. The setter still
            // keeps the value, so it comes back once a pad is chosen again.
            if(GamePadFlag == (int)eGemePad.None)
            {
                return false;
            }
            return selectBtnRepFlag;
        }
        set
        {
            selectBtnRepFlag = value;
        }
    }
    /// <summary>
    /// SelectBtnRep(Jumpで走る) のパッドを特定
    /// </summary>
    public static bool IsSelectBtnRep
    {
        get
        {
            // True only with XboxOne selected and the flag on; any other pad value gives false
            // whatever the flag holds.
            if(GamePadFlag == (int)eGemePad.XboxOne &&
                SelectBtnRepFlag)
            {
                return true;
            }
            return false;
        }
    }
    private static int gamePadFlag = 0;
    private static bool selectBtnRepFlag = false;

    /// <summary>
    /// Turns the 0–100 volume into a 0–1 factor; for example, 75 gives 0.75.
    /// </summary>
    public static float GetNumVolumeBGM() { return VolumeBGM * 0.01f; }
    public static float GetNumVolumeSE() { return VolumeSE * 0.01f; }
    /// <summary>
    /// 文字列を変換する
    /// </summary>
    /// <param name="len">実質 max(len-4/2)</param>
    public static string GetStrKeyName(string keyName, int len, bool flagEnd2)
    {
        // The dictionary entries delete or shorten parts of a key name: Alpha1 becomes 1,
        // KeypadEnter becomes Enter, LeftShift becomes LeftSh and Period becomes a dot.
        string retS = keyName;
        foreach (KeyValuePair<string,string> kV in DictKeyName) {
            retS = retS.Replace(kV.Key, kV.Value);
        }
        // Only names longer than len are shortened. With flagEnd2 the last two characters are
        // kept: Enter with len 4 gives En + er = Ener. Without flagEnd2 it is cut to Ente.
        if (retS.Length > len)
        {
            // The len >= 2 check keeps len - 2 from going negative. When it holds, retS is already
            // longer than len, so its length is at least 3.
            if (flagEnd2 && len >= 2 && retS.Length >= 2)
            {
                    retS = retS.Substring(0, len - 2) + retS.Substring(retS.Length - 2, 2);
            }
            else
            {
                retS = retS.Substring(0, len);
            }
        }
        return retS;
    }
    public static string GetStrKeyNameMG(string keyName)
    {
        // Both wrappers pass flagEnd2 false, so their names are simply cut to 8 or 10 characters.
        return GetStrKeyName(keyName, 8, false);
    }
    public static string GetStrKeyNameEV(string keyName)
    {
        return GetStrKeyName(keyName, 10, false);
    }
    public static string GetCharacterStr(eTroubleshooter ts)
    {
        string charS = "";
        // Unlisted values fall to the default, so the label is never empty.
        switch (ts)
        {
            case eTroubleshooter.sachi:
                charS += "さち";
                break;
            case eTroubleshooter.kyoha:
                charS += "きょうは";
                break;
            case eTroubleshooter.mayu:
                charS += "まゆ";
                break;
            case eTroubleshooter.ringo:
                charS += "りんごあめ";
                break;
            default:
                charS += "？？？";
                break;
        }
        return charS;
    }
    public static string GetCharacterStr(int TxtAnm)
    {
        string retS;
        // TxtAnm 1 gives "<  name  >" with the arrows one column further out; any other value
        // gives " < name >". Switching the argument moves the arrows by one column.
        if (TxtAnm == 1)
        {
            retS = ("<  " + GetCharacterStr(Character) + "  >");
        }
        else
        {
            retS = (" < " + GetCharacterStr(Character) + " >");
        }
        return retS;
    }
    /// <summary>
    /// Option.Character(eTroubleshooter)
    /// </summary>
    public static void ChangeCharacter(bool selectLeft)
    {
        // Each assignment goes through the Character setter and so lands in SysData.ThisData.
        // Without a clear bit, the cycle is sachi, kyoha, mayu: right steps forward and left steps
        // back. In this branch ringo, or any other value, resets to sachi.
        if (FlagClearSomeOne == false)
        {
            if (selectLeft)
            {
                switch (Character)
                {
                    case eTroubleshooter.sachi:
                        Character = eTroubleshooter.mayu;
                        break;
                    case eTroubleshooter.kyoha:
                        Character = eTroubleshooter.sachi;
                        break;
                    case eTroubleshooter.mayu:
                        Character = eTroubleshooter.kyoha;
                        break;
                    default:
                        Character = eTroubleshooter.sachi;
                        break;
                }
            }
            else
            {
                switch (Character)
                {
                    case eTroubleshooter.sachi:
                        Character = eTroubleshooter.kyoha;
                        break;
                    case eTroubleshooter.kyoha:
                        Character = eTroubleshooter.mayu;
                        break;
                    case eTroubleshooter.mayu:
                        Character = eTroubleshooter.sachi;
                        break;
                    default:
                        Character = eTroubleshooter.sachi;
                        break;
                }
            }
        }
        else
        {
            // Once InfoClear has a bit set, ringo joins after mayu. Right from mayu gives ringo,
            // right from ringo wraps to sachi, and left from sachi gives ringo.
            if (selectLeft)
            {
                switch (Character)
                {
                    case eTroubleshooter.sachi:
                        Character = eTroubleshooter.ringo;
                        break;
                    case eTroubleshooter.kyoha:
                        Character = eTroubleshooter.sachi;
                        break;
                    case eTroubleshooter.mayu:
                        Character = eTroubleshooter.kyoha;
                        break;
                    case eTroubleshooter.ringo:
                        Character = eTroubleshooter.mayu;
                        break;
                    default:
                        Character = eTroubleshooter.sachi;
                        break;
                }
            }
            else
            {
                switch (Character)
                {
                    case eTroubleshooter.sachi:
                        Character = eTroubleshooter.kyoha;
                        break;
                    case eTroubleshooter.kyoha:
                        Character = eTroubleshooter.mayu;
                        break;
                    case eTroubleshooter.mayu:
                        Character = eTroubleshooter.ringo;
                        break;
                    case eTroubleshooter.ringo:
                        Character = eTroubleshooter.sachi;
                        break;
                    default:
                        Character = eTroubleshooter.sachi;
                        break;
                }
            }
        }
    }
    public static string GetGameModeStr(int TxtAnm)
    {
        string retS;
        // Same arrow spacing as GetCharacterStr(int). retS holds only the right arrow and is
        // appended last, so TxtAnm 1 with Goat gives "<  ゴート  >".
        string arrowL = (TxtAnm == 1) ? "<  " : " < ";
        string arrowR = (TxtAnm == 1) ? "  >" : " >";
        retS = arrowR;
        string tmpS = arrowL;
        
        // Trick has no label of its own and shows the question-mark text.
        switch (GemeMode)
        {
            case GemeModes.Goat:
                tmpS += "ゴート";
                break;
            case GemeModes.Sheep:
                tmpS += "シープ";
                break;
            default:
                tmpS += "？？？";
                break;
        }
        tmpS += retS;
        return tmpS;
    }
    public static string GetGameModeStr()
    {
        // Fixed single spacing, with no TxtAnm variant.
        string retS = "< ";
        
        switch (GemeMode)
        {
            case GemeModes.Goat:
                retS += "ゴート";
                break;
            case GemeModes.Sheep:
                retS += "シープ";
                break;
            default:
                retS += "？？？";
                break;
        }
        retS += " >";
        return retS;
    }
    public static string GetModeText(int line)
    {
        string retS = "";
        // Trick matches neither branch, so both lines come back empty.
        if (GemeMode == GemeModes.Sheep)
        {
            if (line == 1)
            {
                retS = "もこもこした感じのモードです";
            }
            else
            {
                retS = "わるいゆめをみてね（通常設定）";
            }
        }
        else if (GemeMode == GemeModes.Goat)
        {
            if (line == 1)
            {
                retS = "無限に空中ジャンプできるモードです";
            }
            else
            {
                retS = "具合に合わせて処方してね";
            }
        }
        return retS;
    }
    public static string GetDeviceText(int line)
    {
        string retS = "";
        if (GamePadFlag == (int)eGemePad.XboxOne)
        {
            if(line == 1)
            {
                retS = "(A)ジャンプ/右回転、(B)操作切替";
            }else if(line == 2)
            {
                retS = "(X)とくしゅ/左回転、(Y)メニュー";
            }
            else
            {
                retS = "(LB)↓　(RB)↑　(Menu)メニュー";
            }
        }
        else
        {
            if (line == 1)
            {
                retS = "キーボードで操作します";
            }
            else if (line == 2)
            {
                retS = "キーせっていは変えることができます";
            }
        }
        return retS;
    }
    /// <summary>
    /// Option.GemeMode に依っている
    /// ボリュームと違い内包してしまうのもどうかと思い
    /// </summary>
    public static void ChangeGameMode(bool selectLeft)
    {
        // Goat Sheep
        if (selectLeft)
        {
            // Both directions swap Goat and Sheep. Trick, or any other value, becomes Sheep.
            switch (GemeMode)
            {
                case GemeModes.Goat:
                    GemeMode = GemeModes.Sheep;
                    break;
                case GemeModes.Sheep:
                    GemeMode = GemeModes.Goat;
                    break;
                default:
                    GemeMode = GemeModes.Sheep;
                    break;
            }
        }
        else
        {
            switch (GemeMode)
            {
                case GemeModes.Goat:
                    GemeMode = GemeModes.Sheep;
                    break;
                case GemeModes.Sheep:
                    GemeMode = GemeModes.Goat;
                    break;
                default:
                    GemeMode = GemeModes.Sheep;
                    break;
            }
        }
    }

    /// <summary>
    /// InfoClearを設定
    /// </summary>
    public static void SetInfoClear(eTroubleshooter ts)
    {
        // An unlisted value leaves setField at 0, so the OR below changes nothing.
        int setField = 0;
        switch (ts)
        {
            case eTroubleshooter.sachi:
                setField = SET_MASK_CLEAR_SCH;
                break;
            case eTroubleshooter.kyoha:
                setField = SET_MASK_CLEAR_KHA;
                break;
            case eTroubleshooter.mayu:
                setField = SET_MASK_CLEAR_MYU;
                break;
            case eTroubleshooter.ringo:
                setField = SET_MASK_CLEAR_RGA;
                break;
        }
        // OR only adds bits, so clears accumulate and none is removed here. For example,
        // 0b1000_0000 followed by mayu gives 0b1010_0000 (160).
        InfoClear |= setField;
    }
    /// <summary>
    /// Get Flags In InfoClear
    /// </summary>
    public static bool ChackInfoClear(eTroubleshooter ts)
    {
        // Tests the single bit for ts; any unlisted value returns false.
        bool retB = false;
        switch (ts)
        {
            case eTroubleshooter.sachi:
                retB = (InfoClear & SET_MASK_CLEAR_SCH) != 0 ? true : false;
                break;
            case eTroubleshooter.kyoha:
                retB = (InfoClear & SET_MASK_CLEAR_KHA) != 0 ? true : false;
                break;
            case eTroubleshooter.mayu:
                retB = (InfoClear & SET_MASK_CLEAR_MYU) != 0 ? true : false;
                break;
            case eTroubleshooter.ringo:
                retB = (InfoClear & SET_MASK_CLEAR_RGA) != 0 ? true : false;
                break;
        }
        return retB;
    }

    /// <summary>
    /// Values are stored as an int in SysInfo.Difficulty, so the order fixes their meaning in save
    /// data: Goat 0, Sheep 1, Trick 2.
    /// </summary>
    public enum GemeModes
    { 
        Goat,
        Sheep,
        Trick
    }
    /// <summary>
    /// Stored as an int in SysInfo.Troubleshooter, so the order fixes the saved numbers: sachi 0
    /// through ringo 3.
    /// </summary>
    public enum eTroubleshooter
    {
        sachi,
        kyoha,
        mayu,
        ringo
    }
    /// <summary>
    /// GamePadFlag holds these as an int, and its 0–1 wrap covers exactly these two members.
    /// </summary>
    public enum eGemePad
    {
        None,
        XboxOne,
    }
}
