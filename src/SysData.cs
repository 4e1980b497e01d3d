/*
 * Keeps the current save state in a single SysInfo object, reached through ThisData, and wraps
 * reads and writes of it in static methods that Option and the game call. Coins and ImtCs are bool
 * grids of 10 stages by 16 areas. For saving, each stage row is packed into an int with one bit
 * per area. GetCsvDataSc writes five text lines: a timestamp, the application version, ten
 * numbers, one hundred coin fields and one hundred flags. ClearData(true) starts a new lap that
 * keeps character and difficulty, while ClearData(false) resets everything.
 */
using System;
using System.Text;
using UnityEngine;

public static class SysData
{
    /// <summary>
    /// Bounds of the Coins and ImtCs grids: stage index 0–9 and area index 0–15.
    /// </summary>
    public static readonly int COIN_STAGE_MAX = 10;
    public static readonly int COIN_AREA_MAX = 16;
    /// <summary>
    /// Length of Flags and of the flag line in the CSV.
    /// </summary>
    public static readonly int COUNT_FLAGS_MAX = 100;
    /// <summary>
    /// Flags slot behind SysInfo.FlagImtC; it lies after the eFlags slots 0 and 1.
    /// </summary>
    public static readonly int NUM_FLAG_IMTC = 2;

    // **************************************** Param
    public static SysInfo ThisData
    {
        // ThisData and the public field ThisDataEnt are the same object. Assigning either one
        // replaces the whole save state seen by every method here.
        get { return ThisDataEnt; }
        set { ThisDataEnt = value; }
    }
    /// <summary>
    /// 再読込回数
    /// </summary>
    public static int NumLoadFile { get; set;  } = 0;

    // **************************************** Data
    public static SysInfo ThisDataEnt = new SysInfo();

    // **************************************** Method
    /// <summary>
    /// 最終ステージ番号を返す
    /// </summary>
    public static int GetFrontStage() {
        return ThisData.FrontStage;
    }

    /// <summary>
    /// 最終エリア番号を返す
    /// </summary>
    public static int GetFrontArea()
    {
        return ThisData.FrontArea;
    }

    /// <summary>
    /// コイン登録
    /// </summary>
    public static void AddCoins(int stageNum, int areaNum)
    {
        // Out-of-range indices are ignored rather than thrown; for example, AddCoins(3, 16) does
        // nothing.
        if(stageNum >= 0 && stageNum < COIN_STAGE_MAX &&
            areaNum >= 0 && areaNum < COIN_AREA_MAX)
        {
            ThisData.Coins[stageNum, areaNum] = true;
        }
    }
    /// <summary>
    /// コインパターンを設定
    /// </summary>
    public static void SetNumCoins(int stageNum, int saveVal)
    {
        // Bit i of saveVal sets area i, so 5 marks areas 0 and 2. stageNum must be 0–9, since
        // there is no range check here and the grid access would throw.
        for(int i = 0; i < COIN_AREA_MAX; ++i)
        {
            ThisData.Coins[stageNum, i] = ((saveVal >> i) & 1) == 1;
        }
    }
    /// <summary>
    /// 取得したコインの数を返す
    /// </summary>
    public static int GetNumCoins(int stageNum)
    {
        int retI = 0;
        for (int i = 0; i < COIN_AREA_MAX; ++i)
        {
            // Counts the set areas: areas 0 and 2 give 2, not the packed value 5 that
            // SysInfo.GetCoins returns.
            retI += (ThisData.Coins[stageNum, i])? 1 : 0;
        }
        return retI;
    }
    public static void ClearCoins()
    {
        // Zeros both grids in place; the array objects stay the same.
        ThisData.ClearCoins();
        ThisData.ClearImtCs();
    }
    public static void AddImtCs(int stageNum, int areaNum)
    {
        if (stageNum >= 0 && stageNum < COIN_STAGE_MAX &&
            areaNum >= 0 && areaNum < COIN_AREA_MAX)
        {
            ThisData.ImtCs[stageNum, areaNum] = true;
        }
    }
    /// <summary>
    /// Same bit layout and stageNum precondition as SetNumCoins.
    /// </summary>
    public static void SetNumImtCs(int stageNum, int saveVal)
    {
        for (int i = 0; i < COIN_AREA_MAX; ++i)
        {
            ThisData.ImtCs[stageNum, i] = ((saveVal >> i) & 1) == 1;
        }
    }
    public static int GetNumImtCs(int stageNum)
    {
        int retI = 0;
        for (int i = 0; i < COIN_AREA_MAX; ++i)
        {
            retI += (ThisData.ImtCs[stageNum, i]) ? 1 : 0;
        }
        return retI;
    }
    public static int GetNumImtCsAll()
    {
        int retI = 0;
        // Sums stages 0 to StageProc.MAX_STAGE - 1, so that value must not exceed COIN_STAGE_MAX,
        // the grid's row count.
        for (int i = 0; i < StageProc.MAX_STAGE; ++i)
        {
            retI += GetNumImtCs(i);
        }
        return retI;
    }


