/*
 * ゲーム設定処理
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-setting panel opened from the title menu after a new game is chosen. It has three rows:
/// character, mode and ready. Left and right change values held in Option. The selected row's value
/// text is animated on a timer.
/// </summary>
public class NewGameProc : MonoBehaviour
{
    public Text TextOpt;
    public Image selector;
    public Image selectIcon;
    public GameObject CS_sch;
    public GameObject CS_kha;
    public GameObject CS_myu;
    public GameObject CS_rga;
    public GameObject goStar;

    /// <summary>
    /// Row spacing and base offsets for the cursor images, added to this object's position in the
    /// same way as in the menu.
    /// </summary>
    private const float MOVEDIST_SELECT = -46.0f;
    private static readonly Vector2 INITPOS_SELECTOR = new Vector2(-60.0f, -35.0f);
    private static readonly Vector2 INITPOS_SELECTICON = new Vector2(-200.0f, -35.0f);
    /// <summary>
    /// Seconds between animation steps. It is counted with unscaled time, so it keeps running even
    /// when the time scale is zero.
    /// </summary>
    private const float TIME_TXT_AME = 0.5f;
    /// <summary>
    /// TITLE_GS is followed by the start-key hint on the ready row. TITLE_GS_SEL is used on the
    /// other rows.
    /// </summary>
    private const string TITLE_GS = "＜Gmae Setting＞ \u3000\u3000\u3000（";
    private const string TITLE_GS_SEL = "＜Gmae Setting＞ \u3000\u3000\u3000（←→で、設定）";
    /// <summary>
    /// Row labels, indexed by the (int) value of menus.
    /// </summary>
    private static readonly string[] strCont =
    {
        "キャラクター\u3000\u3000\u3000\u3000\u3000\u3000",
        "ゲームモード\u3000\u3000\u3000\u3000\u3000\u3000",
        "じゅんびできた\u3000\u3000\u3000\u3000\u3000"
    };
    /// <summary>
    /// Indentation placed before the character description lines and before the second mode-text
    /// line.
    /// </summary>
    private static readonly string STR_SPACE_CHAR = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
    private static readonly string STR_SPACE_MODE = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
    private enum menus
    {
        Character,
        Mode,
        Ready
    };
    private menus selectMenuEnt = default;
    private GameObject goTitleCtrl = null;
    private SaveDataCtrl scGameSave = null;
    private SeCtrlForUIProc scSeCFUI = null;
    /// <summary>
    /// The character whose image is currently shown. SetText compares it with the current choice
    /// and creates a new image only when they differ.
    /// </summary>
    private Option.eTroubleshooter oldChar = default;
    private GameObject goImgChar = null;
    private GameObject goClearStar = null;

    /// <summary>
    /// Starts at 0.5, so the first animation step happens about half a second after the panel
    /// becomes active.
    /// </summary>
    private float TimerTxtAme = TIME_TXT_AME;
    private int CountTxtAmeEnt = 0;

    /// <summary>
    /// Wraps the row index. Decrementing Character gives -1, which becomes Ready; incrementing
    /// Ready gives 3, which becomes Character.
    /// </summary>
    private menus selectMenu
    {
        get
        {
            return selectMenuEnt;
        }
        set
        {
            if (value > menus.Ready)
            {
                selectMenuEnt = menus.Character;
            }
            else if (value < 0)
            {
                selectMenuEnt = menus.Ready;
            }
            else
            {
                selectMenuEnt = value;
            }
        }
    }
    /// <summary>
    /// Cycles 0, 1, 2, 0; any value above 2 wraps to zero.
    /// </summary>
    private int CountTxtAme
    {
        get
        {
            return CountTxtAmeEnt;
        }
        set
        {
            CountTxtAmeEnt = value;
            if (CountTxtAmeEnt > 2)
            {
                CountTxtAmeEnt = 0;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Looks up TitleCtrl by name once. The save component is only needed when the panel is
        // cancelled.
        goTitleCtrl = GameObject.Find("TitleCtrl");
        scGameSave = goTitleCtrl.GetComponent<SaveDataCtrl>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckKey();
        if (TimerTxtAme > 0.0f)
        {
            TimerTxtAme -= Time.unscaledDeltaTime;
            if (TimerTxtAme <= 0.0f)
            {
                SetText(true);
            }
        }
    }

    /// <summary>
    /// selectMenu is not reset here, so the cursor opens on the row used last time. The sound
    /// component is fetched lazily and must exist before CheckKey runs.
    /// </summary>
    public void OpenMenu()
    {
        if (scSeCFUI == null)
        {
            scSeCFUI = GetComponent<SeCtrlForUIProc>();
        }
        scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);
        gameObject.SetActive(true);
        Vector3 newPos = Camera.main.transform.position;
        gameObject.transform.position = new Vector3(newPos.x, newPos.y, gameObject.transform.position.z);
        SetCursor();
        TextOpt.gameObject.SetActive(true);
        SetText();
        // Records the shown character so later SetText calls only rebuild the image when the
        // choice changes.
        oldChar = SysData.GetTroubleshooter();
        SetImgChar(oldChar);
    }

    /// <summary>
    /// Removes the character image, hides the text and deactivates this object. The title menu's
    /// Update then sees this panel inactive and leaves sub-menu mode.
    /// </summary>
    private void Close()
    {
        ClearImgChar();
        TextOpt.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    private void CheckKey()
    {
        if (InfoKey.OnUp)
        {
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
            // Goes through the selectMenu setter, so moving up from the first row lands on Ready.
            selectMenu--;
            SetCursor();
            SetText();
        }
        else if (InfoKey.OnDown)
        {
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
            selectMenu++;
            SetCursor();
            SetText();
        }
        else if (InfoKey.OnLeft)
        {
            // Left and right only act on the character and mode rows; on Ready they do nothing.
            // Left passes true to the Option change calls and right passes false.
            if (selectMenu == menus.Character)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.ChangeCharacter(true);
                SetText();
            }
            else if (selectMenu == menus.Mode)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.ChangeGameMode(true);
                SetText();
            }
        }
        else if (InfoKey.OnRight)
        {
            if (selectMenu == menus.Character)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.ChangeCharacter(false);
                SetText();
            }
            else if (selectMenu == menus.Mode)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.ChangeGameMode(false);
                SetText();
            }
        }
        else if (InfoKey.OnSelBtn || InfoKey.OnReturn)
        {
            // On Ready it starts the game, asks the title menu object named MenuCtrlT (if present)
            // to end through FlagEnd, and closes this panel. On the other rows confirm acts like
            // Down.
            if (selectMenu == menus.Ready)
            {
                goTitleCtrl.GetComponent<TitleProc>().StartGame();
                GameObject goMenuCtrl = GameObject.Find("MenuCtrlT");
                if (goMenuCtrl != null)
                {
                    goMenuCtrl.GetComponent<MenuProc>().FlagEnd = true;
                }
                Close();
            }
            else
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                selectMenu++;
                SetCursor();
                SetText();
            }
        }
        else if (InfoKey.OnRtnBtn || InfoKey.OnEsc)
        {
            // Cancelling calls ClearData on the save component before closing.
            scGameSave.ClearData();
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
            Close();
        }
    }

    /// <summary>
    /// Example: Ready is row 2, so ofs is -92 and the icon y becomes position.y - 35 - 92 =
    /// position.y - 127.
    /// </summary>
    void SetCursor()
    {
        // 移動量取得
        float ofs = (int)selectMenu * MOVEDIST_SELECT;
        // アイコンカーソル位置補正
        float newX = this.transform.position.x + INITPOS_SELECTICON.x;
        float newY = this.transform.position.y + INITPOS_SELECTICON.y + ofs;
        selectIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(newX, newY);
        // 文字カーソル位置補正
        newX = this.transform.position.x + INITPOS_SELECTOR.x;
        newY = this.transform.position.y + INITPOS_SELECTOR.y + ofs;
        selector.GetComponent<RectTransform>().anchoredPosition = new Vector2(newX, newY);
    }

    /// <summary>
    /// Rows are built from value string 0. During an animated call the count is incremented and the
    /// selected row uses that count instead. After wrapping it takes 1, 2, then 0, and 0 falls back
    /// to the plain string. A non-animated call resets the count to 0.
    /// </summary>
    void SetText(bool flagTxtame)
    {
        Option.eTroubleshooter newChar = SysData.GetTroubleshooter();
        if (oldChar != newChar)
        {
            oldChar = newChar;
            SetImgChar(newChar);
        }
        string strChara = strCont[(int)menus.Character] + Option.GetCharacterStr(0) + World.RETURN;
        string strMode = strCont[(int)menus.Mode] + Option.GetGameModeStr(0) + World.RETURN;
        // The timer is reset on every call, so any key press delays the next animation step by a
        // full half second.
        TimerTxtAme = TIME_TXT_AME;
        if (flagTxtame)
        {
            CountTxtAme++;
            if (selectMenu == menus.Character)
            {
                if (CountTxtAme > 0)
                {
                    strChara = strCont[(int)menus.Character] + Option.GetCharacterStr(CountTxtAme) + World.RETURN;
                }
            }
            else if (selectMenu == menus.Mode)
            {
                if (CountTxtAme > 0)
                {
                    strMode = strCont[(int)menus.Mode] + Option.GetGameModeStr(CountTxtAme) + World.RETURN;
                }
            }
        }
        else
        {
            CountTxtAme = 0;
        }
        // Assembly order: title line, character description, character row, mode row, ready row
        // with mode text, then difficulty.
        string wrkStr = "";
        wrkStr += GetTitleLineText() + World.RETURN;
        wrkStr += GetCharText(newChar);
        wrkStr += strChara;
        wrkStr += strMode;
        wrkStr += strCont[(int)menus.Ready] + GetModeText();
        wrkStr += GetDifficultyText(newChar);
        TextOpt.text = wrkStr;
    }

    void SetText()
    {
        SetText(false);
    }

    /// <summary>
    /// Only the ready row shows the start-key hint taken from InfoMsg.
    /// </summary>
    string GetTitleLineText()
    {
        string wrkStr = TITLE_GS_SEL;
        if (selectMenu == menus.Ready)
        {
            string keyName = Option.KeyBtnA.ToString();
            wrkStr = TITLE_GS + "ゲーム開始：" + InfoMsg.GetStrSelKey() + "）";
        }
        return wrkStr;
    }

    /// <summary>
    /// Every known character gets two fixed description lines plus two more that differ when Ready
    /// is selected. Any other value yields only World line-break constants.
    /// </summary>
    string GetCharText(Option.eTroubleshooter ts)
    {
        string wrkStr = "";
        if (ts == Option.eTroubleshooter.sachi)
        {
            wrkStr = STR_SPACE_CHAR + "大きな駅の地下街にある" + World.RETURN
                + STR_SPACE_CHAR + "書店の店員さん" + World.RETURN;
            if (selectMenu == menus.Ready)
            {
                wrkStr += STR_SPACE_CHAR + "おとなしい自動ドア" + World.RETURN
                    + STR_SPACE_CHAR + "おいしかったおひるごはん" + World.RETURN2;
            }
            else
            {
                wrkStr += STR_SPACE_CHAR + "動きがすばやく" + World.RETURN
                    + STR_SPACE_CHAR + "空中ジャンプが使えます" + World.RETURN2;
            }
        }
        else if (ts == Option.eTroubleshooter.kyoha)
        {
            wrkStr = STR_SPACE_CHAR + "十二番目にわるいゆめの" + World.RETURN
                + STR_SPACE_CHAR + "しいくがかり" + World.RETURN;
            if (selectMenu == menus.Ready)
            {
                wrkStr += STR_SPACE_CHAR + "あたまの上にはそら" + World.RETURN
                    + STR_SPACE_CHAR + "色つきの景色とうごくあし" + World.RETURN2;
            }
            else
            {
                wrkStr += STR_SPACE_CHAR + "なげあみを使ってはなれた" + World.RETURN
                    + STR_SPACE_CHAR + "場所のものを取れます" + World.RETURN2;
            }
        }
        else if (ts == Option.eTroubleshooter.mayu)
        {
            wrkStr = STR_SPACE_CHAR + "平行宇宙の方から来た" + World.RETURN
                + STR_SPACE_CHAR + "ほろびの魔女" + World.RETURN;
            if (selectMenu == menus.Ready)
            {
                wrkStr += STR_SPACE_CHAR + "起きると夢を忘れるように" + World.RETURN
                    + STR_SPACE_CHAR + "夢の中では忘れたい" + World.RETURN2;
            }
            else
            {
                wrkStr += STR_SPACE_CHAR + "身軽な猫のあゆを召喚して" + World.RETURN
                    + STR_SPACE_CHAR + "手伝ってもらえます" + World.RETURN2;
            }
        }
        else if (ts == Option.eTroubleshooter.ringo)
        {
            wrkStr = STR_SPACE_CHAR + "おばけやまゆうらんせんの" + World.RETURN
                + STR_SPACE_CHAR + "とりしまりやくだいひょう" + World.RETURN;
            if (selectMenu == menus.Ready)
            {
                wrkStr += STR_SPACE_CHAR + "夢の中で船員をぼしゅう" + World.RETURN
                    + STR_SPACE_CHAR + "するのです" + World.RETURN2;
            }
            else
            {
                wrkStr += STR_SPACE_CHAR + "ふしぎな箱を呼び出して" + World.RETURN
                    + STR_SPACE_CHAR + "中へ移動したりできます" + World.RETURN2;
            }
        }
        else
        {
            wrkStr = World.RETURN2 + World.RETURN2 + World.RETURN;
        }
        return wrkStr;
    }

    /// <summary>
    /// Sheep and Goat produce the same two lines. Any other mode adds nothing.
    /// </summary>
    string GetModeText()
    {
        string wrkStr = "";
        if (Option.GemeMode == Option.GemeModes.Sheep)
        {
            wrkStr = Option.GetModeText(1) + World.RETURN
                + STR_SPACE_MODE + Option.GetModeText(2) + World.RETURN;
        }
        else if (Option.GemeMode == Option.GemeModes.Goat)
        {
            wrkStr = Option.GetModeText(1) + World.RETURN
                + STR_SPACE_MODE + Option.GetModeText(2) + World.RETURN;
        }
        return wrkStr;
    }

    /// <summary>
    /// Under Sheep the star count depends on the character. Goat shows one fixed word for all
    /// characters, and any other mode shows a fixed fallback word.
    /// </summary>
    string GetDifficultyText(Option.eTroubleshooter ts)
    {
        string wrkStr = "難易度：";
        if (Option.GemeMode == Option.GemeModes.Sheep)
        {
            if (ts == Option.eTroubleshooter.sachi)
            {
                wrkStr += "★★★" + World.RETURN;
            }
            else if (ts == Option.eTroubleshooter.kyoha)
            {
                wrkStr += "★★★★★" + World.RETURN;
            }
            else if (ts == Option.eTroubleshooter.mayu)
            {
                wrkStr += "★★★★★★" + World.RETURN;
            }
            else if (ts == Option.eTroubleshooter.ringo)
            {
                wrkStr += "★★★★★★★★" + World.RETURN;
            }
        }
        else if (Option.GemeMode == Option.GemeModes.Goat)
        {
            wrkStr += "かわいい" + World.RETURN;
        }
        else
        {
            wrkStr += "不明" + World.RETURN;
        }
        return wrkStr;
    }

    /// <summary>
    /// Clears the old image, then instantiates the matching prefab as a child of this panel. The
    /// star overlay is added whenever Option.ChackInfoClear is true for that character, even if no
    /// prefab matched.
    /// </summary>
    void SetImgChar(Option.eTroubleshooter ts)
    {
        ClearImgChar();
        if (ts == Option.eTroubleshooter.sachi)
        {
            goImgChar = Instantiate(CS_sch, gameObject.transform);
        }
        else if (ts == Option.eTroubleshooter.kyoha)
        {
            goImgChar = Instantiate(CS_kha, gameObject.transform);
        }
        else if (ts == Option.eTroubleshooter.mayu)
        {
            goImgChar = Instantiate(CS_myu, gameObject.transform);
        }
        else if (ts == Option.eTroubleshooter.ringo)
        {
            goImgChar = Instantiate(CS_rga, gameObject.transform);
        }
        if (Option.ChackInfoClear(ts))
        {
            goClearStar = Instantiate(goStar, gameObject.transform);
        }
    }

    /// <summary>
    /// Both objects are destroyed at once, so a new image created in the same frame does not
    /// overlap the old one.
    /// </summary>
    void ClearImgChar()
    {
        DestroyImmediate(goImgChar);
        if (goClearStar != null)
        {
            DestroyImmediate(goClearStar);
        }
    }

}
