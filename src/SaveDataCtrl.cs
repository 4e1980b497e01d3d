/*
 * Reads and writes comma-separated text files in a per-platform save folder: one options file and
 * six numbered game slots. An options file is copied into Option only when it has exactly
 * NUM_OPTION integer fields, so a bad file leaves the current options unchanged. LoadData clears
 * SysData and then reads up to five lines: date, version, system values, coins and flags. A Check
 * method validates each line, and any failure clears SysData again. Saving writes into GetDirPath,
 * which Init creates when it is absent.
 */
using System.Collections.Generic;
using System.Text;					// Encoding
using System.IO;					// StreamReader

using UnityEngine;

public class SaveDataCtrl : MonoBehaviour
{
	public static readonly string GTFH = "12s_";
	private static readonly string SLASH = "/";
	public static readonly char SEP = ',';
	public static readonly char SEP_DOT = '.';
	public static readonly string CRLF = "\r\n";

	//ファイル名
	private static readonly string NAME_OPTIONFILE = GTFH + "OptionData.save";
	/// <summary>
	/// The slot index is the list position, so valid indexes run from 0 to 5.
	/// </summary>
	private static readonly List<string> NAME_GAMEFILES = new List<string>
	{
		GTFH + "GameData0.save", GTFH + "GameData1.save",
		GTFH + "GameData2.save", GTFH + "GameData3.save",
		GTFH + "GameData4.save", GTFH + "GameData5.save"
	};
	private static readonly string NAME_SAVEDIR = "svdat";
	private static readonly string NAME_DELFILE = GTFH + "DelData.save";

	//セーブ・ロードデータ行
    public static readonly int MAX_ROW_SYS = 5;
	public static readonly int MAX_COL_SC = 100;

	//オプション
	private static readonly int NUM_OPTION = 20;

	/// <summary>
	/// CheckVerDate rejects a version line whose number of dot-separated parts differs from this
	/// count.
	/// </summary>
	public static int COUNT_VER_CELL = 3;   // 3:1.0.0 / 4:1.0.0.0

	public static int COUNT_GAMEFILES
	{
		get { return NAME_GAMEFILES.Count; }
	}

	// ロード終了フラグ
	private static bool flagLoaded = false;
	/// <summary>
	/// An instance property over a static field, so every instance reports the same flag.
	/// </summary>
	public bool FlagLoaded
	{
		get { return flagLoaded; }
		private set { flagLoaded = value; }
	}

	private static List<int> listSceData = new List<int>();


    ////////////////////////////////
    public bool Init()
    {
		// Returns true only when the folder already existed. Creating it still returns false, and
		// any exception from creation is swallowed.
		bool ret = false;

		//ゲーム用フォルダが絶対にあるので、Saveフォルダも必ずあるはず
		if (Directory.Exists(GetDirPath()) == true)
		{
			ret = true;
		}
		else
		{
			try
			{
				//万一ないときでもフォルダがなかったら作る
				Directory.CreateDirectory(GetDirPath());
            }
            catch (System.UnauthorizedAccessException)
            {
            }
            catch
            {
			}
		}

        return ret;
    }

	////////////////
	public void LoadOption()
	{
		bool flagRet = true;
		List<int> heapTmpData = new List<int>();

		string loadFilePath = GetDirPath() + SLASH + NAME_OPTIONFILE;

		if (File.Exists(loadFilePath) == true)  //ファイルの存在を確認。
		{
			string loadBuff = "";
			using (StreamReader sr = new StreamReader(loadFilePath, Encoding.UTF8))
			{
				loadBuff = sr.ReadToEnd();
			}

			string[] loadData = null;
			// SaveOption writes 20 fields with no trailing comma, so the split yields exactly
			// NUM_OPTION parts. A trailing comma would add an empty part and fail the count.
			loadData = loadBuff.Split(SEP);

			//項目数一致確認
			if (loadData.Length == NUM_OPTION)
			{
				int numData = 0;
				foreach (string ld in loadData)
				{
					// A single non-integer field rejects the whole file, and the current options
					// stay as they are.
					if (int.TryParse(ld, out numData) == false)
					{
						flagRet = false;
						break;
					}

					heapTmpData.Add(numData);
				}
			}
			else
			{
				flagRet = false;
			}
		}
		else
		{
			flagRet = false;
		}

		if (flagRet == true)
		{
			InputOption(heapTmpData);
		}
	}