    /// <summary>
    /// ロードゲーム情報を取得
    /// </summary>
    public static LoadGameInfo GetLoadGameInfo()
    {
        // Copies the four values at call time; later changes to ThisData do not reach the returned
        // object.
        return new LoadGameInfo(ThisData.Date, ThisData.FrontStage, ThisData.FrontArea, ThisData.Troubleshooter);
    }

    public static Option.GemeModes GetGameMode()
    {
        // Plain cast with no range check; whatever int is stored comes back as an enum value.
        return (Option.GemeModes)ThisData.Difficulty;
    }
    public static void SetGameMode(Option.GemeModes val)
    {
        ThisData.Difficulty = (int)val;
    }
    public static Option.eTroubleshooter GetTroubleshooter()
    {
        return (Option.eTroubleshooter)ThisData.Troubleshooter;
    }
    public static void SetTroubleshooter(Option.eTroubleshooter val)
    {
        ThisData.Troubleshooter = (int)val;
    }

    // ********** Flags
    /// <summary>
    /// 一般Flag設定
    /// </summary>
    public static void SetFlags(eFlags flag, int num)
    {
        // Indexes Flags by the enum's int value, so mainScEvNum is slot 0 and HomeArea is slot 1.
        ThisData.Flags[(int)flag] = num;
    }
    /// <summary>
    /// 一般Flag取得
    /// </summary>
    public static int GetFlags(eFlags flag)
    {
        return ThisData.Flags[(int)flag];
    }

    public static MemImgCtrl.EnMem GetMemory()
    {
        return (MemImgCtrl.EnMem)ThisData.Memory;
    }
    public static void SetMemory(MemImgCtrl.EnMem mem)
    {
        ThisData.Memory = (int)mem;
    }

    // ********** Data
    /// <summary>
    /// Dataをクリアする
    /// </summary>
    public static void ClearData(bool isLaps)
    {
        ThisData.Clear(isLaps);
    }

