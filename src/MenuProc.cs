/*
 * ゲーム中メニュー処理
 * （ポーズ、ゲームオーバー）
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one vertical menu in two layouts. With isTitle set it is the title menu; otherwise it is
/// the in-game pause menu. Each frame it either waits for an opened sub-panel to close or reads
/// keys and moves the cursor.
/// </summary>
public class MenuProc : MonoBehaviour
{
    /// <summary>
    /// Picks the title layout. That means the title text, the separate selectMenuTitle cursor, and
    /// watching the load-game and credit panels instead of the info panel. It also makes the return
    /// and D buttons do nothing in CheckKey.
    /// </summary>
    public bool isTitle;
    public Text TextMn;
    public Text TextGuide;
    public Image selector;
    public Image selectIcon;
    public Image ImageSelectIconVU;
    public Image ImageSelectIconVD;
    public Image ImageOptBack;
    public Image optSelector;
    public Image keySelector;
    public GameObject optionCtrl;
    public GameObject keySetCtrl;
    public GameObject loadGameCtrl;
    public GameObject newGameCtrl;
    public GameObject infoCtrl;
    public GameObject guideCtrl;
    public GameObject creditCtrl;

    /// <summary>
    /// When true, the next Update with no sub-panel open closes the menu instead of reading keys.
    /// It is set by the title choice in Decision and by NewGameProc after a game is started.
    /// </summary>
    public bool FlagEnd { get; set; } = default;
    /// <summary>
    /// Set true by Close and cleared by OpenMenu, so it stays true from a close until the next
    /// open.
    /// </summary>
    public bool FlagMenuClose { get; set; } = default;

    private SeCtrlForUIProc scSeCFUI = null;
    /// <summary>
    /// The selector and icon positions are offsets added to this object's world position. Each row
    /// below the first moves both by MOVEDIST_SELECT, so row 3 sits 168 units under row 0.
    /// </summary>
    private static readonly Vector2 INITPOS_SELECTOR  = new Vector2(-400.0f, 230.0f);
    private static readonly Vector2 INITPOS_SELECTICON = new Vector2(-560.0f, 230.0f);
    private static readonly float MOVEDIST_SELECT = -56.0f;
    /// <summary>
    /// True selects the three-row in-game layout, which has no return-to-base item. False selects
    /// the four-row layout. It is decided in OpenMenu and read by the cursor stepping and row
    /// mapping.
    /// </summary>
    private bool flagHome = default;
    /// <summary>
    /// While true, Update only polls the sub-panels and ignores menu keys, so one key press is not
    /// handled by both this menu and an open panel.
    /// </summary>
    private bool flagSubMenu = false;
    /// <summary>
    /// Shared by both layouts. The enum values are not row numbers; GetValSelectMenu turns them
    /// into the row index used for the cursor.
    /// </summary>
    private enum Menus
    {
        retry,      // やりなおし
        option,     // オプションを操作
        home,       // きょてん
        title,      // タイトル
        gameStart,  // ゲームをはじめる
        credit,     // クレジットを表示
        gameExit    // ゲームをおしまい
    };
    /// <summary>
    /// Both cursors default to retry, the first member. InitSelectMenu resets the active one on
    /// every open.
    /// </summary>
    private Menus selectMenu = default;
    private Menus selectMenuTitle = default;
    /// <summary>
    /// Tells Close which extra game state to set besides leaving the menu.
    /// </summary>
    private enum eCLWork
    {
        none,
        retry,
        homeBack
    };
    /// <summary>
    /// Set when the options or load-game panel is opened. After Update sees the panel closed and
    /// clears flagSubMenu, the next CheckKey consumes the flag to decide whether to chain into the
    /// key-setting or new-game panel.
    /// </summary>
    private bool flagOptionEnd = false;
    private bool flagLoadGameEnd = false;
    /// <summary>
    /// The row order of each text block must match the order used in IncSelectMenu, DecSelectMenu
    /// and GetValSelectMenu, or the cursor points at the wrong item.
    /// </summary>
    private static readonly string TXT_MENU_TITLE =
        "ゲームをはじめる" + SaveDataCtrl.CRLF +
        "オプション" + SaveDataCtrl.CRLF +
        "クレジット" + SaveDataCtrl.CRLF +
        "ゲームをおわる";
    private static readonly string TXT_MENU_HOME =
        "やりなおし" + SaveDataCtrl.CRLF +
        "オプション" + SaveDataCtrl.CRLF +
        "タイトルへもどる";
    private static readonly string TXT_MENU_NORMAL =
        "やりなおし" + SaveDataCtrl.CRLF +
       "オプション" + SaveDataCtrl.CRLF +
        "きょてんへもどる" + SaveDataCtrl.CRLF +
        "タイトルへもどる";

    // Update is called once per frame
    void Update()
    {
        // サブメニュー重複防止
        if (flagSubMenu)
        {
            // オプションが閉じたか
            bool flagSubCheck = false;
            // The title layout watches the load-game and credit panels, which only it can open.
            // The in-game layout watches the info panel instead.
            if (isTitle)
            {
                if (!optionCtrl.activeSelf && !keySetCtrl.activeSelf && !loadGameCtrl.activeSelf && !newGameCtrl.activeSelf
                    && !creditCtrl.activeSelf)
                {
                    flagSubCheck = true;
                }
            }
            else
            {
                if (!optionCtrl.activeSelf && !keySetCtrl.activeSelf && !infoCtrl.activeSelf && !newGameCtrl.activeSelf)
                {
                    flagSubCheck = true;
                }
            }
            // 丸閉じ処理
            if (flagSubCheck)
            {
                flagSubMenu = false;
                ImageOptBack.enabled = false;
                optSelector.enabled = false;
                keySelector.enabled = false;
                SetCursor();
                guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.menu);
            }
        }
        else
        {
            // A pending close is handled before any key is read, so after a title-return choice no
            // further input reaches this menu.
            if (FlagEnd)
            {
                Close();
            }
            else
            {
                CheckKey();
            }
        }
    }

    void Close() => Close(eCLWork.none);

    /// <summary>
    /// FlagMenuClose is raised first and the menu state is turned off before the optional miss or
    /// home-back state is set. Deactivating this object last stops Update until OpenMenu is called
    /// again.
    /// </summary>
    void Close(eCLWork clWork)
    {
        FlagMenuClose = true;
        //ポーズタイトル解除
        TextMn.gameObject.SetActive(false);
        TextGuide.gameObject.SetActive(false);
        GameInfo.SetStateMenu(false);
        if (clWork == eCLWork.retry)
        {
            GameInfo.SetStateMiss();
        }
        else if (clWork == eCLWork.homeBack)
        {
            GameInfo.SetStateHomeBack();
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Must run before any key handling, because scSeCFUI is fetched lazily here and CheckKey plays
    /// sounds through it.
    /// </summary>
    public void OpenMenu()
    {
        GameInfo.SetStateMenu(true);
        if (scSeCFUI == null)
        {
            scSeCFUI = GetComponent<SeCtrlForUIProc>();
        }
        scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);
        gameObject.SetActive(true);
        // Moves the menu to the camera's x and y but keeps its own z, so it appears over whatever
        // the camera shows now.
        Vector3 newPos = Camera.main.transform.position;
        gameObject.transform.position = new Vector3(newPos.x, newPos.y, gameObject.transform.position.z);
        TextMn.gameObject.SetActive(true);
        if (isTitle)
        {
            TextMn.text = TXT_MENU_TITLE;
        }
        else if ((GameInfo.StageNum == GameInfo.SNum.Home) || (SysData.ThisData.NewStage < 2))
        {
            TextMn.text = TXT_MENU_HOME;
            flagHome = true;
        }
        else
        {
            TextMn.text = TXT_MENU_NORMAL;
            flagHome = false;
        }
        TextGuide.gameObject.SetActive(true);
        ImageOptBack.enabled = false;
        optSelector.enabled = false;
        keySelector.enabled = false;
        ImageSelectIconVU.enabled = false;
        ImageSelectIconVD.enabled = false;
        // The cursor goes back to the first row on every open, not to the last row used.
        InitSelectMenu();
        SetCursor();
        guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.menu);
        // Clears the flags so a close request from the previous session is not acted on again.
        FlagEnd = false;
        FlagMenuClose = false;
    }

    void CheckKey()
    {
        // This runs on the first frame after the options panel has closed. If that panel asked for
        // key configuration, the key-setting panel opens and sub-menu mode starts again.
        if (flagOptionEnd)
        {
            flagOptionEnd = false;
            if (optionCtrl.GetComponent<OptionProc>().flagKeyConf)
            {
                ImageOptBack.enabled = true;
                keySelector.enabled = true;
                keySetCtrl.GetComponent<KeySetProc>().OpenMenu();
                guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.setKey);
                flagSubMenu = true;
            }
        }
        else if (flagLoadGameEnd)
        {
            flagLoadGameEnd = false;
            if (loadGameCtrl.GetComponent<LoadGameCtrl>().flagNewGame)
            {
                ImageOptBack.enabled = true;
                optSelector.enabled = true;
                newGameCtrl.GetComponent<NewGameProc>().OpenMenu();
                guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.newGame);
                flagSubMenu = true;
            }
        }
        // Checked again because either branch above may have just reopened a sub-panel this frame.
        if (!flagSubMenu)
        {
            if (InfoKey.OnUp)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                DecSelectMenu();
                SetCursor();
            }
            else if (InfoKey.OnDown)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                IncSelectMenu();
                SetCursor();
            }
            else if (InfoKey.OnSelBtn || InfoKey.OnReturn)
            {
                Decision();
            }
            else if (InfoKey.OnRtnBtn || InfoKey.OnBtnD)
            {
                // In the title layout these buttons are ignored, so the title menu cannot be
                // dismissed by them.
                if (!isTitle)
                { 
                    scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
                    Close();
                }
            }
            else if (InfoKey.OnEsc)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
                Close();
            }
        }
    }

    /// <summary>
    /// Example: the four-row layout with home selected gives row 2, so ofs is -112 and the icon y
    /// becomes position.y + 230 - 112 = position.y + 118.
    /// </summary>
    void SetCursor()
    {
        // 移動量取得
        float ofs = GetValSelectMenu() * MOVEDIST_SELECT;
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
    /// Retry and home close at once with a state change. Option, credit and game start open a panel
    /// and enter sub-menu mode. Title asks GameProc to go back and then sets FlagEnd, so the next
    /// Update closes this menu.
    /// </summary>
    void Decision()
    {
        Menus cMenus;
        if (isTitle)
        {
            cMenus = selectMenuTitle;
        }
        else
        {
            cMenus = selectMenu;
        }
        if (cMenus == Menus.retry)
        {
            Close(eCLWork.retry);
        }
        else if (cMenus == Menus.option)
        {
            ImageOptBack.enabled = true;
            optSelector.enabled = true;
            optionCtrl.GetComponent<OptionProc>().OpenMenu(guideCtrl.GetComponent<MenuGuidePloc>());
            guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.option);
            flagSubMenu = true;
            // Marks that CheckKey must inspect the options panel once it closes.
            flagOptionEnd = true;
        }
        else if (cMenus == Menus.home)
        {
            Close(eCLWork.homeBack);
        }
        else  if (cMenus == Menus.title)
        {
            GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().TitleBack();
            FlagEnd = true;
        }
        else if (cMenus == Menus.credit)
        {
            ImageOptBack.enabled = true;
            // Credit sets no follow-up flag, so closing it just returns to this menu.
            creditCtrl.GetComponent<CreditProc>().OpenCredit();
            guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.credit);
            flagSubMenu = true;
        }
        else if (cMenus == Menus.gameExit)
        {
            // Application.Quit has no effect when run inside the Unity editor.
            Application.Quit();
        }
        else if (cMenus == Menus.gameStart)
        {
            ImageOptBack.enabled = true;
            optSelector.enabled = true;
            loadGameCtrl.GetComponent<LoadGameCtrl>().OpenLoadGame();
            guideCtrl.GetComponent<MenuGuidePloc>().SetText(MenuGuidePloc.StateKey.loadGame);
            flagSubMenu = true;
            // Marks that CheckKey must inspect the load-game panel once it closes.
            flagLoadGameEnd = true;
        }
    }

    void InitSelectMenu()
    {
        if (isTitle)
        {
            selectMenuTitle = Menus.gameStart;
        }
        else
        {
            selectMenu = Menus.retry;
        }
    }

    /// <summary>
    /// Steps down one row and wraps from the last row back to the first. Each layout lists only the
    /// items it shows.
    /// </summary>
    void IncSelectMenu()
    {
        if (isTitle)
        {
            switch (selectMenuTitle)
            {
                case Menus.gameStart:
                    selectMenuTitle = Menus.option;
                    break;
                case Menus.option:
                    selectMenuTitle = Menus.credit;
                    break;
                case Menus.credit:
                    selectMenuTitle = Menus.gameExit;
                    break;
                case Menus.gameExit:
                    selectMenuTitle = Menus.gameStart;
                    break;
            }
        }
        else
        {
            if (flagHome)
            {
                switch (selectMenu)
                {
                    case Menus.retry:
                        selectMenu = Menus.option;
                        break;
                    case Menus.option:
                        selectMenu = Menus.title;
                        break;
                    case Menus.title:
                        selectMenu = Menus.retry;
                        break;
                }
            }
            else
            {
                switch (selectMenu)
                {
                    case Menus.retry:
                        selectMenu = Menus.option;
                        break;
                    case Menus.option:
                        selectMenu = Menus.home;
                        break;
                    case Menus.home:
                        selectMenu = Menus.title;
                        break;
                    case Menus.title:
                        selectMenu = Menus.retry;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of IncSelectMenu: steps up one row and wraps from the first row to the last.
    /// </summary>
    void DecSelectMenu()
    {
        if (isTitle)
        {
            switch (selectMenuTitle)
            {
                case Menus.gameStart:
                    selectMenuTitle = Menus.gameExit;
                    break;
                case Menus.option:
                    selectMenuTitle = Menus.gameStart;
                    break;
                case Menus.credit:
                    selectMenuTitle = Menus.option;
                    break;
                case Menus.gameExit:
                    selectMenuTitle = Menus.credit;
                    break;
            }
        }
        else
        {
            if (flagHome)
            {
                switch (selectMenu)
                {
                    case Menus.retry:
                        selectMenu = Menus.title;
                        break;
                    case Menus.option:
                        selectMenu = Menus.retry;
                        break;
                    case Menus.title:
                        selectMenu = Menus.option;
                        break;
                }
            }
            else
            {
                switch (selectMenu)
                {
                    case Menus.retry:
                        selectMenu = Menus.title;
                        break;
                    case Menus.option:
                        selectMenu = Menus.retry;
                        break;
                    case Menus.home:
                        selectMenu = Menus.option;
                        break;
                    case Menus.title:
                        selectMenu = Menus.home;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Maps the active cursor to its row index, 0 to 3. Any value not in the current layout maps to
    /// row 0.
    /// </summary>
    float GetValSelectMenu()
    {
        return isTitle ? selectMenuTitle switch
        {
            Menus.gameStart => 0,
            Menus.option    => 1,
            Menus.credit    => 2,
            Menus.gameExit  => 3,
            _               => 0
        } : (flagHome ? selectMenu switch
        {
            Menus.retry     => 0,
            Menus.option    => 1,
            Menus.title     => 2,
            _               => 0
        } : selectMenu switch
        {
            Menus.retry     => 0,
            Menus.option    => 1,
            Menus.home      => 2,
            Menus.title     => 3,
            _               => 0
        });
    }

}