	//オプションファイルのデータをオプション本体に格納
	public void InputOption(List<int> numDataList)
	{
		// Reads indices 1 through 14 and ignores the placeholder fields after them, so the list
		// must hold at least 15 entries.
		int i = 1;//ハンドオーバでロードしない部分にアーリーS、Ver情報があるので、最初はスキップ

		//インフォメーションクリア状況(各パワーのみ、エキストラ、PLは無い。)
		Option.InfoClear = numDataList[i++] & Option.SET_MASK_CLEAR_ALL;
		//フルスクリーンフラグ
		Option.FlagFullScreen = ((numDataList[i++] == 0) ? false : true);
		//BGM音量
		Option.VolumeBGM = numDataList[i++];
		//SE音量
		Option.VolumeSE = numDataList[i++];
		//ボタンA
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			// A value that is not a defined KeyCode, or for which CheckDNUseKey returns true,
			// keeps the current binding. The index is advanced outside the if, so later fields
			// stay aligned either way.
			Option.KeyBtnA = (KeyCode)numDataList[i];
		}
		i++;
		//ボタンB
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.KeyBtnB = (KeyCode)numDataList[i];
		}
		i++;
		//ボタンC
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.KeyBtnC = (KeyCode)numDataList[i];
		}
		i++;
		//ボタンD
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.KeyBtnD = (KeyCode)numDataList[i];
		}
		i++;
		//キーボード上キー
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.Key2ndUp = (KeyCode)numDataList[i];
		}
		i++;
		//キーボード下キー
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.Key2ndDown = (KeyCode)numDataList[i];
		}
		i++;
		//キーボード左キー
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.Key2ndLeft = (KeyCode)numDataList[i];
		}
		i++;
		//キーボード右キー
		if ((System.Enum.IsDefined(typeof(KeyCode), numDataList[i]) == true) &&
			(KeySetProc.CheckDNUseKey((KeyCode)numDataList[i]) == false))
		{
			Option.Key2ndRight = (KeyCode)numDataList[i];
		}
		i++;
		//技名表示フラグ
		Option.GamePadFlag = numDataList[i++];
		//技選択挙動
		Option.SelectBtnRepFlag = ((numDataList[i] == 0) ? false : true);
	}

	//現在値データを格納したオプションファイルをセーブ
	public void SaveOption()
    {
		StringBuilder sb = new StringBuilder();

		// Booleans are stored as 1 or 0, and InputOption reads any nonzero value as true.
		int iFlagFullScreen = Option.FlagFullScreen ? 1 : 0;
		int iSelectBtnRepFlag = Option.SelectBtnRepFlag ? 1 : 0;

		sb.Append(Option.VER_OPTION.ToString() + SEP.ToString());
		sb.Append(Option.InfoClear.ToString() + SEP.ToString());
		sb.Append(iFlagFullScreen.ToString() + SEP.ToString());
        sb.Append(((int)Option.VolumeBGM).ToString() + SEP.ToString());
		sb.Append(((int)Option.VolumeSE).ToString() + SEP.ToString());
		sb.Append(((int)Option.KeyBtnA).ToString() + SEP.ToString());
		sb.Append(((int)Option.KeyBtnB).ToString() + SEP.ToString());
		sb.Append(((int)Option.KeyBtnC).ToString() + SEP.ToString());
		sb.Append(((int)Option.KeyBtnD).ToString() + SEP.ToString());
		sb.Append(((int)Option.Key2ndUp).ToString() + SEP.ToString());
		sb.Append(((int)Option.Key2ndDown).ToString() + SEP.ToString());
		sb.Append(((int)Option.Key2ndLeft).ToString() + SEP.ToString());
		sb.Append(((int)Option.Key2ndRight).ToString() + SEP.ToString());
		sb.Append(Option.GamePadFlag.ToString() + SEP.ToString());
		sb.Append(iSelectBtnRepFlag.ToString() + SEP.ToString());
		// Placeholder values pad the line to NUM_OPTION fields so LoadOption's count check passes.
		// InputOption never reads them.
		sb.Append("16" + SEP.ToString());
		sb.Append("17" + SEP.ToString());
		sb.Append("18" + SEP.ToString());
		sb.Append("19" + SEP.ToString());
		sb.Append("20");

		// The false argument overwrites any existing options file.
		using (StreamWriter sw = new StreamWriter(GetDirPath() + SLASH + NAME_OPTIONFILE, false, Encoding.UTF8))
		{
			sw.Write(sb.ToString());
		}
	}

	////////////////

	public void LoadData(int index)
	{
		bool flagRet = true;

		//セーブIndex格納
		SysData.NumLoadFile = index;

		// This sets FlagLoaded before the file is read, so the flag is true even if the rest of
		// the load fails.
		ClearData();

		if ((SysData.NumLoadFile < 0) || (COUNT_GAMEFILES <= SysData.NumLoadFile))
		{
			//範囲外{エラー}
			flagRet = false;
		}
		else
		{
			string loadFilePath = GetDirPath() + SLASH + NAME_GAMEFILES[SysData.NumLoadFile];

			if (File.Exists(loadFilePath) == true)  //ファイルの存在を確認。
			{
				SysData.ClearData(false);

				using (StreamReader sr = new StreamReader(loadFilePath, Encoding.UTF8))
				{
					int i;
					bool flagRetInner = false;
					// The loop ends at end of file or after five lines. A file with fewer lines
					// keeps flagRet true, so later sections stay at their cleared values.
					for (i = 0; (sr.Peek() > -1) && (i < MAX_ROW_SYS); i++)
					{
						if (i == 0)
						{
							// The date line is stored as-is and is always accepted.
							flagRetInner = CheckLoadDate(sr.ReadLine());
						}
						else if (i == 1)
						{
							// The version text is stored in MakeVer before validation, so an
							// invalid line is still recorded until the clear that follows the
							// failure.
							flagRetInner = CheckVerDate(sr.ReadLine());
						}
						else if (i == 2)
						{
							flagRetInner = CheckLoadSystem(sr.ReadLine());
						}
						else if (i == 3)
						{
							flagRetInner = CheckLoadSystemCoFl(sr.ReadLine(), true);
						}
						else if (i == 4)
						{
							flagRetInner = CheckLoadSystemCoFl(sr.ReadLine(), false);
						}

						if (flagRetInner == false)
						{
							flagRet = false;
							//エラー
							break;
						}
					}
				}
			}
			else
			{
				//ファイルが無い{エラーとにかくクリア}
				flagRet = false;
			}
		}

		if (flagRet == false)
		{
			SysData.ClearData(false);
		}

		FlagLoaded = true;
    }
	private bool CheckLoadDate(string loadData)
	{
		SysData.ThisData.Date = loadData;

		return true;
	}
	private bool CheckVerDate(string loadData)
	{
		bool flagRet = true;

		SysData.ThisData.MakeVer = loadData;

		// For example, "1.0.12" splits into three integers and passes when COUNT_VER_CELL is 3,
		// while "1.0" fails.
		string[] loadStrs = loadData.Split(SEP_DOT);
		if (loadStrs.Length == COUNT_VER_CELL)
		{
			int intData;
			foreach (string str in loadStrs)
			{
				if (int.TryParse(str, out intData) == false)
				{
					flagRet = false;
					break;
				}
			}
		}
		else
		{
			flagRet = false;
		}

		return flagRet;
	}
	private bool CheckLoadSystem(string loadData)
	{
		bool flagRet = false;
		bool flagRetInner = true;

		List<int> heapTmpData = new List<int>();

		string[] loadData2 = loadData.Split(SEP);
		if (loadData2.Length == SysData.SysInfo.COUNT_ELEMENT)
		{
			int intData;
			foreach (string str in loadData2)
			{
				if (int.TryParse(str, out intData) == false)
				{
					flagRetInner = false;
					break;
				}
				else
				{
					heapTmpData.Add(intData);
				}
			}
		}
		else
		{
			flagRetInner = false;
		}

		// Fields are assigned only after the whole line has parsed, and the first eight values
		// fill these properties in fixed order.
		if (flagRetInner == true)
		{
			int i = 0;
			SysData.ThisData.Laps = heapTmpData[i++];
			SysData.ThisData.Troubleshooter = heapTmpData[i++];
			SysData.ThisData.Difficulty = heapTmpData[i++];
			SysData.ThisData.FrontStage = heapTmpData[i++];
			SysData.ThisData.FrontArea = heapTmpData[i++];
			SysData.ThisData.NewStage = heapTmpData[i++];
			SysData.ThisData.NewArea = heapTmpData[i++];
			SysData.ThisData.Memory = heapTmpData[i++];

			flagRet = true;
		}

		return flagRet;
	}
	private bool CheckLoadSystemCoFl(string loadData, bool flagCoin)
	{
		bool flagRet = false;
		bool flagRetInner = true;

		List<int> heapTmpData = new List<int>();

		string[] loadData2 = loadData.Split(SEP);
		if (loadData2.Length == SysData.SysInfo.COUNT_ELEMENT_CO_FL)
		{
			int intData;
			foreach (string str in loadData2)
			{
				if (int.TryParse(str, out intData) == false)
				{
					flagRetInner = false;
					break;
				}
				else
				{
					heapTmpData.Add(intData);
				}
			}
		}
		else
		{
			flagRetInner = false;
		}

		if (flagRetInner == true)
		{
			int i = 0;
			// The coin line holds COIN_STAGE_MAX coin values followed by COIN_STAGE_MAX ImtCs
			// values. The flags line holds COUNT_FLAGS_MAX values.
			if (flagCoin == true)
			{
				for (int j = 0; j < SysData.COIN_STAGE_MAX; j++)
				{
					SysData.ThisData.SetCoins(heapTmpData[i++], j);
				}
				for (int j = 0; j < SysData.COIN_STAGE_MAX; j++)
				{
					SysData.ThisData.SetImtCs(heapTmpData[i++], j);
				}
			}
			else
			{
				for (int j = 0; j < SysData.COUNT_FLAGS_MAX; j++)
				{
					SysData.ThisData.Flags[j] = heapTmpData[i++];
				}
			}

			flagRet = true;
		}

		return flagRet;
	}

	public void SaveData()
	{
		// SetSAData runs before GetCsvDataSc builds the text. The slot written is the one last
		// stored in NumLoadFile by LoadData.
		SysData.SetSAData();

		using (StreamWriter sw = new StreamWriter(GetDirPath() + SLASH + NAME_GAMEFILES[SysData.NumLoadFile], false, Encoding.UTF8))
		{
			sw.Write(SysData.GetCsvDataSc());
		}
	}

	public void ClearData()
	{
		SysData.ClearData(false);

		FlagLoaded = true;
	}

	public void DelDataFile(int index)
	{
		// The index must be between 0 and 5, or the list indexer throws.
		string srcFrePath = GetDirPath() + SLASH + NAME_GAMEFILES[index];
		string desFrePath = GetDirPath() + SLASH + NAME_DELFILE;

		if (File.Exists(srcFrePath) == true)
		{
			// The slot is copied to the single DelData file first, overwriting it, so only the
			// most recently deleted slot is kept.
			File.Copy(srcFrePath, desFrePath, true);
			File.Delete(srcFrePath);
		}
	}

	public string GetDirPath()
	{
		string gameFilePath;
		// On macOS the persistent data folder is used; in a Windows player, the folder above the
		// Data folder; anywhere else, including the editor, Assets/Resources.
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			gameFilePath = Application.persistentDataPath + "/";
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			gameFilePath = Application.dataPath + "/../";
		}
		else
		{
			gameFilePath = Application.dataPath + "/Resources/";
		}

		// The path has no trailing slash, so callers append SLASH before a file name.
		return gameFilePath + NAME_SAVEDIR;
	}

}