    /// <summary>
    /// csv形式のDataを渡す
    /// </summary>
    public static string GetCsvDataSc()
    {
        // The order of the Append calls is the file layout, so any reader must use the same order.
        // The third line has ten fields: eight from ThisData, then two fixed zeros, which matches
        // SysInfo.COUNT_ELEMENT.
        StringBuilder sb = new StringBuilder();
        // ********** 計２行 Header Version
        sb.Append(GetStrNowDate()
            + SaveDataCtrl.CRLF);
        sb.Append(Application.version
            + SaveDataCtrl.CRLF);
        // ********** 計６行 Data
        sb.Append(ThisData.Laps.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.Troubleshooter.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.Difficulty.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.FrontStage.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.FrontArea.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.NewStage.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.NewArea.ToString()
            + SaveDataCtrl.SEP);
        sb.Append(ThisData.Memory.ToString()
            + SaveDataCtrl.SEP);
        // Two zero placeholders pad the line to ten fields.
        sb.Append("0" + SaveDataCtrl.SEP);
        sb.Append("0" + SaveDataCtrl.CRLF);
        // The hundred-field line holds ten packed coin ints, then ten packed ImtCs ints, then 100
        // - 20 - 1 = 79 zeros and a final zero before the line break.
        for (int i = 0; i < COIN_STAGE_MAX; ++i)
        {
            sb.Append(ThisData.GetCoins(i).ToString()
                + SaveDataCtrl.SEP);
        }
        for (int i = 0; i < COIN_STAGE_MAX; ++i)
        {
            sb.Append(ThisData.GetImtCs(i).ToString()
                + SaveDataCtrl.SEP);
        }
        for (int i = 0; i < (SysInfo.COUNT_ELEMENT_CO_FL - (COIN_STAGE_MAX * 2) - 1); ++i)
        {
            sb.Append("0" + SaveDataCtrl.SEP);
        }
        sb.Append("0" + SaveDataCtrl.CRLF);
        // The first 99 flags end with the separator and the last ends with the line break, so the
        // line holds exactly COUNT_FLAGS_MAX values.
        for (int i = 0; i < (COUNT_FLAGS_MAX - 1); ++i)
        {
            sb.Append(ThisData.Flags[i].ToString()
                + SaveDataCtrl.SEP);
        }
        sb.Append(ThisData.Flags[COUNT_FLAGS_MAX - 1].ToString()
            + SaveDataCtrl.CRLF);

        return sb.ToString();
    }
    private static string GetStrNowDate()
    {
        // Local time in the current culture's default format, so the text depends on the machine's
        // settings.
        return System.DateTime.Now.ToString();
    }

    /// <summary>
    /// ゲームのデータをセットする
    /// </summary>
    public static void SetSAData()
    {
        // Copies the current position from GameInfo into the save state; for the written stage and
        // area to be current, this has to run before GetCsvDataSc.
        ThisData.FrontStage = (int)(GameInfo.StageNum);
        ThisData.FrontArea = GameInfo.AreaNum;
    }


    public class SysInfo
    {
        public static readonly int COUNT_ELEMENT = 10;
        public static readonly int COUNT_ELEMENT_CO_FL = 100;
        /// <summary>
        /// Upper bound for Laps.
        /// </summary>
        public static readonly int COUNT_VAL_MAX = 999_999;

        private int LapsEnt;

        /// <summary>
        /// セーブした日時
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// 作製されたバージョン
        /// </summary>
        public string MakeVer { get; set; }
        /// <summary>
        /// チャレンジ回数
        /// </summary>
        public int Laps
        {
            get { return LapsEnt; }
            set
            {
                // Clamps rather than rejects: -1 stores 0 and 1,000,000 stores 999,999. This also
                // caps the += 1 in Clear(true).
                if(value < 0)
                {
                    LapsEnt = 0;
                    return;
                }
                if(value > COUNT_VAL_MAX)
                {
                    LapsEnt = COUNT_VAL_MAX;
                    return;
                }
                LapsEnt = value;
            }
        }
        /// <summary>
        /// 主人公番号
        /// </summary>
        public int Troubleshooter { get; set; }
        /// <summary>
        /// 難易度
        /// </summary>
        public int Difficulty { get; set; }
        /// <summary>
        /// 行ったことがある最後のステージ
        /// </summary>
        public int FrontStage { get; set; } = 1;
        /// <summary>
        /// 行ったことがある最後のエリア
        /// </summary>
        public int FrontArea { get; set; }
        /// <summary>
        /// 最後に追加された見つけたステージ
        /// </summary>
        public int NewStage { get; set; } = 1;
        /// <summary>
        /// 最後に追加された見つけたエリア
        /// </summary>
        public int NewArea { get; set; }
        /// <summary>
        /// 記憶パターン
        /// </summary>
        public int Memory { get; set; }
        /// <summary>
        /// 取得パターン
        /// </summary>
        public bool[,] Coins { get; set; }
        /// <summary>
        /// チーズケーキパターン
        /// </summary>
        public bool[,] ImtCs { get; set; }
        /// <summary>
        /// FlagCtrl
        /// </summary>
        public int[] Flags { get; set; }

