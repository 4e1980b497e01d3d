/*
 * Runs the settings menu, used both on the title screen and in play depending on isTitle. OpenMenu
 * activates the object, centres it on the main camera, and draws the cursor and text. Each frame,
 * CheckKey moves the selection through the wrapping selectMenu property, changes the static Option
 * values, and redraws with SetCursor and SetText. Closing saves the options through SaveDataCtrl
 * and applies the fullscreen setting; choosing the key row sets flagKeyConf before closing. The
 * title skips the game-mode row, and either the key row or the button-type row is hidden depending
 * on Option.GamePadFlag.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionProc : MonoBehaviour
{
    public bool isTitle;

    public Text TextOpt;
    public Image selector;
    public Image selectIcon;

    private static readonly Vector2 INITPOS_SELECTOR = new Vector2(-60.0f, 195.0f);
    private static readonly Vector2 INITPOS_SELECTICON = new Vector2(-200.0f, 195.0f);
    /// <summary>
    /// Row labels are indexed by the menus values, so their order must match the enum; the trailing
    /// padding lines up the values drawn after each label.
    /// </summary>
    private static readonly string[] strCont = { "ゲームモード※\u3000\u3000      ", "スクリーンモード\u3000\u3000\u3000  ", "Volume BGM\u3000\u3000\u3000\u3000\u3000  ", "Volume SE\u3000 \u3000\u3000\u3000\u3000\u3000 ", "そうさデバイス※2\u3000\u3000\u3000 ", "ボタンタイプ\u3000\u3000\u3000\u3000\u3000  ", "キーせってい\u3000\u3000\u3000\u3000\u3000  " };
    /// <summary>
    /// Vertical step in UI units between rows; row n sits n times this below the first row.
    /// </summary>
    private const float MOVEDIST_SELECT = -46.0f;
    private enum menus
    {
        game = 0,
        screen,
        volBgm,
        volSe,
        device,
        btnType,
        key,
    };

    private const string TITLE_SET = "＜Settings＞ \u3000\u3000\u3000（←→で、設定）";
    private const string TITLE_SET2_HEAD = "＜Settings＞ \u3000\u3000\u3000（";
    private const string TITLE_SET2_FOOT = "で、きめる）";
    //キーコンフィグ
    public bool flagKeyConf { get; private set; }
    //サウンドのデバッグのために、
    public GameObject sampleSE;
    public GameObject FolderSE;
    //GameProc
    private GameProc scGameGP;
    //データ読み書きスクリプト
    private SaveDataCtrl scGameSave;
    //SE発行Script
    private SeCtrlForUIProc scSeCFUI;
    //メニュー選択ガイド
    private MenuGuidePloc scMenuGuide;

    //記録変数
    //メニュー選択中の配列に格納
    private menus selectMenuEnt;
    /// <summary>
    /// Wraps and skips rows on every assignment, including the ++ and -- in CheckKey. With
    /// GamePadFlag 0 the btnType row is hidden: moving down from device (4) gives 5, which is
    /// greater than the stored 4, so the selection jumps to key (6); moving up from key gives 5 and
    /// lands on device. Past either end the selection wraps, to screen on the title and to game in
    /// play. With a game pad the key row is hidden and btnType is the last row.
    /// </summary>
    private menus selectMenu
    {
        get
        {
            return selectMenuEnt;
        }
        set
        {
            if (isTitle == true)
            {
                if (Option.GamePadFlag == 0)
                {
                    if (value == menus.btnType)
                    {
                        if (value > selectMenuEnt)
                        {
                            selectMenuEnt = menus.key;
                        }
                        else
                        {
                            selectMenuEnt = menus.device;
                        }
                    }
                    else if (value > menus.key)
                    {
                        selectMenuEnt = menus.screen;
                    }
                    else if (value < menus.screen)
                    {
                        selectMenuEnt = menus.key;
                    }
                    else
                    {
                        selectMenuEnt = value;
                    }
                }
                else
                {
                    if (value > menus.btnType)
                    {
                        selectMenuEnt = menus.screen;
                    }
                    else if (value < menus.screen)
                    {
                        selectMenuEnt = menus.btnType;
                    }
                    else
                    {
                        selectMenuEnt = value;
                    }
                }
            }
            else
            {
                if (Option.GamePadFlag == 0)
                {
                    if (value == menus.btnType)
                    {
                        if (value > selectMenuEnt)
                        {
                            selectMenuEnt = menus.key;
                        }
                        else
                        {
                            selectMenuEnt = menus.device;
                        }
                    }
                    else if(value > menus.key)
                    {
                        selectMenuEnt = menus.game;
                    }
                    else if(value < menus.game)
                    {
                        selectMenuEnt = menus.key;
                    }
                    else
                    {
                        selectMenuEnt = value;
                    }
                }
                else
                {
                    if (value > menus.btnType)
                    {
                        selectMenuEnt = menus.game;
                    }
                    else if(value < menus.game)
                    {
                        selectMenuEnt = menus.btnType;
                    }
                    else
                    {
                        selectMenuEnt = value;
                    }
                }
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        //Script取得
        GameObject goGameController;
        // On the title there is no GameProc, so scGameGP stays null, and every use of it is
        // guarded by isTitle.
        if (isTitle)
        {
            goGameController = GameObject.Find("TitleCtrl");
        }
        else
        {
            goGameController = GameObject.FindGameObjectWithTag(NameTag.GameController);
            scGameGP = goGameController.GetComponent<GameProc>();
        }

        // Both branches must yield an object carrying SaveDataCtrl, which Close needs for saving.
        scGameSave = goGameController.GetComponent<SaveDataCtrl>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckKey();
    }

    /// <summary>
    /// Must run before the menu takes input, because it stores the guide and fetches the SE player
    /// that CheckKey uses on every key press. flagKeyConf is reset so that an earlier key-row
    /// choice does not carry over.
    /// </summary>
    public void OpenMenu(MenuGuidePloc _scMenuGuide)
    {
        scMenuGuide = _scMenuGuide;
        //SeCtrlForUIProc取得
        if (scSeCFUI == null)
        {
            scSeCFUI = GetComponent<SeCtrlForUIProc>();
        }

        scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);

        flagKeyConf = false;
        gameObject.SetActive(true);

        Vector3 cameraPos = Camera.main.transform.position;
        // Moves the object to the camera's x and y but keeps the object's own z.
        this.gameObject.transform.position = new Vector3(cameraPos.x, cameraPos.y, transform.position.z);

        SetCursor();

        TextOpt.gameObject.SetActive(true);
        SetText();
    }

    void Close()
    {
        // Options are saved before the screen mode is applied, and fullscreen is toggled only when
        // the stored choice differs from the current state.
        scGameSave.SaveOption();

        TextOpt.gameObject.SetActive(false);
        gameObject.SetActive(false);

        if (Option.FlagFullScreen != Screen.fullScreen)
        {
            Screen.fullScreen = !Screen.fullScreen;
        }
    }

    //キー操作
    void CheckKey()
    {
        // Only one action is handled per frame, checked in the order up, down, left, right,
        // select, back.
        if (InfoKey.OnUp) //カーソル上
        {
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
            selectMenu--;
            SetCursor();
            SetText();
        }
        else if (InfoKey.OnDown) //カーソル下
        {
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
            selectMenu++;
            SetCursor();
            SetText();
        }
        else if (InfoKey.OnLeft) //カーソル左
        {
            if (selectMenu == menus.game)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                // In play, changing the game mode also sets CharCtrl.FlagReInit; the title does
                // not set it.
                Option.ChangeGameMode(true);
                if (isTitle == false)
                {
                    CharCtrl.FlagReInit = true;
                }
                SetText();
            }
            else if (selectMenu == menus.screen)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                // Left and right both simply toggle the two-state settings.
                Option.FlagFullScreen = !Option.FlagFullScreen;
                SetText();
            }
            else if(selectMenu == menus.volBgm)
            {
                // Volume changes in steps of 5 without the menu select sound; in play, GameProc is
                // told to reapply the BGM volume at once.
                Option.VolumeBGM -= 5.0f;
                if (isTitle == false)
                {
                    scGameGP.SetBGMVolume();
                }
                SetText();
            }
            else if(selectMenu == menus.volSe)
            {
                Option.VolumeSE -= 5.0f;
                SetText();
                // Instead of the menu select sound, a sample SE object is spawned under FolderSE
                // so that the new SE volume can be heard.
                PlaySE();
            }
            else if (selectMenu == menus.device)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                // Changing the device resets key bindings through InfoKey.SetKeyDefault and
                // refreshes the guide, since the visible rows and button labels depend on
                // GamePadFlag.
                Option.GamePadFlag--;
                InfoKey.SetKeyDefault();
                SetText();
                scMenuGuide.SetText(MenuGuidePloc.StateKey.option);
            }
            else if (selectMenu == menus.btnType)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.SelectBtnRepFlag = !Option.SelectBtnRepFlag;
                SetText();
                scMenuGuide.SetText(MenuGuidePloc.StateKey.option);
            }
        }
        else if (InfoKey.OnRight) //カーソル右
        {
            if (selectMenu == menus.game)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.ChangeGameMode(false);
                if (isTitle == false)
                {
                    CharCtrl.FlagReInit = true;
                }
                SetText();
            }
            else if (selectMenu == menus.screen)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.FlagFullScreen = !Option.FlagFullScreen;
                SetText();
            }
            else if (selectMenu == menus.volBgm)
            {
                Option.VolumeBGM += 5.0f;
                if (isTitle == false)
                {
                    scGameGP.SetBGMVolume();
                }
                SetText();
            }
            else if(selectMenu == menus.volSe)
            {
                Option.VolumeSE += 5.0f;
                SetText();
                PlaySE();
            }
            else if (selectMenu == menus.device)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.GamePadFlag++;
                InfoKey.SetKeyDefault();
                SetText();
                scMenuGuide.SetText(MenuGuidePloc.StateKey.option);
            }
            else if (selectMenu == menus.btnType)
            {
                scSeCFUI.Play(SeCtrlForUIProc.SEs.Select);
                Option.SelectBtnRepFlag = !Option.SelectBtnRepFlag;
                SetText();
                scMenuGuide.SetText(MenuGuidePloc.StateKey.option);
            }
        }
        else if (InfoKey.OnSelBtn || InfoKey.OnReturn) //選択
        {
            // Select acts only on the key row: it marks flagKeyConf and closes without the close
            // sound, and on any other row it does nothing.
            if (selectMenu == menus.key)
            {
                flagKeyConf = true;
                Close();
            }
        }
        else if (InfoKey.OnRtnBtn || InfoKey.OnEsc) //閉じる
        {
            scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
            Close();
        }
    }

    void PlaySE()
    {
        Instantiate(sampleSE, FolderSE.transform);
    }

    void SetCursor()
    {
        // The title never shows the game row, so a game selection is moved to screen here as well.
        if(isTitle == true)
        {
            if(selectMenu == menus.game)
            {
                selectMenu = menus.screen;
            }
        }

        // Keyboard example: key is index 6, so -276 plus 46 gives -230, the same offset as index
        // 5, because the hidden btnType row leaves key drawn in that slot.
        float moveDist = (int)selectMenu * MOVEDIST_SELECT;
        if(Option.GamePadFlag == 0 && selectMenu == menus.key)
        {
            moveDist -= MOVEDIST_SELECT;
        }

        // Both cursor images are placed from the menu object's position plus fixed offsets, with
        // the icon 140 units left of the selector.
        float xpos = transform.position.x + INITPOS_SELECTICON.x;
        float ypos = transform.position.y + INITPOS_SELECTICON.y + moveDist;
        selectIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(xpos, ypos);

        xpos = transform.position.x + INITPOS_SELECTOR.x;
        ypos = transform.position.y + INITPOS_SELECTOR.y + moveDist;
        selector.GetComponent<RectTransform>().anchoredPosition = new Vector2(xpos, ypos);
    }

    void SetText()
    {
        // Line order must mirror the row offsets used by SetCursor: a header line, then one line
        // per row index.
        string text = "";

        text += GetTitleLineText() + World.RETURN;
        if(isTitle == true)
        {
            // The title leaves a blank line where the game row would be, so the remaining rows
            // keep their index positions.
            text += World.RETURN;
        }
        else
        {
            text += strCont[(int)menus.game] + Option.GetGameModeStr() + World.RETURN;
        }
        text += strCont[(int)menus.screen] + GetScreenStr() + World.RETURN;
        text += strCont[(int)menus.volBgm] + GetVolumeStr((int)Option.VolumeBGM) + World.RETURN;
        text += strCont[(int)menus.volSe] + GetVolumeStr((int)Option.VolumeSE) + World.RETURN;
        text += strCont[(int)menus.device] + GetDeviceStr() + World.RETURN;
        // Only one of the key and btnType rows is written, matching the row that the selectMenu
        // setter skips.
        if (Option.GamePadFlag == 0)
        {
            text += strCont[(int)menus.key] + World.RETURN;
        }
        else
        {
            text += strCont[(int)menus.btnType] + GetBtnTypeStr() + World.RETURN;
        }

        // A blank line separates the rows from the footnote text chosen by GetOutSideInfo.
        text += World.RETURN;

        text += GetOutSideInfo();

        TextOpt.text = text;
    }

    string GetScreenStr()
    {
        string retVal = "< ";
        if(Option.FlagFullScreen == true)
        {
            retVal += "フルスクリーン";
        }
        else
        {
            retVal += "ウィンドウ";
        }
        retVal += " >";

        return retVal;
    }

    /// <summary>
    /// Draws 21 slots for volumes 0 to 100 in steps of 5 and puts a bar at slot value/5. For
    /// example, 35 gives slot 7, so the output is seven dashes, a bar and thirteen dashes.
    /// </summary>
    string GetVolumeStr(int value)
    {
        string retVal = "<";
        int maxValue = 20;

        int viewValue = value / 5;

        for (int i = 0;i <= maxValue;i++)
        {
            if (i == viewValue)
            {
                retVal += "|";
            }
            else
            {
                retVal += "-";
            }
        }
        retVal += "> ";

        return retVal;
    }

    string GetDeviceStr()
    {
        string retVal = "< ";
        // Only GamePadFlag 1 selects the pad label; any other value shows the keyboard label.
        if (Option.GamePadFlag == 1)
        {
            retVal += "XBOXコントローラー";
        }
        else
        {
            retVal += "キーボード";
        }
        retVal += " >";

        return retVal;
    }

    string GetBtnTypeStr()
    {
        string retVal = "< ";

        if(Option.SelectBtnRepFlag == true)
        {
            retVal += "(A)きめる、(B)もどる";
        }
        else
        {
            retVal += "(A)もどる、(B)きめる";
        }
        retVal += " >";

        return retVal;
    }

    string GetTitleLineText()
    {
        string retVal = TITLE_SET;

        // With the key row selected, the header names Option.KeyBtnA between the two header parts
        // instead of showing TITLE_SET.
        if(selectMenu == menus.key)
        {
            retVal = TITLE_SET2_HEAD + Option.KeyBtnA.ToString() + TITLE_SET2_FOOT;
        }

        return retVal;
    }

    string GetOutSideInfo()
    {
        string retVal = "";

        // The device and button-type rows show three device notes. In play every other row shows
        // two game-mode notes, and on the title those rows show none.
        if(selectMenu == menus.device || selectMenu == menus.btnType)
        {
            retVal = "※2 " +
                Option.GetDeviceText(1) + World.RETURN +
                "　　" + Option.GetDeviceText(2) + World.RETURN +
                "　　" + Option.GetDeviceText(3);
        }
        else if(isTitle == false)
        {
            retVal = "※1 " +
                Option.GetModeText(1) + World.RETURN +
                "　　" + Option.GetModeText(2);
        }

        return retVal;
    }
}
