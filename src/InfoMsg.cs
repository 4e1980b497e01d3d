/*
 * Holds the game's fixed on-screen message text and returns the set that belongs to the current
 * stage. Stage messages are MsgData records that pair an id number with its lines, a screen side,
 * a display time and a repeat kind. The id is the int value of a member of one of the per-stage
 * name enums, so an id is unique only within one stage's list. GetStageMsgList reads
 * GameInfo.StageNum and, for Stage1, the chosen troubleshooter to pick one private static table,
 * and it returns a copy of that table. Key markers such as 【A】 in the text stay as they are until
 * CheckChangeMsg replaces them with names that GetStrKey builds from the Option and InfoKey
 * settings. The sofa-sitting prompt is rebuilt on every read so that it picks up the current
 * settings.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Every member is static, so the type's static initializer builds the tables once, in textual
/// order, and every caller then shares them.
/// </summary>
public static class InfoMsg
{
    //----------------------------------------------
    public class MsgData
    {
        /// <summary>
        /// Id of the message: the int cast of a per-stage enum member. Each of those enums starts
        /// at 0, so Num 2 means A0_Board in Stage1 but A0_Egt at Home. A Num only has meaning
        /// together with the stage whose list it came from.
        /// </summary>
        public int Num { get; private set; }
        /// <summary>
        /// Lines in display order. Empty strings are kept as entries. The list is always a private
        /// copy made in SetData or SetStr, so later edits to the list that was passed in do not
        /// reach it. The getter, though, hands out that copy itself.
        /// </summary>
        public List<string> Str { get; private set; }
        /// <summary>
        /// Side of the screen. In these tables every StartSet tutorial entry uses left, and every
        /// EveryTime entry, along with every entry built with the short constructor, uses Right.
        /// </summary>
        public eMsgPos Pos { get; private set; }
        /// <summary>
        /// Display time in seconds, going by the table comments. The tables pass whole numbers
        /// (mostly 3 to 15, and 36 for one long Stage5 entry) that convert implicitly to float.
        /// StartSet entries and the three-argument constructor both leave it at 0.
        /// </summary>
        public float Time { get; private set; }
        /// <summary>
        /// Repeat kind. OneShot only arrives through the three-argument constructor, because no
        /// table entry passes it explicitly.
        /// </summary>
        public eMsgType Type { get; private set; }

        // --------------------------------------------
        public MsgData( int _Num, List<string> _Str, eMsgPos _Pos )
        {
            // Short form for messages with no explicit timing: Time becomes 0 and Type becomes
            // OneShot. Stage1 A0_Board and A2_Board (in all four variants) and Stage2 A1_Board are
            // built this way.
            this.SetData( _Num, _Str, _Pos, 0f, eMsgType.OneShot );
        }

        // --------------------------------------------
        public MsgData( int _Num, List<string> _Str, eMsgPos _Pos, float _Time, eMsgType _Type )
        {
            // Full form. Both constructors go through SetData, so the line list is copied in one
            // place.
            this.SetData( _Num, _Str, _Pos, _Time, _Type );
        }

        // --------------------------------------------
        public void SetData( int _Num, List<string> _Str, eMsgPos _Pos, float _Time, eMsgType _Type )
        {
            Num = _Num;
            // A new List is built from the argument, so the record never shares the caller's list
            // object. A null argument makes the List constructor throw ArgumentNullException after
            // Num has been assigned and before Pos, Time and Type are set.
            Str = new List<string>( _Str );
            Pos = _Pos;
            Time = _Time;
            Type = _Type;
        }

        // --------------------------------------------
        public void SetStr( List<string> _Str )
        {
            // Replaces only the lines and leaves id, side, time and kind alone. If the record
            // lives in one of the static tables, the change is seen by every later GetStageMsgList
            // call, because those calls copy the list of records but not the records themselves.
            Str = new List<string>( _Str );
        }
    }

    /// <summary>
    /// The spellings are mixed: lower-case left and capital Right, and code elsewhere has to use
    /// them exactly as written. GetEndingMsgLR treats every value other than left as the right
    /// side.
    /// </summary>
    public enum eMsgPos { left, Right }

    /// <summary>
    /// OneShot is the default from the short MsgData constructor. In every table entry, StartSet is
    /// paired with left-side tutorial text and Time 0, and EveryTime is paired with right-side text
    /// and a positive Time.
    /// </summary>
    public enum eMsgType { OneShot, StartSet, EveryTime }

    /// <summary>
    /// Marker string used as the only line of the Home A0_Imt entry, in place of display text. It
    /// has to stay above listMsg00: static field initializers run top to bottom, so moving it below
    /// that table would put null into the entry.
    /// </summary>
    public static readonly string SPMSG_IMT = "SPMSG_IMT";

    //----------------------------------------------
    // ソファー・水槽・目覚めの鍵の案内
    public static readonly List<string> MsgSfrL = new List<string>{ "ソファーにすわる", "\u3000\u3000\u3000\u3000：↑" };
    /// <summary>
    /// These fixed lists are built once. static readonly only stops the field from being
    /// reassigned, so a caller that edits one of these lists changes it for every other reader.
    /// </summary>
    public static readonly List<string> MsgSfrR = new List<string>{ "ソファーにすわると", "ステージ移動できます" };
    /// <summary>
    /// Right-side counterpart of the MsgSfrSitL property below. It contains no key names, so unlike
    /// that property it can be a fixed list.
    /// </summary>
    public static readonly List<string> MsgSfrSitR = new List<string>{ "ステージをえらんで", "開始できます" };
    public static readonly List<string> MsgSuiL = new List<string>{ "水槽に入る", "\u3000\u3000\u3000\u3000：↑" };
    public static readonly List<string> MsgSuiR = new List<string>{ "そう", "それが水槽" };
    /// <summary>
    /// Single-line prompt that puts the arrow on the same line as its label, so unlike MsgSfrL and
    /// MsgSuiL it needs no padded second line.
    /// </summary>
    public static readonly List<string> MsgKeyEL = new List<string>{ "めざめる：↑" };
    /// <summary>
    /// Nine lines, with empty strings separating three blocks.
    /// </summary>
    public static readonly List<string> MsgKeyER = new List<string>{ "目覚めの鍵", "", "めざめをむかえて", "ゲームクリアします", "", "このデータは", "クリアデータとなり", "データを使用すると", "周回に突入します" };
    /// <summary>
    /// Matches MsgKeyER in its first nine lines and adds a blank line and three more lines,
    /// thirteen in all. Text shared by the two has to be edited in both lists.
    /// </summary>
    public static readonly List<string> MsgKeyER_M = new List<string>{ "目覚めの鍵", "", "めざめをむかえて", "ゲームクリアします", "", "このデータは", "クリアデータとなり", "データを使用すると", "周回に突入します", "", "※注意", "まだクリアしていない", "ステージがあります" };

    //----------------------------------------------
    // 記憶の案内
    public static readonly List<List<string>> listMsgMem = new List<List<string>>(){
        new List<string>{ "記憶する：↑", "『無』", "", "無を記憶します", "ゆえに忘れます", "", "それがわるいゆめなら", "しあわせなのです" },
        new List<string>{ "記憶する：↑", "『さがす記憶』", "", "夢の中でさがしもの", "さがしものに夢中なの", "", "１段目のジャンプが", "わずかに高くなります" },
        new List<string>{ "記憶する：↑", "『にげる記憶』", "", "どこまでも追ってきて", "どこまでも逃げるから", "", "左右移動が", "わずかに早くなります" },
        new List<string>{ "記憶する：↑", "『つよい記憶』", "", "力が欲しい？", "そこにないなら", "ないですね", "", "超次元砲が強化", "されます" },
        new List<string>{ "記憶する：↑", "『トラクタービーム』", "", "駐機時の消し忘れに", "注意しましょう", "", "足場の降下速度が", "少し遅くなります" },
        new List<string>{ "記憶する：↑", "『フレンド申請』", "", "ねこですよろしく", "おねがいします", "", "ねこおばけの仲間に", "なります" },
        new List<string>{ "記憶する：↑", "『なくす記憶』", "", "記憶をなくすことで", "無を作る試みです", "", "できるのは無ではなく", "思い出せない何かです" },
        new List<string>{ "記憶する：↑", "『とどめる記憶』", "", "ミスを１度だけ", "見逃してもらえます", "", "記憶中はコインが", "獲得できなくなります" },
        new List<string>{ "記憶する：↑", "『エンジン全開』", "", "なんだあのスピード", "モンスターだぜ！", "", "足場回転伝説が", "よみがえる夜です" },
        new List<string>{ "記憶する：↑", "『あらがう記憶』", "", "それはわるいゆめを", "照らす燃料なのです", "", "まつりちゃんが", "特定のクリア済み", "エリアに出現します" },
        new List<string>{ "記憶する：↑", "『存在しない記憶』", "", "よく考えてみれば", "疑いようもなく", "", "みんなの妹の", "おねえさまでした" },
        new List<string>{ "記憶する：↑", "『わかれの記憶』", "", "あなたがはなさない", "それは\u3000わたしより", "だいじなの？", "", "くらがりの発生が", "すこし遅くなります" },
    };

    //----------------------------------------------
    // ソファーにすわっている時の案内
    public static List<string> MsgSfrSitL
    {
        // Built on every read instead of stored, so the select and return key names reflect the
        // Option and InfoKey settings at the moment of the call. Each read also returns a fresh
        // list that the caller may change without affecting anyone else.
        get
        {
            // Trace with a gamepad active (Option.GamePadFlag == 1 and InfoKey.FlagGPEnabled) and
            // Option.IsSelectBtnRep false: GetStrSelKey yields "(B)" and GetStrRtnKey yields
            // "(A)", so the second line ends in (B) and the fourth in (A). With IsSelectBtnRep
            // true the two swap. The key names are inserted directly, so this text contains no 【】
            // markers for CheckChangeMsg.
            return new List<string>{ "えらぶ\u3000：←→↑↓", "開始\u3000\u3000：" + GetStrSelKey(), "立ち上がる", "\u3000\u3000\u3000\u3000：" + GetStrRtnKey() };
        }
    }

    //----------------------------------------------
    public enum eMsgNameStg00 
    {
        /// <summary>
        /// Home message names. The values are implicit, so each member's number is its position
        /// counting from 0 across all the lines: A0_NonHm is 0, A1_Ptsr 13, A0_Imt 18 and A0_Ao 21.
        /// Inserting or reordering a member renumbers every member after it, and every Num built
        /// from those members changes with it.
        /// </summary>
        A0_NonHm, A0_Kmr, A0_Egt, A0_obkNEv,

        /// <summary>
        /// Together with the next line, these nine names take values 4 to 12, and listMsg00 gives
        /// each of them its own entry.
        /// </summary>
        A0_KhaHm_Sch, A0_MyuHm_Sch, A0_SchHm_Kha, A0_MyuHm_Kha, A0_SchHm_Myu, A0_KhaHm_Myu, 
        A0_SchHm_Rga, A0_KhaHm_Rga, A0_MyuHm_Rga,

        A1_Ptsr,

        /// <summary>
        /// These three names have no underscore after A1, unlike the rest of the enum, and have to
        /// be used exactly as spelled. Their values are 14, 15 and 16.
        /// </summary>
        A1RgaHm_Sch, A1RgaHm_Kha, A1RgaHm_Myu,

        /// <summary>
        /// A0_Imt sits among the A1 names, so its value 18 does not follow the A0 group. listMsg00
        /// also lists its entries in a different order from this enum, so for Home a message's list
        /// index is not its Num: index 13 holds A0_Imt, whose Num is 18.
        /// </summary>
        A1_Mtr, A0_Imt, A1_NonHm, 

        /// <summary>
        /// A0_Cpn (20) and A0_Ao (21) close the enum. A new Home name appended after them would
        /// leave every existing value unchanged.
        /// </summary>
        A0_Cpn, A0_Ao
    }

    //----------------------------------------------
    public enum eMsgNameStg01 
    { 
        /// <summary>
        /// Stage1 names, 22 members numbered 0 to 21. Each of the four Stage1 tables
        /// (listMsg01_sch, _kha, _myu and _rga) has exactly one entry per member, in this order, so
        /// in those tables list index equals Num. A new member needs an entry at the matching
        /// position in all four tables to keep that true.
        /// </summary>
        A0_Tutorial_CH, A0_Tutorial_FH, A0_Board, 
        
        /// <summary>
        /// A1_Tutorial_CH is 3, A1_Tutorial_FH 4 and A1_Board 5.
        /// </summary>
        A1_Tutorial_CH, A1_Tutorial_FH, A1_Board, 

        /// <summary>
        /// Here FH comes before CH, the reverse of the A0 and A1 pairs, so A2_Tutorial_FH is 6 and
        /// A2_Tutorial_CH is 7. The A3 pair follows the same FH-first order, at 9 and 10.
        /// </summary>
        A2_Tutorial_FH, A2_Tutorial_CH, A2_Board, 

        A3_Tutorial_FH, A3_Tutorial_CH, A3_Board, A3_Kmr,

        /// <summary>
        /// A4_Tutorial_FH is the only FH name without a CH partner. It is 13, and A6_bk_hsk is 17.
        /// </summary>
        A4_Tutorial_FH, A4_Board, A5_Board, A6_krifura, A6_bk_hsk,

        /// <summary>
        /// A8_Egt is 19, A9_Mau 20 and A9_Board 21.
        /// </summary>
        A7_Board, A8_Egt, A9_Mau, A9_Board
    }

    //----------------------------------------------
    public enum eMsgNameStg02 
    { 
        /// <summary>
        /// Stage2 names, 17 members numbered 0 to 16. listMsg02 lists them in the same order, so
        /// index equals Num there. A0_Tutorial_CFH (0) and A1_Tutorial_CFH (4) are its only
        /// StartSet entries.
        /// </summary>
        A0_Tutorial_CFH, A0_Board, A0_Bns, A0_Ao,

        /// <summary>
        /// The area labels do not line up with values: A2_Kmr (6) comes before A2_Board (7), and A4
        /// has only A4_bk_hsk (10).
        /// </summary>
        A1_Tutorial_CFH, A1_Board, A2_Kmr, A2_Board, A3_Board, A3_Czh, A4_bk_hsk, A5_Board,

        A6_Board, A6_krifura, A7_CBKuroge, A8_Board, A9_Board
    }

    //----------------------------------------------
    public enum eMsgNameStg03 
    { 
        /// <summary>
        /// Stage3 names, 12 members. There is no A1 name, so A2_Board has value 1 even though its
        /// area label is 2. listMsg03 follows this order, so index equals Num.
        /// </summary>
        A0_Board, A2_Board, A3_Board, A4_Tkm, A5_RtgB, A5_Board,

        /// <summary>
        /// A6_Bike is 7 and A9_Board is 11.
        /// </summary>
        A6_Board, A6_Bike, A7_Board, A7_Kmr, A8_Egt, A9_Board
    }

    //----------------------------------------------
    public enum eMsgNameStg04 
    { 
        /// <summary>
        /// Stage4 names, 13 members, listed in the same order by listMsg04. There is no A5 name,
        /// and A7_Tutorial_CFH (value 7) is the stage's only left-side StartSet entry.
        /// </summary>
        A0_Board, A0_Mtr, A1_bk_hsk, A2_Board, A3_obkNEv, A4_Board,

        A6_Imt, A7_Tutorial_CFH, A7_Board, A8_obkNEv, A8_Board, A9_Board, A9_Kmr
    }

    //----------------------------------------------
    public enum eMsgNameStg05 
    {
        /// <summary>
        /// Stage5 names, 21 members, matched one for one and in order by listMsg05. There is no A7
        /// name, A8_Board is 10, and A9 carries ten names with values 11 to 20.
        /// </summary>
        A0_Board, A0_Non, A1_Board, A2_Board, A3_Board,

        A4_Board, A5_Board, A5_Egt, A6_Board, A6_Kmr,

        A8_Board, 
        /// <summary>
        /// Several of these names repeat names used in other stages (Kmr, Egt, Czh, Bike, Mtr,
        /// Imt). They belong to separate enums, so their numbers are unrelated to the values in
        /// those stages.
        /// </summary>
        A9_Board, A9_Non, A9_Kmr, A9_Egt, A9_Czh, A9_obkNEv, A9_Bike, A9_Bns, A9_Mtr, A9_Imt
    }

    //----------------------------------------------
    public enum eMsgNameStg06 
    {
        /// <summary>
        /// Stage6 names, 19 members in listMsg06 order. The ScoreB names have values 4 (A2), 6
        /// (A3), 7 (A4) and 10 (A5), and each has its own entry, so their texts can differ per
        /// area.
        /// </summary>
        A0_bk_hsk, A0_Utz, A1_Board,

        A2_Tutorial_CFH, A2_ScoreB, A2_Anmr, A3_ScoreB, 
        
        A4_ScoreB, A4_Anmr, A4_Ptsr, A5_ScoreB, A6_Board, A6_Kmr,

        /// <summary>
        /// A7_Gjm (13) and A8_Gjm (16) are separate names with separate entries. The enum ends with
        /// A9_Board at 18.
        /// </summary>
        A7_Gjm, A7_Tr3w, A8_Board, A8_Gjm, A9_Dmh, A9_Board
    }

    //----------------------------------------------
    public enum eMsgNameStg07 
    { 
        /// <summary>
        /// Stage7 names, 14 members in listMsg07 order. There is no A1 name and no A9 name, so
        /// A4_KmrB is 6 and A8_KmrB closes the enum at 13.
        /// </summary>
        A0_Board, A0_Sheep, A2_Board, A3_Board,

        A4_Board, A4_Kmr, A4_KmrB, A5_Board, A5_KmrB, A6_Board, A7_Board, A7_Gjm, A8_Board, A8_KmrB
    }

    //----------------------------------------------
    public static List<MsgData> GetStageMsgList()
    {
        // Stays null when StageNum matches none of the eight branches, and that null is returned,
        // so a caller gets null for any other stage value.
        List<MsgData> list = null;

        // The branches compare GameInfo.StageNum one value at a time, Home and then Stage1 through
        // Stage7, and each branch copies one table.
        if ( GameInfo.StageNum == GameInfo.SNum.Home )
        {
            // A new list is made from the table, so adding, removing or reordering items in the
            // result leaves listMsg00 untouched. The MsgData items themselves are shared, so
            // SetStr or SetData on one of them edits the table entry as well.
            list = new List<MsgData>( listMsg00 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage1 )
        {
            // Stage1 is the only stage with per-character text: the troubleshooter stored in
            // SysData decides which of the four Stage1 tables is copied. All four use
            // eMsgNameStg01, so a Num names the same message whichever table is chosen.
            switch ( SysData.GetTroubleshooter() )
            {
                case Option.eTroubleshooter.sachi:  list = new List<MsgData>( listMsg01_sch ); break;
                case Option.eTroubleshooter.kyoha:  list = new List<MsgData>( listMsg01_kha ); break;
                case Option.eTroubleshooter.mayu:   list = new List<MsgData>( listMsg01_myu ); break;
                case Option.eTroubleshooter.ringo:  list = new List<MsgData>( listMsg01_rga ); break;
                // Any troubleshooter value not listed above falls back to the sachi table, so this
                // branch never leaves list null.
                default:list = new List<MsgData>( listMsg01_sch ); break;
            }
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage2 )
        {
            // Stages 2 to 7 each have a single table, chosen without regard to the troubleshooter.
            list = new List<MsgData>( listMsg02 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage3 )
        {
            list = new List<MsgData>( listMsg03 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage4 )
        {
            list = new List<MsgData>( listMsg04 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage5 )
        {
            list = new List<MsgData>( listMsg05 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage6 )
        {
            list = new List<MsgData>( listMsg06 );
        }
        else if ( GameInfo.StageNum == GameInfo.SNum.Stage7 )
        {
            list = new List<MsgData>( listMsg07 );
        }
        // Every call makes a new copy, so the result follows StageNum and the troubleshooter as
        // they are at the time of the call, not at startup.
        return list;
    }

    //--------------------------------------------------
    // メッセージ中のキー表記を現在の設定のキー名に置きかえる
    public static string CheckChangeMsg( string msg )
    {
        // Each marker is replaced wherever it occurs, in the order A, B, C, D. Trace with a
        // gamepad active: "操作切替：【A】" becomes "操作切替：(B)" and "メニュー：【D】" becomes "メニュー：(Y)". Text
        // without markers comes back with the same content, and a null msg throws on the first
        // Replace.
        msg = msg.Replace( "【A】", GetStrKey( "【A】" ) );
        // GetStrKey runs once for each of the four markers on every call, even when a marker is
        // absent, so the current settings are looked up four times per message.
        msg = msg.Replace( "【B】", GetStrKey( "【B】" ) );
        msg = msg.Replace( "【C】", GetStrKey( "【C】" ) );
        msg = msg.Replace( "【D】", GetStrKey( "【D】" ) );
        return msg;
    }

    // キー表記に対応するキー名を取得
    public static string GetStrKey( string keyWord )
    {
        // Stays empty when keyWord is not one of the four markers, whichever branch runs, and the
        // caller then gets "".
        string str = "";

        // The gamepad labels are used only when Option.GamePadFlag is exactly 1 and
        // InfoKey.FlagGPEnabled is true. Any other flag value, or a disabled pad, falls through to
        // the keyboard branch.
        if ( ( Option.GamePadFlag == 1 )&&( InfoKey.FlagGPEnabled ) )
        {
            // The gamepad labels are fixed strings, not read from Option: marker A shows as (B)
            // and marker B as (A), while C and D map to (X) and (Y).
            if( keyWord == "【A】" ) str = "(B)";
            else if ( keyWord == "【B】" ) str = "(A)";
            else if ( keyWord == "【C】" ) str = "(X)";
            else if( keyWord == "【D】" ) str = "(Y)";
        }
        else
        {
            // Keyboard branch: the configured key for the marker is turned into text with
            // ToString, and that text is then passed to Option.GetStrKeyNameMG to get the
            // displayed name.
            if( keyWord == "【A】" ) str = Option.KeyBtnA.ToString();
            else if ( keyWord == "【B】" ) str = Option.KeyBtnB.ToString();
            else if ( keyWord == "【C】" ) str = Option.KeyBtnC.ToString();
            else if( keyWord == "【D】" ) str = Option.KeyBtnD.ToString();

            // The name lookup is skipped for an unknown keyword, so an empty str is returned
            // without calling GetStrKeyNameMG.
            if ( str != "" ) str = Option.GetStrKeyNameMG( str );
        }

        return str;
    }

    // 決定キー名を取得
    public static string GetStrSelKey()
    {
        // The swap applies only in gamepad mode with Option.IsSelectBtnRep set. On a keyboard,
        // IsSelectBtnRep is never read, because the && chain stops at the first false test.
        if ( ( Option.GamePadFlag == 1 )&&( InfoKey.FlagGPEnabled )&&( Option.IsSelectBtnRep ) )
        {
            // Swapped case: the select key takes marker B, which GetStrKey shows as "(A)".
            return GetStrKey( "【B】" );
        }
        else
        {
            // Default case: marker A, shown as "(B)" on a gamepad or as the name of Option.KeyBtnA
            // on a keyboard.
            return GetStrKey( "【A】" );
        }
    }

    // 戻るキー名を取得
    public static string GetStrRtnKey()
    {
        // Same test as GetStrSelKey, and it always picks the other marker, so for the same
        // settings the select and return keys never come from the same marker.
        if ( ( Option.GamePadFlag == 1 )&&( InfoKey.FlagGPEnabled )&&( Option.IsSelectBtnRep ) )
        {
            // Swapped case: marker A, which GetStrKey shows as "(B)" on a gamepad.
            return GetStrKey( "【A】" );
        }
        else
        {
            // Default case: marker B, shown as "(A)" on a gamepad or as the name of Option.KeyBtnB
            // on a keyboard.
            return GetStrKey( "【B】" );
        }
    }

    //--------------------------------------------------
    // エンディングのメッセージ（左：操作案内、右：あつめたコイン）
    public static List<string> GetEndingMsgLR( eMsgPos posLR )
    {
        // Built fresh on each call, so the coin counts are read from SysData at call time, and the
        // caller gets a list it may change.
        List<string> list;

        // Only eMsgPos.left gives the operation guide. Right, or any other value, gets the coin
        // summary.
        if ( posLR == eMsgPos.left )
        {
            // Unlike MsgSfrSitL, this text keeps the raw 【A】 marker. In this class, CheckChangeMsg
            // is what turns it into the current key name.
            list = new List<string>{ "タイトル画面にもどる", "\u3000\u3000\u3000\u3000：【A】" };
        }
        else
        {
            // SysData.GetNumCoins is called with stage numbers 1 to 7, one call per stage on every
            // call of this method. The "00" format pads to at least two digits: 3 becomes "03", 12
            // stays "12" and 100 prints as "100".
            string coin1 = SysData.GetNumCoins( 1 ).ToString( "00" );
            string coin2 = SysData.GetNumCoins( 2 ).ToString( "00" );
            string coin3 = SysData.GetNumCoins( 3 ).ToString( "00" );
            string coin4 = SysData.GetNumCoins( 4 ).ToString( "00" );
            string coin5 = SysData.GetNumCoins( 5 ).ToString( "00" );
            string coin6 = SysData.GetNumCoins( 6 ).ToString( "00" );
            string coin7 = SysData.GetNumCoins( 7 ).ToString( "00" );
            // Ten lines: a greeting, a blank line, a heading, and then one line per stage from
            // Stage1 to Stage7 in order.
            list = new List<string>{ "おはようございます", "", "＜あつめたコイン＞", "Stage1：" + coin1, "Stage2：" + coin2, "Stage3：" + coin3, "Stage4：" + coin4, "Stage5：" + coin5, "Stage6：" + coin6, "Stage7：" + coin7 };
        }
        return list;
    }

    /// <summary>
    /// Home table, 22 entries, one per eMsgNameStg00 member. Its order differs from the enum, with
    /// A0_Imt through A0_Ao placed before A1_Ptsr, so a Home message has to be found by matching
    /// Num, not by list position. Every entry is EveryTime on the Right and shows for 6 seconds,
    /// except A0_Imt at 7, whose only line is SPMSG_IMT.
    /// </summary>
    private static readonly List<MsgData> listMsg00 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg00.A0_NonHm,
            new List<string>{ "わるいゆめの魔女", "のん", "", "おいしい魚を飼いたい" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "いなくなったなかまを", "さがしている" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "逃れられない運命から", "逃れ続ける運命にある" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_obkNEv,
            new List<string>{ "のね子ちゃん", "", "のね子ちゃんは", "いえのなかには", "いないよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_KhaHm_Sch,
            new List<string>{ "きょうはちゃん", "", "わるいゆめの", "元気なしいくがかり" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_MyuHm_Sch,
            new List<string>{ "まゆさん", "", "わるいゆめの魔女の", "友達のメイドさん" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_SchHm_Kha,
            new List<string>{ "さちどの", "", "さちどののしっぽが", "ごわごわしておられる" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_MyuHm_Kha,
            new List<string>{ "まゆどの", "", "かわいいねこの", "お姉さんがいる" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_SchHm_Myu,
            new List<string>{ "さちちゃん", "", "彼女のいる本屋に", "行ってみたい" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_KhaHm_Myu,
            new List<string>{ "きょうはちゃん", "", "この子のような", "お手伝いさんが欲しい" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_SchHm_Rga,
            new List<string>{ "さちちゃん", "", "変身しないタイプの", "安全なきつねの人" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_KhaHm_Rga,
            new List<string>{ "きょうはちゃん", "", "夢でよく見るタイプの", "安全なおばけの人" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_MyuHm_Rga,
            new List<string>{ "ほろびの魔女", "まゆ", "", "安全性は見当たらない" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_Imt,
            new List<string>{ SPMSG_IMT },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_Cpn,
            new List<string>{ "完全にペンギン", "", "完全クリアを", "祝っています", "", "たぶん" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A0_Ao,
            new List<string>{ "悪魔のお姉さん", "", "全てのコインを", "あつめた動物は", "味が良くなるよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1_Ptsr,
            new List<string>{ "わるいゆめの夜食", "ポテサラちゃん", "", "のんが飼っている", "鳥類のウサギ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1RgaHm_Sch,
            new List<string>{ "りんごあめちゃん", "", "遊覧船会社社長の", "ようせいさん" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1RgaHm_Kha,
            new List<string>{ "りんごあめちゃん", "", "かみがふわふわな", "せいでとべない", "ようせいさん" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1RgaHm_Myu,
            new List<string>{ "りんごあめちゃん", "", "きけんなかわいさ", "じっさいきけん" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1_Mtr,
            new List<string>{ "すくうおばけ", "まつりちゃん", "", "わるいゆめの中では", "町を取り返しても", "また取られてしまう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg00.A1_NonHm,
            new List<string>{ "わるいゆめの魔女", "のん", "", "おいしい魚を水槽で", "飼うことにした" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),

    };

    /// <summary>
    /// Stage1 table used for the sachi troubleshooter and for any unlisted troubleshooter value.
    /// The StartSet tutorial entries carry 【A】 to 【D】 markers for CheckChangeMsg, and some of their
    /// lines join an InfoChar name to a marker, so that text depends on InfoChar's values when this
    /// table is initialized. Right-side times are 3 or 6 seconds, except A8_Egt and A9_Board at 15.
    /// </summary>
    private static readonly List<MsgData> listMsg01_sch = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_CH,
            new List<string>{ "左右移動：←→", InfoChar.NAME_ACT_BTN_C_SCH + "：【B】", "\u3000\u3000\u3000\u3000：【C】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Board,
            new List<string>{ "羊をつかまえよう" },
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_CH,
            new List<string>{ InfoChar.NAME_ACT_BTN_C_SCH + "：【B】", "\u3000\u3000\u3000\u3000：【C】", "空中ジャンプ", "空中で\u3000：【B】", "\u3000\u3000\u3000\u3000：【C】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Board,
            new List<string>{ "落下注意" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、３秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Board,
            new List<string>{ "足場を置いたら", "操作を切りかえよう" , "", "メニューから", "やり直しもできるよ"},
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Board,
            new List<string>{ "足場は物にふれると", "コントロールを失うよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "どうくつをあかるく", "していたら\u3000なかま", "ないなったちゃん", "", "なかよくしてあげてね" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Tutorial_FH,
            new List<string>{ "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Board,
            new List<string>{ "足場や操作キャラが", "赤い点線をこえると", "次の足場が", "出なくなるよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A5_Board,
            new List<string>{ "スイッチを押そう" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_krifura,
            new List<string>{ "カリフラワー！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_bk_hsk,
            new List<string>{ "どうくつにすまう獣", "", "フライングまうまう", "ちゃん\u3000に注意！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A7_Board,
            new List<string>{ "トゲにはさわらない", "ようにしよう" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A8_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "さわると\u3000おきさった", "運命の元へ飛ばされる" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Mau,
            new List<string>{ "フライングまうまう", "ちゃん", "", "好物はオムライス！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Board,
            new List<string>{ "フライングまうまう", "ちゃんにとりこまれた", "羊を救出しよう", "", "ふみつけてダメージを", "与えられるよ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Same 22 names in the same order as listMsg01_sch, with tutorial lines built from the
    /// InfoChar _KHA names and an extra ↑ line in the A2 and A3 FH tutorials. Most entries that
    /// sachi shows for 3 seconds get 6 here (A1_Board stays at 3), A3_Kmr gets 15 and A4_Board gets
    /// 9.
    /// </summary>
    private static readonly List<MsgData> listMsg01_kha = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_CH,
            new List<string>{ "左右移動：←→", InfoChar.NAME_ACT_BTN_B_KHA + "：【B】", InfoChar.NAME_ACT_BTN_C_KHA + "：【C】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Board,
            new List<string>{ "羊をつかまえよう", "", "なげあみをあてても", "つかまえることが", "できるよ" },
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_CH,
            new List<string>{ InfoChar.NAME_ACT_BTN_B_KHA + "：【B】", InfoChar.NAME_ACT_BTN_C_KHA + "：【C】", "なげあみ（上方向）", "↑ ＋ 【C】", "なげあみ（下方向）", "↓ ＋ 【C】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Board,
            new List<string>{ "落下注意" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、３秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "停止：↑", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Board,
            new List<string>{ "足場を置いたら", "操作を切りかえよう" , "", "メニューから", "やり直しもできるよ"},
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "停止：↑", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Board,
            new List<string>{ "足場は物にふれると", "コントロールを失うよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "どうくつをあかるく", "していたら\u3000なかま", "ないなったちゃん", "", "なかよくしてあげてね" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Tutorial_FH,
            new List<string>{ "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Board,
            new List<string>{ "足場や操作キャラが", "赤い点線をこえると", "次の足場が", "出なくなるよ" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A5_Board,
            new List<string>{ "スイッチを押そう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_krifura,
            new List<string>{ "カリフラワー！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_bk_hsk,
            new List<string>{ "どうくつにすまう獣", "", "フライングまうまう", "ちゃん\u3000に注意！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A7_Board,
            new List<string>{ "トゲにはさわらない", "ようにしよう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A8_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "さわると\u3000おきさった", "運命の元へ飛ばされる" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Mau,
            new List<string>{ "フライングまうまう", "ちゃん", "", "好物はオムライス！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Board,
            new List<string>{ "フライングまうまう", "ちゃんにとりこまれた", "羊を救出しよう", "", "ふみつけてダメージを", "与えられるよ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Same order again, and the display times match listMsg01_sch entry for entry. The tutorials
    /// use the _MYU names, some as a line of their own with the key on the following line.
    /// </summary>
    private static readonly List<MsgData> listMsg01_myu = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_CH,
            new List<string>{ "左右移動：←→", InfoChar.NAME_ACT_BTN_B_MYU + "：【B】", InfoChar.NAME_ACT_BTN_C_MYU, "地上で\u3000：【C】", InfoChar.NAME_ACT_BTN_C_MYU2 + "：【C】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Board,
            new List<string>{ "羊をつかまえよう", "", "あゆを召喚すると", "あゆを操作できるよ" },
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_CH,
            new List<string>{ InfoChar.NAME_ACT_BTN_B_MYU + "：【B】", "空中ジャンプ（まゆ）", "空中で\u3000：【B】", InfoChar.NAME_ACT_BTN_C_MYU, "地上で\u3000：【C】", InfoChar.NAME_ACT_BTN_C_MYU2 + "：【C】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Board,
            new List<string>{ "落下注意" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、３秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Board,
            new List<string>{ "足場を置いたら", "操作を切りかえよう" , "", "メニューから", "やり直しもできるよ"},
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Board,
            new List<string>{ "足場は物にふれると", "コントロールを失うよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "どうくつをあかるく", "していたら\u3000なかま", "ないなったちゃん", "", "なかよくしてあげてね" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Tutorial_FH,
            new List<string>{ "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Board,
            new List<string>{ "足場や操作キャラが", "赤い点線をこえると", "次の足場が", "出なくなるよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A5_Board,
            new List<string>{ "スイッチを押そう" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_krifura,
            new List<string>{ "カリフラワー！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_bk_hsk,
            new List<string>{ "どうくつにすまう獣", "", "フライングまうまう", "ちゃん\u3000に注意！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A7_Board,
            new List<string>{ "トゲにはさわらない", "ようにしよう" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A8_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "さわると\u3000おきさった", "運命の元へ飛ばされる" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Mau,
            new List<string>{ "フライングまうまう", "ちゃん", "", "好物はオムライス！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Board,
            new List<string>{ "フライングまうまう", "ちゃんにとりこまれた", "羊を救出しよう", "", "ふみつけてダメージを", "与えられるよ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Same order, and the display times match listMsg01_kha entry for entry. The tutorials use the
    /// _RGA names, and its twelve-line A1_Tutorial_CH is the longest left-side entry in this class.
    /// </summary>
    private static readonly List<MsgData> listMsg01_rga = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_CH,
            new List<string>{ "左右移動：←→", InfoChar.NAME_ACT_BTN_B_RGA + "：【B】", "＜箱がない時＞", InfoChar.NAME_ACT_BTN_C_RGA + "：【C】", "＜箱がある時＞", InfoChar.NAME_ACT_BTN_C_RGA2 + "：【C】", "箱爆破", "↓ ＋ 【C】", "＜箱移りor箱爆破後＞", "地上で次の箱ほじゅう" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A0_Board,
            new List<string>{ "羊をつかまえよう", "", "箱をあてるだけだと", "つかまえることは", "できないよ" },
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_CH,
            new List<string>{ InfoChar.NAME_ACT_BTN_B_RGA + "：【B】", "＜箱がない時＞", InfoChar.NAME_ACT_BTN_C_RGA + "：【C】", "＜箱がある時＞", InfoChar.NAME_ACT_BTN_C_RGA2 + "：【C】", "箱爆破", "↓ ＋ 【C】", "＜箱移りor箱爆破後＞", "地上で次の箱ほじゅう" , "", "箱投げは、いきおいを" , "つけるとよく飛ぶ"},
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Tutorial_FH,
            new List<string>{ "操作切替：【A】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A1_Board,
            new List<string>{ "落下注意" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、３秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "逆流：↑", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A2_Board,
            new List<string>{ "足場を置いたら", "操作を切りかえよう" , "", "メニューから", "やり直しもできるよ"},
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_FH,
            new List<string>{ "左右移動：←→", "高速落下：↓", "逆流：↑", "右回転\u3000：【B】", "左回転\u3000：【C】", "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Tutorial_CH,
            new List<string>{ "操作切替：【A】", "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Board,
            new List<string>{ "足場は物にふれると", "コントロールを失うよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A3_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "どうくつをあかるく", "していたら\u3000なかま", "ないなったちゃん", "", "なかよくしてあげてね" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Tutorial_FH,
            new List<string>{ "メニュー：【D】" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg01.A4_Board,
            new List<string>{ "足場や操作キャラが", "赤い点線をこえると", "次の足場が", "出なくなるよ" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A5_Board,
            new List<string>{ "スイッチを押そう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_krifura,
            new List<string>{ "カリフラワー！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A6_bk_hsk,
            new List<string>{ "どうくつにすまう獣", "", "フライングまうまう", "ちゃん\u3000に注意！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A7_Board,
            new List<string>{ "トゲにはさわらない", "ようにしよう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A8_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "さわると\u3000おきさった", "運命の元へ飛ばされる" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Mau,
            new List<string>{ "フライングまうまう", "ちゃん", "", "好物はオムライス！" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg01.A9_Board,
            new List<string>{ "フライングまうまう", "ちゃんにとりこまれた", "羊を救出しよう", "", "ふみつけてダメージを", "与えられるよ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage2 table, 17 entries in enum order. A1_Board uses the short constructor, so it gets Time
    /// 0 and OneShot like Stage1's A0_Board and A2_Board. The other right-side entries run from 3
    /// to 15 seconds.
    /// </summary>
    private static readonly List<MsgData> listMsg02 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg02.A0_Tutorial_CFH,
            new List<string>{ "超次元砲：↑" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg02.A0_Board,
            new List<string>{ "コインをあつめると", "いい感じになります", "", "あつめなくても", "たぶん大丈夫です" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A0_Bns,
            new List<string>{ "牧場主さん", "", "今のおしごとをやめて", "牧場経営するのがゆめ", "", "だからゆめの中では", "牧場主さん" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A0_Ao,
            new List<string>{ "悪魔のおねえさん", "", "どうぶつをかわいがる", "のが好き", "たべるのはもっと好き" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A1_Tutorial_CFH,
            new List<string>{ "超次元砲：↑" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg02.A1_Board,
            new List<string>{ "ＵＦＯから羊を", "取り戻そう" },
            eMsgPos.Right
        ),
        new MsgData(
            (int)eMsgNameStg02.A2_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "ＵＦＯがこわくて", "帰れないなったちゃん" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A2_Board,
            new List<string>{ "ＵＦＯ", "", "スペース確率機と", "呼ばれる", "侵略者のドローン", "", "上部には乗れるけど", "内部には乗れない", "下部は近づくと危険" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A3_Board,
            new List<string>{ "カギをとってきて", "おりを開けよう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A3_Czh,
            new List<string>{ "超次元砲", "", "ＵＦＯに搭載されてる", "バリアでとけずに", "奥まで届いてよく効く", "超次元砲弾を放つよ", "", "尻から放つよ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A4_bk_hsk,
            new List<string>{ "ぎそうされし獣", "", "ネコミミおおかみ", "ちゃん\u3000に注意！" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A5_Board,
            new List<string>{ "四足もふもふちゃん", "置き場" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A6_Board,
            new List<string>{ "ドッグソウルちゃん", "", "とじこめられているが", "とじこめてもいるのだ", "", "休日は家にかえるのだ", "座敷牢はおちつくのだ" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A6_krifura,
            new List<string>{ "野生のカリフラワー！" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A7_CBKuroge,
            new List<string>{ "キャトられビーフ", "黒毛ちゃん", "", "かわいくて\u3000つよくて", "店員さん無理ゲーです" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A8_Board,
            new List<string>{ "×ブロックはあらゆる", "攻撃を防いでくれるよ" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg02.A9_Board,
            new List<string>{ "スペース確率機母艦", "ナンカシカクイノ", "", "ＵＦＯたちのボス", "さわるとささるよ" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage3 table, 12 entries in enum order, all EveryTime on the Right with times from 4 to 15
    /// seconds. The stage has no left-side tutorial entry.
    /// </summary>
    private static readonly List<MsgData> listMsg03 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg03.A0_Board,
            new List<string>{ "車輪羊は近づくと", "にげるよ" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A2_Board,
            new List<string>{ "～現実犬～", "", "『おねえさまへ", "", "今年も現実犬が", "たくさんとれました", "", "今年の現実犬は", "ばたばたします", "", "みんなの妹より』" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A3_Board,
            new List<string>{ "ブロックを", "一列そろえると", "", "ブロックが", "一列そろいます" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A4_Tkm,
            new List<string>{ "つくみさん", "", "夢の中で人気の", "キャラクター" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A5_RtgB,
            new List<string>{ "ライオンタイガー", "ちゃんのどうたい", "", "弱点パーツのない", "理想的な体づくりを", "みせつけていく" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A5_Board,
            new List<string>{ "きょうはメモ：", "", "降下中の足場を使って", "羊をおとす" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A6_Board,
            new List<string>{ "なぞかがくゲート", "", "画面はしから", "反対の画面はしに", "ワープする夢のような", "交通システムです" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A6_Bike,
            new List<string>{ "ごきげんなバイク", "", "何かを忘れてきた", "そんな過去は忘れて", "いま風になる" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A7_Board,
            new List<string>{ "電光エンジン", "", "最高速重視の改造を", "身につけられます", "", "身につく早さは電光", "あるいは回想" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A7_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "目をはなしたすきに", "乗ってきたバイク", "ないなったちゃん" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A8_Egt,
            new List<string>{ "エスケープゴート", "ちゃん", "", "無車輪クラスの", "レコードホルダー" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg03.A9_Board,
            new List<string>{ "ライオンタイガー", "ちゃん", "", "ゆりかごから", "ゆりかごの下まで", "みんなをてらす", "", "あかるくげんきで", "あんまり残ってない", "最後のエネルギー" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage4 table, 13 entries in enum order. A7_Tutorial_CFH is the one left-side StartSet entry,
    /// and all the others are EveryTime on the Right for 4 to 8 seconds.
    /// </summary>
    private static readonly List<MsgData> listMsg04 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg04.A0_Board,
            new List<string>{ "おばけ羊は", "近づくと現れるよ" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A0_Mtr,
            new List<string>{ "すくうおばけ", "まつりちゃん", "", "たたりがみちゃんから", "町を取り戻すのを", "手伝ってあげてね" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A1_bk_hsk,
            new List<string>{ "その他の注意", "", "おばけに見つかると", "業務用ウニを", "投げつけられるよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A2_Board,
            new List<string>{ "段ボールに入ると", "おばけに見つからない", "", "やさしいから" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A3_obkNEv,
            new List<string>{ "人なき町の主", "のね子ちゃん", "", "人が捨てていった", "ら抜きことばと", "自由をもっている" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A4_Board,
            new List<string>{ "たたりがみちゃんは", "とてもやさしい", "", "みんなをろうどうから", "かいほうした" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A6_Imt,
            new List<string>{ "みんなの妹", "", "元気でかわいい" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A7_Tutorial_CFH,
            new List<string>{ "（まつり解放時）", "↑キー：来世ガチャ", "", "しゅくふくされた", "あおいハンドル" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg04.A7_Board,
            new List<string>{ "たいしょくは", "きゅうさい", "", "ただそれだけがそう" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A8_obkNEv,
            new List<string>{ "このさきに", "町のボスがいるよ", "", "人もおばけも", "かなわないよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A8_Board,
            new List<string>{ "究極ウニは無敵だよ", "", "背後霊と究極ウニは", "来世ガチャでも", "たおせない", "", "後がないから" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A9_Board,
            new List<string>{ "そのうちの１柱", "たたりがみちゃん", "", "かみのちでしゅくふく", "された大きな辞表が", "救済をもたらすよ" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg04.A9_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "あとちょっとで", "おばけにされる", "ところだった" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage5 table, 21 entries in enum order, all EveryTime on the Right. A6_Board has 22 lines
    /// and the longest time in the class, 36 seconds, while the other entries use 4 to 12.
    /// </summary>
    private static readonly List<MsgData> listMsg05 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg05.A0_Board,
            new List<string>{ "タイマーつきの足場は", "時間経過で消えるよ" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A0_Non,
            new List<string>{ "わるいゆめの管理人", "のん", "", "見送りにきた" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A1_Board,
            new List<string>{ "羊とサメの見分け方", "", "羊は「SHEEEP」", "サメは「SHAAARK」", "と鳴くよ" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A2_Board,
            new List<string>{ "大羊だ！", "見つかると大変", "", "大羊の攻撃の前では", "小大名イカですら", "おさしみだよ" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A3_Board,
            new List<string>{ "ふれると消える床は", "しばらく待つと", "復活するよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A4_Board,
            new List<string>{ "四天王の１匹", "大羊ちゃん", "", "イカの幻を消して", "森に返る気分に", "させてあげよう" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A5_Board,
            new List<string>{ "エスケープゴート", "ちゃんがいれば…" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A5_Egt,
            new List<string>{ "ないとこまるゆか", "あるとこまるかべ", "にめんせい！" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A6_Board,
            new List<string>{ "少年は水族館のサメを", "自由にしてやるために", "サメを持ち出して", "海に返してやることに", "しましたが、追っ手が", "サメを奪い返しに", "やってきます。", "", "どこをどう歩いたのか", "わかりません。", "サメを自由にするはず", "が、自分が自由を", "失っていることに", "気付いた少年。", "そして日干しに", "なりそうなサメ。", "", "自由って一体何なんだ", "少年は叫びました。", "", "日干しになりたくない", "サメも叫びました。" },
            eMsgPos.Right, 36, eMsgType.EveryTime  // （右側、36秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A6_Kmr,
            new List<string>{ "ランプに明かりを", "いれてきたよ", "", "これでつぎのゆめも", "明るくてらせるよ" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A8_Board,
            new List<string>{ "記憶にない魔女", "", "あなたは知るの", "きっと", "思い出されない", "記憶になる", "", "このながい瞬きの間", "あなただけが知るの" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Board,
            new List<string>{ "クリアおめでとう", "", "最後の羊を取ると", "目覚めの鍵を得て", "拠点へ戻るよ" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Non,
            new List<string>{ "羊あつめありがとう", "十分にあつまったの", "", "もっとあつめて", "もらってもいいの" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Kmr,
            new List<string>{ "さがしもの", "見つかった？" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Egt,
            new List<string>{ "その鍵があれば", "げんじつの中に", "逃げ込めるよ", "", "またね" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Czh,
            new List<string>{ "超次元砲はいつも", "おおきくてつよい" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_obkNEv,
            new List<string>{ "のねこ", "のねこのねこ", "", "のねこは", "ねています" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Bike,
            new List<string>{ "ごきげんなバイクは", "ゆめのかなたへ", "走ってゆくのだ" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Bns,
            new List<string>{ "スローライフが", "したくなったら", "また夢へどうぞ" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Mtr,
            new List<string>{ "めざめはすばらしい", "", "次の夢のための", "休憩ができるよ" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg05.A9_Imt,
            new List<string>{ "おねえさま", "おねえさま" },
            eMsgPos.Right, 5, eMsgType.EveryTime  // （右側、5秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage6 table, 19 entries in enum order. A2_Tutorial_CFH is its only StartSet entry, the four
    /// ScoreB entries each show for 3 seconds, and the right-side times reach 12 for A9_Dmh.
    /// </summary>
    private static readonly List<MsgData> listMsg06 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg06.A0_bk_hsk,
            new List<string>{ "よみがえりし獣", "", "再生地底人ちゃん", "に注意！" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A0_Utz,
            new List<string>{ "うさみみ地底人", "ちゃん", "", "肉もなければ墓もない", "はかなげキュートな", "肉食系" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A1_Board,
            new List<string>{ "地底製謎ゲートは", "くぐると別の場所に", "転送されるよ", "", "そのうち羊のいる", "ところに行けるかも" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A2_Tutorial_CFH,
            new List<string>{ "フリッパー：↑", "", "外側に当たれば", "高くはじくよ" },
            eMsgPos.left, 0, eMsgType.StartSet  // （左側、消えなし、スタート時のみ）
        ),
        new MsgData(
            (int)eMsgNameStg06.A2_ScoreB,
            new List<string>{ "コイン出現スコアは", "２０００点なの" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A2_Anmr,
            new List<string>{ "エビの味がする", "アノマロカリスちゃん", "", "踏み台として人気の", "地下アイドルだよ", "", "よろしくね" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A3_ScoreB,
            new List<string>{ "コイン出現スコアは", "４０００点なの" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A4_ScoreB,
            new List<string>{ "コイン出現スコアは", "８０００点なの" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A4_Anmr,
            new List<string>{ "エビの味がする", "アノマロカリスちゃん", "", "安全地帯だよ", "ここはね" },
            eMsgPos.Right, 4,  eMsgType.EveryTime // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A4_Ptsr,
            new List<string>{ "わるいゆめの夜食", "ポテサラちゃん", "", "散歩中だよ", "", "ポテサラちゃんは", "おそれをしらないよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A5_ScoreB,
            new List<string>{ "コイン出現スコアは", "１６０００点なの" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A6_Board,
            new List<string>{ "ホネ帽子完売" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A6_Kmr,
            new List<string>{ "はぐれコウモリ", "ないなったちゃん", "", "欲しかったホネ帽子", "前に並んでた人で", "売り切れて", "", "自分が買う分", "ないなったちゃん" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A7_Gjm,
            new List<string>{ "もぐもぐ原住民ちゃん", "", "身に着けているのは", "反骨兵装デーモンホネ", "", "これをつかって", "暴君から地底を", "とりもどすよ" },
            eMsgPos.Right, 8, eMsgType.EveryTime  // （右側、8秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A7_Tr3w,
            new List<string>{ "対列車３ＷＡＹ砲", "", "暴君を討つためには", "力不足で、なにより", "頭が不足している" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A8_Board,
            new List<string>{ "「暴君快速」ティラノ", "ノンカロリーちゃん", "", "その牙は金剛石をも", "かみくだく", "", "そうしてできたのが", "臨時ダイヤだよ" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A8_Gjm,
            new List<string>{ "もぐもぐ原住民ちゃん", "", "暴君には", "勝てなかったよ" },
            eMsgPos.Right, 6, eMsgType.EveryTime  // （右側、6秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A9_Dmh,
            new List<string>{ "反骨兵装デーモンホネ", "", "限定品のホネ帽子を", "２つも使って作った", "たのしいガラクタ", "", "これで戦うためには", "頭を使う必要がある", "", "↑キーで使うのだ" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg06.A9_Board,
            new List<string>{ "地下街の地下には", "地底人たちが眠る", "いせきがあったよ", "", "大発見だね！" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
    };

    /// <summary>
    /// Stage7 table, 14 entries in enum order, all EveryTime on the Right for 3 to 15 seconds. Like
    /// Stage3, it has no left-side entry.
    /// </summary>
    private static readonly List<MsgData> listMsg07 = new List<MsgData>(){
        new MsgData(
            (int)eMsgNameStg07.A0_Board,
            new List<string>{ "番号のついた足場は", "同じ番号の足場に", "当てると", "どちらも消えるよ" },
            eMsgPos.Right, 12, eMsgType.EveryTime  // （右側、12秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A0_Sheep,
            new List<string>{ "魚類の羊", "", "わるいゆめでは", "ありふれた品種" },
            eMsgPos.Right, 4, eMsgType.EveryTime  // （右側、4秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A2_Board,
            new List<string>{ "ＮｙａＮｙａＮｙａ", "ＮｙａｎＮｙａ", "左上Ｎｙａ" },
            eMsgPos.Right, 7, eMsgType.EveryTime  // （右側、7秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A3_Board,
            new List<string>{ "くらがりの城の門番", "さよなら魚類ちゃん", "", "この先へ進むには", "押し通るしかない", "", "飛び道具があれば……" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A4_Board,
            new List<string>{ "星はくらがりでこそ", "青くかがやく", "", "明かりで照らせば", "見えなくなるもの" },
            eMsgPos.Right, 11, eMsgType.EveryTime  // （右側、11秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A4_Kmr,
            new List<string>{ "なかまのけはいを", "追ってきたけど", "", "ここで手がかり", "ないなったちゃん" },
            eMsgPos.Right, 10, eMsgType.EveryTime  // （右側、10秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A4_KmrB,
            new List<string>{ "くらがりこうもり", "もこちゃん", "", "目を閉じれば", "あなたのそばに", "いるよ" },
            eMsgPos.Right, 11, eMsgType.EveryTime  // （右側、11秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A5_Board,
            new List<string>{ "明かりもまた", "星でありトゲであり", "魔女の魔法である" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A5_KmrB,
            new List<string>{ "くらいとこ好き？" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A6_Board,
            new List<string>{ "ハンマーを同じ番号の", "足場にあてると爆発し", "衝撃波を放つよ", "", "衝撃波でひるんだ敵を", "踏んで倒そう" },
            eMsgPos.Right, 15, eMsgType.EveryTime  // （右側、15秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A7_Board,
            new List<string>{ "ピラミッドには", "そこで眠る者を", "夢に導く力があるよ", "", "さかさまにすると", "逆流させることも", "できるみたい" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A7_Gjm,
            new List<string>{ "ピラミッドを", "持ち帰ったら", "大臣になれたよ", "", "最近肩がこるのは", "責任の重さかな？" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A8_Board,
            new List<string>{ "めがさめるまでは", "今日" },
            eMsgPos.Right, 3, eMsgType.EveryTime  // （右側、3秒表示、毎回表示）
        ),
        new MsgData(
            (int)eMsgNameStg07.A8_KmrB,
            new List<string>{ "このさきには", "城主で四天王で", "ざんがいの魔女の", "あすはちゃんが", "いるよ" },
            eMsgPos.Right, 9, eMsgType.EveryTime  // （右側、9秒表示、毎回表示）
        ),
    };
}