        /// <summary>
        /// INITを取得、変更
        /// </summary>
        public bool FlagImtC
        {
            // Reads Flags slot 2, where any non-zero value counts as true; the setter only ever
            // writes 0 or 1.
            get { return Flags[NUM_FLAG_IMTC] != 0; }
            set
            {
                if (value)
                {
                    Flags[NUM_FLAG_IMTC] = 1;
                }
                else
                {
                    Flags[NUM_FLAG_IMTC] = 0;
                }
            }
        }

        /// <summary>
        /// Clear(false) creates every array and sets the defaults, so all accessors work on a new
        /// instance.
        /// </summary>
        public SysInfo()
        {
            Clear(false);
        }

        // ********** Coins
        /// <summary>
        /// コインをセットする
        /// </summary>
        public void SetCoins(int saveVal, int stageNum)
        {
            // ********** bitを判定して変数を更新する
            for (int i = 0; i < (COIN_AREA_MAX); ++i)
            {
                // The parameter order is value first, stage second, the reverse of
                // SysData.SetNumCoins.
                Coins[stageNum, i] = ((saveVal >> i) & 1) == 1;
            }
        }
        /// <summary>
        /// コインを返す
        /// </summary>
        public int GetCoins(int stageNum)
        {
            int retI = 0;
            // ********** bit演算して加算する
            for (int i = 0; i < (COIN_AREA_MAX); ++i)
            {
                // Packs area i into bit i: areas 0 and 2 give 1 + 4 = 5. With 16 areas the result
                // lies in 0–65535.
                retI += ((Coins[stageNum, i]) ? 1 : 0) << i;
            }
            return retI;
        }
        public bool GetCoins(int stageNum, int areaNum)
        {
            return Coins[stageNum, areaNum];
        }

        /// <summary>
        /// すべてのコインを入手した状態にしているか
        /// </summary>
        public bool CheckGetCoinAll()
        {
            bool retB = true;
            // Starts at stage 1, so stage 0 is not checked, and stops at the first stage that
            // fails.
            for(int i = 1; i < StageProc.MAX_STAGE; ++i)
            {
                if (CheckGetCoinAll(i) == false)
                {
                    retB = false;
                    break;
                }
            }
            return retB;
        }
        public bool CheckGetCoinAll(int stageNum)
        {
            // 0b11_1111_1111 is 1023, so this is true only when areas 0–9 are set and areas 10–15
            // are clear.
            return GetCoins(stageNum) == 0b11_1111_1111;
        }
        /// <summary>
        /// コイン消去
        /// </summary>
        public void ClearCoins()
        {
            // Zeros in place; the array object is kept.
            Array.Clear(Coins, 0, Coins.Length);
        }

        // ********** ImtCs
        /// <summary>
        /// チーズ保存のバイナリをセットする
        /// </summary>
        public void SetImtCs(int saveVal, int stageNum)
        {
            // ********** bitを判定して変数を更新する
            for (int i = 0; i < (COIN_AREA_MAX); ++i)
            {
                ImtCs[stageNum, i] = ((saveVal >> i) & 1) == 1;
            }
        }
        /// <summary>
        /// チーズ保存のバイナリを返す
        /// </summary>
        public int GetImtCs(int stageNum)
        {
            int retI = 0;
            // ********** bit演算して加算する
            for (int i = 0; i < (COIN_AREA_MAX); ++i)
            {
                retI += ((ImtCs[stageNum, i]) ? 1 : 0) << i;
            }
            return retI;
        }
        public bool GetImtCs(int stageNum, int areaNum)
        {
            return ImtCs[stageNum, areaNum];
        }

        /// <summary>
        /// チーズを集めた状態か
        /// </summary>
        public bool CheckGetImtCAll(int stageNum)
        {
            // Same 1023 test as CheckGetCoinAll(int), applied to ImtCs.
            return GetImtCs(stageNum) == 0b11_1111_1111;
        }
        /// <summary>
        /// チーズ消去
        /// </summary>
        public void ClearImtCs()
        {
            Array.Clear(ImtCs, 0, ImtCs.Length);
        }

        /// <summary>
        /// Sysのクリア
        /// </summary>
        public void Clear(bool isLaps)
        {
            // With isLaps a new lap begins: Laps goes up by one, capped at 999,999, and
            // Troubleshooter and Difficulty are left as they are. Everything else, including
            // Flags, is reset exactly as in a full clear.
            if (isLaps)
            {
                this.Date = "";
                this.MakeVer = "";
                this.Laps += 1;
                this.FrontStage = 1;
                this.FrontArea = 0;
                this.NewStage = 1;
                this.NewArea = 0;
                this.Memory = 0;
                // ********** [,]
                this.Coins = new bool[COIN_STAGE_MAX, COIN_AREA_MAX];
                this.ImtCs = new bool[COIN_STAGE_MAX, COIN_AREA_MAX];
                // ********** []
                this.Flags = new int[COUNT_FLAGS_MAX];
            }
            else
            {
                // Full reset: Laps 0, character 0 (sachi) and Difficulty 1, which Option reads as
                // Sheep.
                this.Date = "";
                this.MakeVer = "";
                this.Laps = 0;
                this.Troubleshooter = 0;
                this.Difficulty = 1;
                this.FrontStage = 1;
                this.FrontArea = 0;
                this.NewStage = 1;
                this.NewArea = 0;
                this.Memory = 0;
                // ********** [,]
                this.Coins = new bool[COIN_STAGE_MAX, COIN_AREA_MAX];
                this.ImtCs = new bool[COIN_STAGE_MAX, COIN_AREA_MAX];
                // ********** []
                this.Flags = new int[COUNT_FLAGS_MAX];
            }
        }
    }


    /// <summary>
    /// ロードゲーム情報
    /// </summary>
    public class LoadGameInfo
    {
        public string Date { get; private set; }
        public int LastStage { get; private set; }
        public int LastArea { get; private set; }
        public int Troubleshooter { get; private set; }

        public LoadGameInfo(string _Date, int _LastStage, int _LastArea, int _Troubleshooter)
        {
            Date = _Date;
            LastStage = _LastStage;
            LastArea = _LastArea;
            Troubleshooter = _Troubleshooter;
        }

        /// <summary>
        /// 空か
        /// </summary>
        public bool CheckVoid()
        {
            // An empty Date, as Clear and a new SysInfo leave it, marks a slot with no save.
            return Date == "";
        }

        /// <summary>
        /// エンドデータか
        /// </summary>
        public bool CheckEnding()
        {
            // A LastStage of 999 marks ending data, which GetStrCPInfo shows as clear data instead
            // of a stage number.
            return LastStage == 999;
        }

        public string GetStrCPInfo()
        {
            string retS = "Stage：";
            if (CheckEnding())
            {
                retS = "クリアデータ";
            }
            else
            {
                if (LastStage == 0)
                {
                    retS += "Home";
                }
                else
                {
                    // The stage is shown with two digits and the area counted from one: LastStage
                    // 3 with LastArea 0 and Troubleshooter 0 gives Stage：03-01（さち）. LastStage 0
                    // shows Home instead.
                    retS += LastStage.ToString("00")
                        + "-"
                        + (LastArea + 1).ToString("00");
                }
            }
            string charS = Option.GetCharacterStr((Option.eTroubleshooter)Troubleshooter);

            return retS + "（" + charS + "）";
        }

        /// <summary>
        /// Troubleshooter is not reset, so the character label survives a Clear.
        /// </summary>
        public void Clear()
        {
            Date = "";
            LastStage = 0;
            LastArea = 0;
        }
    }

    /// <summary>
    /// FlagsControl
    /// </summary>
    public enum eFlags
    {
        /// <summary>
        /// Each member is an index into SysInfo.Flags; slot 2 belongs to NUM_FLAG_IMTC, so a third
        /// member here would share it.
        /// </summary>
        mainScEvNum,
        HomeArea,
    }
}
