/*
 * Builds and runs one play area: it instantiates the background, the player, the objects and a
 * shuffled queue of FH prefabs from the current stage's AreaInfo. It then hands out FHs one at a
 * time with a NEXT preview, and drives the miss, home-back and goal sequence that picks the next
 * stage and area. Init must run first, to look up GameProc, SaveDataCtrl, the camera's ObjShake,
 * the eight StageData components and the Objects, FHs and Players containers. SetStage clears the
 * old area and calls InstStage. Update then runs CheckDRC and CheckNext each frame, and SetNextFH
 * until a goal sequence starts. Progress is read from and written to the shared GameInfo and
 * SysData state, and every finished sequence ends in GameProc.ChangeArea.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System;

public class StageProc : MonoBehaviour
{
    /// <summary>
    /// Stage count with Home at index 0, so the highest stage index is MAX_STAGE - 1 = 7, which
    /// WorkGoalCore treats as its own case when its last area is cleared.
    /// </summary>
    public static readonly int MAX_STAGE = 8;
    /// <summary>
    /// Stage index whose first full clear also records the character clear through
    /// Option.SetInfoClear and saves the options.
    /// </summary>
    public static readonly int NUM_END_STAGE = 5;

    /// <summary>
    /// Seconds of hit-stop after a miss, home-back or goal before the rings are spawned; counted
    /// with unscaled time in WorkGoal.
    /// </summary>
    private static readonly float TIME_HITSTOP = 0.15f;
    /// <summary>
    /// Seconds WorkGoalCore waits after the hit-stop before changing area. TIME_GOAL_LONG replaces
    /// it on a stage's last area, giving 0.15 + 1.5 = 1.65 s in total instead of 0.15 + 0.5 = 0.65
    /// s.
    /// </summary>
    private static readonly float TIME_GOAL = 0.5f;
    private static readonly float TIME_GOAL_LONG = 1.5f;

    private static readonly Vector3 POS_IMG_NEXT = new Vector3(4.75f, 2.5f, 0.0f);  //NEXTの表示位置
    /// <summary>
    /// Delay in seconds, counted on scaled time, between a placed FH and SetNextFH spawning the
    /// next one.
    /// </summary>
    private static readonly float TIME_NEXT_FH = 0.5f;
    /// <summary>
    /// SetNextFH only spawns the next FH while the player's y is below this value.
    /// </summary>
    private static readonly float POS_RIM_TOP_CHAT = 2.75f;    //図面トップ表示位置(表示領域範囲：2.5f 〜 -1.0f y座標)

    //public関数・変数
    public GameObject dirCanvas;    //表示用Canvas
    public GameObject goImgNext;    //表示用NEXTプレハブ
    public GameObject goDropFHIcon;    //表示用アイテムアイコンプレハブ
    public GameObject goImgEmpty;    //表示用用空図面プレハブ
    public GameObject goObjEnding;  //Endingオブジェクト
    public GameObject char_sch;     //lemmingのプレハブ
    public GameObject char_kha;     //kyohaのプレハブ
    public GameObject char_myu;     //mayuのプレハブ
    public GameObject char_rga;     //ringoのプレハブ

	private GameProc scGameProc;
    private SaveDataCtrl scGameSave;

    //clrイメージコントロール
    private ClrCtrl scClrCtrl;

    //NEXTプレハブコントローラ取得用
    private NextCtrl scNextCtrl;

    //StageData
    private StageData00 scStageData00;
    private StageData01 scStageData01;
    private StageData02 scStageData02;
    private StageData03 scStageData03;
    private StageData04 scStageData04;
    private StageData05 scStageData05;
    private StageData06 scStageData06;
    private StageData07 scStageData07;

    //カメラobj取得用
    private ObjShake scOSbjShake;

    /// <summary>
    /// Set by InstStage; SetNextFH reads its y every frame, so Update must not run before an area
    /// has been built.
    /// </summary>
    private Transform tfPlayer;
    private Transform tfObjects;
    private Transform tfFHs;

    private Transform tfPlayers;

    //private
    private List<AreaInfo.ObjInfo> listFH = new List<AreaInfo.ObjInfo>();
    /// <summary>
    /// posStartFH is the spawn point for every FH of the area and is replaced from
    /// AreaInfo.PosStartFH in InstStage.
    /// </summary>
    private Vector3 posStartFH = AreaInfo.POS_START_FH_DEF;
    /// <summary>
    /// Index of the next entry to take from listFH; CreateFH increments it after each spawn and
    /// resets it to 0 when the list is reshuffled.
    /// </summary>
    private int countFHs = 0;   

    /// <summary>
    /// Read by CheckDRC to choose the control target, and by the FH methods, where OnlyChar
    /// disables the FH queue.
    /// </summary>
    private AreaInfo.eKindArea kindArea = AreaInfo.eKindArea.OnlyChar;
    /// <summary>
    /// Records which sequence WorkGoal is finishing (Miss, HomeBack or Goal), so it knows which
    /// rings to spawn once the hit-stop ends.
    /// </summary>
    private GameInfo.States stateClear = GameInfo.States.Miss;


    private GameObject goTroubleshooter;            //プレイヤー化けもの

    private GameObject my_back;                 //背景
    private Transform tfBackB;                  //背景Bポジション
    private Transform tfBackC;                  //背景Cポジション

    private GameObject goPL;                    //プレイヤープレハブ
    private GameObject goGOAL;                  //ゴールプレハブ

    /// <summary>
    /// A prefab reference taken from listFH, not an instance; SetFHGO and SetNext each instantiate
    /// their own copy of it.
    /// </summary>
    private GameObject goNextFH;                //次の図面
    private GameObject goImgNextFH;             //次の図面の表示用
    private GameObject goMyImgNext;             //表示用NEXT
    private GameObject goMyDropFHIcon;          //スタート位置の図面アイコン(固定の為、クラス変数とする)

    private BackCtrl scMyBack;                  //背景制御クラス

    //制御用フラグ
    private bool flagStartArea = false;
    /// <summary>
    /// flagMiss and flagHomeBack stay set until the next SetStage resets them, so WorkGoalCore and
    /// ChackAndSetStartEvent can see how the last area ended. flagGoal marks that a sequence has
    /// begun and stops SetNextFH.
    /// </summary>
    private bool flagMiss = false;
    private bool flagHomeBack = false;
    private bool flagGoal = false;

    //タイマーカウンター
    private float timerGoal = 0.0f;
    private float timerHitStop = 0.0f;
    private float timerNextFH = 0.0f;

    //オブジェクト、図面有効無効
    private bool flagNextFH = false;

    //プロパティ
    private bool flagLastArea
    {
        // True once AreaNum reaches the stage's last area index. With CountArea 4, for example,
        // area 3 gives 3 >= 3. Home and any stage outside Stage1 to Stage7 always count as the
        // last area.
        get
        {
            bool result = false;
            if (GameInfo.StageNum == GameInfo.SNum.Stage1)
            {
                result = GameInfo.AreaNum >= StageData01.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage2)
            {
                result = GameInfo.AreaNum >= StageData02.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
            {
                result = GameInfo.AreaNum >= StageData03.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
            {
                result = GameInfo.AreaNum >= StageData04.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
            {
                result = GameInfo.AreaNum >= StageData05.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage6)
            {
                result = GameInfo.AreaNum >= StageData06.CountArea - 1;
            }
            else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
            {
                result = GameInfo.AreaNum >= StageData07.CountArea - 1;
            }
            else
            {
                result = true;
            }
            return result;
        }
    }

    /// <summary>
    /// Must run before SetStage; every lookup here fills a field that the other methods use without
    /// a null check.
    /// </summary>
    public void Init()
    {
        GameObject gameController_obj = GameObject.FindGameObjectWithTag(NameTag.GameController);
        scGameProc = gameController_obj.GetComponent<GameProc>();
        scGameSave = gameController_obj.GetComponent<SaveDataCtrl>();

        scOSbjShake = Camera.main.gameObject.GetComponent<ObjShake> ();
        scClrCtrl = GetComponent<ClrCtrl>();
        scStageData00 = GetComponent<StageData00>();
        scStageData01 = GetComponent<StageData01>();
        scStageData02 = GetComponent<StageData02>();
        scStageData03 = GetComponent<StageData03>();
        scStageData04 = GetComponent<StageData04>();
        scStageData05 = GetComponent<StageData05>();
        scStageData06 = GetComponent<StageData06>();
        scStageData07 = GetComponent<StageData07>();

		//プレイヤー化けもの
        switch (SysData.GetTroubleshooter())
        {
            case Option.eTroubleshooter.sachi: goTroubleshooter = char_sch; break;
            case Option.eTroubleshooter.kyoha: goTroubleshooter = char_kha; break;
            case Option.eTroubleshooter.mayu: goTroubleshooter = char_myu; break;
            case Option.eTroubleshooter.ringo: goTroubleshooter = char_rga; break;
            default: goTroubleshooter = char_sch; break;
        }

        scStageData00.InitStage(goTroubleshooter);
        scStageData01.InitStage(goTroubleshooter);
        scStageData02.InitStage(goTroubleshooter);
        scStageData03.InitStage(goTroubleshooter);
        scStageData04.InitStage(goTroubleshooter);
        scStageData05.InitStage(goTroubleshooter);
        scStageData06.InitStage(goTroubleshooter);
        scStageData07.InitStage(goTroubleshooter);

        tfObjects = transform.Find("Objects");
        tfFHs = transform.Find("FHs");
        tfPlayers = transform.Find("Players"); //全てのプレイヤーオブジェクトがここにインスタンス化される
    }

    // Update is called once per frame
    void Update()
    {
        // CheckNext runs before SetNextFH in the same frame, so a goal that starts this frame
        // already blocks FH spawning through flagGoal.
        CheckDRC();
        CheckNext();

        if (!flagGoal)
        {
            SetNextFH();
        }
    }

    /// <summary>
    /// Runs its body once per area, because SetStage clears flagStartArea. Character areas
    /// (OnlyChar, StartChar) force control onto the character with a zoomed camera; all other kinds
    /// force it onto the FH with the default camera. ChangeControlTgt is only called when the
    /// target is wrong, because it toggles.
    /// </summary>
    public void CheckDRC()
    {
        if (!flagStartArea)
        {
            if (kindArea == AreaInfo.eKindArea.OnlyChar || kindArea == AreaInfo.eKindArea.StartChar)
            {
                if (GameInfo.ControlTgt == GameInfo.CTgt.FH)
                {
                    GameInfo.ChangeControlTgt();
                    scGameProc.SetCmrMode(CmrCtrl.CameraMode.PlayerZoom);
                }
            }
            else
            {
                if (GameInfo.ControlTgt == GameInfo.CTgt.Char)
                {
                    GameInfo.ChangeControlTgt();
                    scGameProc.SetCmrMode(CmrCtrl.CameraMode.Default);
                }
            }
            flagStartArea = true;
        }
    }

    public void CheckNext()
    {
        // A miss or a home-back starts the sequence here and sets flagGoal. If SetStateGoal leaves
        // State at Goal, later frames reach WorkGoal and skip its start block.
        if (GameInfo.State == GameInfo.States.Miss)
        {
            flagMiss = true;
            stateClear = GameInfo.States.Miss;
            // All timers in this sequence use unscaled time, so they keep counting whatever
            // Time.timeScale is.
            timerGoal = TIME_GOAL;
            scGameProc.ClrAllMsg();
            GameInfo.FlagKuragari = false;
            GameInfo.SetStateGoal();

            //SE,バイブ
            scGameProc.PlaySE(SeCtrlForGP.SEs.Miss);
            scOSbjShake.DamegeShake(ObjShake.Impacts.low);

            World.SetPose(true);
            timerHitStop = TIME_HITSTOP;
            flagGoal = true;
        }
        else if(GameInfo.State == GameInfo.States.HomeBack)
        {
            flagHomeBack = true;
            stateClear = GameInfo.States.HomeBack;
            timerGoal = TIME_GOAL;
            scGameProc.ClrAllMsg();
            GameInfo.FlagKuragari = false;
            GameInfo.SetStateGoal();

            //SE
            scGameProc.PlaySE(SeCtrlForGP.SEs.GetSheep);

            World.SetPose(true);
            timerHitStop = TIME_HITSTOP;
            flagGoal = true;
        }
        else if (GameInfo.State == GameInfo.States.Goal)
        {
            WorkGoal();
        }
    }

    /// <summary>
    /// Runs in three phases across frames: a start block for an ordinary goal, a hit-stop countdown
    /// that ends by hiding the player and spawning rings, and then WorkGoalCore each frame until
    /// timerGoal runs out.
    /// </summary>
    private void WorkGoal()
    {
        if (!flagGoal)
        {
            timerGoal = TIME_GOAL;
            stateClear = GameInfo.States.Goal;
            scGameProc.ClrAllMsg();

            //SE,バイブ
            scGameProc.PlaySE(SeCtrlForGP.SEs.GetSheep);
            scOSbjShake.DamegeShake(ObjShake.Impacts.low);

            World.SetPose(true);
            timerHitStop = TIME_HITSTOP;
            flagGoal = true;
        }
        else if (timerHitStop > 0.0f)
        {
            // Only the frame where the timer crosses zero spawns the rings; the next frame falls
            // through to WorkGoalCore.
            timerHitStop -= Time.unscaledDeltaTime;
            if (timerHitStop <= 0.0f)
            {
                if (stateClear == GameInfo.States.Miss)
                {
                    goPL.SetActive(false);
                    Instantiate(scClrCtrl.GetGOMissRing(), goPL.transform.position, Quaternion.identity, tfObjects);
                }
                else if (stateClear == GameInfo.States.HomeBack)
                {
                    goPL.SetActive(false);
                    Instantiate(scClrCtrl.GetGOClearRing(), goPL.transform.position, Quaternion.identity, tfObjects);
                }
                else
                {
                    // On a stage's final area the wait after the hit-stop is lengthened and the
                    // clear image and stage-clear sound are added.
                    if (flagLastArea)
                    {
                        timerGoal = TIME_GOAL_LONG;
                        scClrCtrl.SetClrImage();
                        scGameProc.PlaySE(SeCtrlForGP.SEs.ClearStage);
                    }
                    goPL.SetActive(false);
                    goGOAL.SetActive(false);
                    // A goal spawns one ring at the player and one at goGOAL, so goGOAL must point
                    // to a live object by this time.
                    GameObject clearRing = scClrCtrl.GetGOClearRing();
                    Instantiate(clearRing, goPL.transform.position, Quaternion.identity, tfObjects);
                    Instantiate(clearRing, goGOAL.transform.position, Quaternion.identity, tfObjects);
                }
            }
        }
        else
        {
            WorkGoalCore();
        }
    }

    /// <summary>
    /// When timerGoal runs out, this picks the next stage and area, saves, and changes area. After
    /// a miss neither main branch runs, StageNum and AreaNum keep their values, and ChangeArea
    /// reloads the same area.
    /// </summary>
    private void WorkGoalCore()
    {
        timerGoal -= Time.unscaledDeltaTime;    //これはゴール位置でエリアクリア画像の表示をしているだけ

        if (timerGoal <= 0.0f)
        {
            if (flagHomeBack)
            {
                GameInfo.SetStageNum(GameInfo.SNum.Home);
                // A home-back goes to Home at the area stored in the HomeArea flag.
                GameInfo.SetAreaNum(SysData.GetFlags(SysData.eFlags.HomeArea));
            }
            else if (!flagMiss)
            {
                // A coin counts only if FlagCoinGet is set when the goal is reached; ClearStage
                // resets the flag for every area.
                if (GameInfo.FlagCoinGet)
                {
                    SysData.AddCoins((int)GameInfo.StageNum, GameInfo.AreaNum);
                }

                if (SysData.GetMemory() == MemImgCtrl.EnMem.mem10Imt)
                {
                    SysData.AddImtCs((int)GameInfo.StageNum, GameInfo.AreaNum);
                }

                if (!flagLastArea)
                {
                    GameInfo.SetAreaNum(GameInfo.AreaNum + 1);
                    // Example: clearing area 2 of stage 3 while NewStage is 3 and NewArea is 2
                    // moves AreaNum to 3 and raises NewArea to 3. Replaying an older stage leaves
                    // the progress untouched.
                    if ((int)GameInfo.StageNum == SysData.ThisData.NewStage && SysData.ThisData.NewArea < GameInfo.AreaNum)
                    {
                        SysData.ThisData.NewArea = GameInfo.AreaNum;
                    }
                }
                else
                {
                    // First clear of stage 5 (NUM_END_STAGE): progress moves to stage 6, the
                    // character clear is saved in the options, and play returns to Home.
                    if ((int)GameInfo.StageNum == SysData.ThisData.NewStage && (int)GameInfo.StageNum == NUM_END_STAGE)
                    {
                        //回帰用にセットする SetStageNum(SysData.ThisData.NewStage)にするとloadInfoで最初に求められる数値で回帰時に使用できない
                        GameInfo.SetStageNumSfaSele(GameInfo.SNum.Home);

                        SysData.ThisData.NewStage = (int)GameInfo.StageNum + 1;
                        SysData.ThisData.NewArea = 0;

                        Option.SetInfoClear(SysData.GetTroubleshooter());
                        scGameSave.SaveOption();

                        GameInfo.SetStageNum(GameInfo.SNum.Home);
                        GameInfo.SetAreaNum(SysData.GetFlags(SysData.eFlags.HomeArea));
                    }
                    else if ((int)GameInfo.StageNum != MAX_STAGE - 1)
                    {
                        //回帰用にセットする
                        GameInfo.SetStageNumSfaSele(GameInfo.SNum.Home);

                        // Progress advances only when the stage just cleared is the newest one.
                        // Clearing stage 4 that way also sets the HomeArea flag to 1 before it is
                        // read two lines later, so Home opens at area 1.
                        if ((int)GameInfo.StageNum == SysData.ThisData.NewStage)
                        {
                            if (SysData.ThisData.NewStage == 4)
                            {
                                SysData.SetFlags(SysData.eFlags.HomeArea, 1);
                            }
                            SysData.ThisData.NewStage = (int)GameInfo.StageNum + 1;
                            SysData.ThisData.NewArea = 0;
                        }

                        GameInfo.SetStageNum(GameInfo.SNum.Home);
                        GameInfo.SetAreaNum(SysData.GetFlags(SysData.eFlags.HomeArea));

                    }
                    else if ((int)GameInfo.StageNum == MAX_STAGE - 1)
                    {
                        // Clearing stage 7 always sets NewStage to 8 and returns to Home, without
                        // the newest-stage check used for the other stages.
                        SysData.ThisData.NewStage = (int)GameInfo.StageNum + 1;
                        SysData.ThisData.NewArea = 0;
                        GameInfo.SetStageNum(GameInfo.SNum.Home);
                        GameInfo.SetAreaNum(SysData.GetFlags(SysData.eFlags.HomeArea));
                    }
                    else
                    {
                        GameInfo.SetGameClear();
                    }
                }
            }

            // Saving before ChangeArea stores the progress changes made above.
            scGameProc.SaveData();
            GameInfo.FlagKuragari = false;
            scGameProc.ChangeArea((int)GameInfo.StageNum, GameInfo.AreaNum);
        }
    }

    /// <summary>
    /// With the ending flag set, this clears the area and spawns only the ending object. Otherwise
    /// it builds the area for the given stage and area. If no AreaInfo exists, it resets the camera
    /// and returns to the title screen.
    /// </summary>
    public void SetStage(int indexS, int indexA)
    {
        scGameProc.SetActiveRimTop(false);

        if (GameInfo.FlagEnding)
        {
            scClrCtrl.ClrAllImage();
            scGameProc.SetMemImg(MemImgCtrl.EnMem.mem00None);
            ClearStage();

            Instantiate(goObjEnding, Vector2.zero, Quaternion.identity, tfObjects);
        }
        else
        {
            GameInfo.SetStageNum(indexS);
            GameInfo.SetAreaNum(indexA);

            ReSetStageData();   //このクラスで管理する
            // This has to run before flagMiss and flagHomeBack are reset below, because it skips
            // story events after a miss or a home-back. When an event starts, the world is not
            // unposed and the state is not set to Game here.
            if (!ChackAndSetStartEvent(indexS, indexA))
            {
                World.SetPose(false);
                GameInfo.SetState(GameInfo.States.Game);
            }

            // The reset of per-area flags and counters lets CheckDRC run again and lets the FH
            // queue start from index 0.
            scClrCtrl.ClrAllImage();
            ClearStage();
            flagMiss = false;
            flagHomeBack = false;
            flagGoal = false;
            countFHs = 0;
            flagStartArea = false;


            // The NEXT prefab is created after ClearStage, because ClearStage destroys every child
            // of tfFHs.
            goMyImgNext = Instantiate(goImgNext, POS_IMG_NEXT, Quaternion.identity, tfFHs);
            goMyImgNext.SetActive(false);
            scNextCtrl = goMyImgNext.GetComponent<NextCtrl>();

            scGameProc.SetMemImg(SysData.GetMemory());

            scGameProc.ClrAllMsg();
            bool flagCreateStage = InstStage();
            if (!flagCreateStage)
            {
                scGameProc.SetCmrMode(CmrCtrl.CameraMode.Default);
                World.SetPose(false);
                GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>().TitleBack();
            }
        }
    }

    /// <summary>
    /// Returns false only when GetAreaInfo finds no AreaInfo for the current stage and area.
    /// Otherwise it creates the background, the player, the objects and, unless the FH type is
    /// None, the FH icon and the first FH.
    /// </summary>
    private bool InstStage()
    {
        bool flagCreateStage = true;

        AreaInfo myArea = GetAreaInfo();
        if (myArea != null)
        {
            kindArea = myArea.Kind;
            fhType = myArea.FHType;
            posStartFH = myArea.PosStartFH;

            //背景インスタンス
            my_back = Instantiate(myArea.Backs.Go);
            scMyBack = my_back.GetComponent<BackCtrl>();
            GetTFBacks();

            // Both counters restart at 0 for each area. The object counter numbers the ObjData of
            // each object in list order; the FH counter is shared by FH instances and empty NEXT
            // images.
            counterOILforObj = 0;
            counterOILforFH = 0; //C#のint初期はNULLではなく、０になる 0

            //プレイヤーインスタンス
            AreaInfo.ObjInfo objInfoChar = myArea.CharInfo;
            // The player always gets ObjData index 0, which is the same index the first object in
            // ListObj receives.
            goPL = Instantiate(objInfoChar.Go, new Vector3(objInfoChar.PosX, objInfoChar.PosY), Quaternion.identity, tfPlayers);
            goPL.GetComponent<ObjData>().InitData(0, objInfoChar.PosX, objInfoChar.PosY, objInfoChar.Asymmetry, objInfoChar.FlagLeft);
            goPL.GetComponent<CharCtrl>().SetTfPLs(tfPlayers);
            tfPlayer = goPL.transform;

            //ゴール、オブジェクトインスタンス
            bool flagSet = false;
            // An object whose ObjData.SyncBack names BackB or BackC is parented to that background
            // layer when the layer exists, and to tfObjects otherwise. goGOAL ends up pointing at
            // the last object in ListObj unless SetGoGoal replaces it later.
            foreach (AreaInfo.ObjInfo objInfo in myArea.ListObj)
            {
                flagSet = false;
                ObjData my_obj_data = objInfo.Go.GetComponent<ObjData>();
                if (my_obj_data.SyncBack != ObjData.SyncBacks.None)
                {
                    if (tfBackB != null && my_obj_data.SyncBack == ObjData.SyncBacks.BackB)
                    {
                        goGOAL = Instantiate(objInfo.Go, new Vector3(objInfo.PosX, objInfo.PosY), Quaternion.identity, tfBackB);
                        flagSet = true;
                    }
                    else if (tfBackC != null && my_obj_data.SyncBack == ObjData.SyncBacks.BackC)
                    {
                        goGOAL = Instantiate(objInfo.Go, new Vector3(objInfo.PosX, objInfo.PosY), Quaternion.identity, tfBackC);
                        flagSet = true;
                    }
                }
                if (!flagSet)
                {
                    goGOAL = Instantiate(objInfo.Go, new Vector3(objInfo.PosX, objInfo.PosY), Quaternion.identity, tfObjects);
                }
                goGOAL.GetComponent<ObjData>().InitData(counterOILforObj, objInfo.PosX, objInfo.PosY, objInfo.Asymmetry, objInfo.FlagLeft);
                counterOILforObj++;
            }

            //starts
            if (fhType == AreaInfo.eAreaFHType.None)
            {
                // With no FHs the area runs in the empty-FH mode handled in the else branch of
                // SetNextFH.
                GameInfo.SetFlagEmptyFH(true);
            }
            else
            {
                GameInfo.SetFlagEmptyFH(false);

                //スタート図面の表示 初期値で表示する
                goMyDropFHIcon = Instantiate(goDropFHIcon,
                    new Vector3(myArea.PosStartFH.x, myArea.PosStartFH.y - 0.5f),
                    Quaternion.identity, tfFHs);

                // Kept hidden until SetNext(true) shows it together with the NEXT preview.
                goMyDropFHIcon.SetActive(false);

                // OnlyChar areas get the icon and rim top but no FH queue, because CreateFH1st and
                // CreateFH do nothing for that kind.
                if (kindArea != AreaInfo.eKindArea.OnlyChar)
                {
                    ShuffleListFH();
                    CreateFH1st();
                }
                scGameProc.SetActiveRimTop(true);
            }
            //ends
        }
        else
        {
            flagCreateStage = false;
        }
        return flagCreateStage;
    }

    /// <summary>
    /// Takes listFH[0] as the first prefab and sets countFHs to 1, so CreateFH spawns it and
    /// previews listFH[1]. An empty list spawns nothing.
    /// </summary>
    public void CreateFH1st()
    {
        if (kindArea != AreaInfo.eKindArea.OnlyChar)
        {
            if (listFH.Count > 0)
            {
                goNextFH = listFH[countFHs].Go;
                countFHs++;
                CreateFH();
            }
        }
    }

    //矢印ボタンセット
    public void SetNextFH()
    {
        // With FHs available, the next one is spawned TIME_NEXT_FH seconds after the current FH is
        // placed, once it has left the rim top and the player is below POS_RIM_TOP_CHAT. While
        // these conditions are false the countdown pauses and later resumes where it stopped.
        if (!GameInfo.FlagEmptyFH)
        { 
            //どこでも置けるように
            if (GameInfo.FlagSetFH && !GameInfo.FlagInRimTopFH && tfPlayer.position.y < POS_RIM_TOP_CHAT )
            {
                if (flagNextFH)
                {
                    if (timerNextFH <= 0.0f)
                    {
                        flagNextFH = false;
                        CreateFH();
                    }
                    else
                    {
                        // Scaled time is used here, unlike the goal timers.
                        timerNextFH -= Time.deltaTime;
                    }
                }
                else
                {
                    timerNextFH = TIME_NEXT_FH;
                    flagNextFH = true;
                }
            }
        }
        else
        {
            if (GameInfo.ControlTgt == GameInfo.CTgt.FH)
            {
                if (kindArea == AreaInfo.eKindArea.OnlyChar || GameInfo.FlagSetFH)
                {
                    // In empty-FH mode, each press of down, left, right, B or C while the FH is
                    // controlled spawns a new empty image at the NEXT position.
                    if (InfoKey.OnDown || InfoKey.OnLeft || InfoKey.OnRight || InfoKey.OnBtnB || InfoKey.OnBtnC)
                    {
                        GameObject my_go_img_change_fh = Instantiate(goImgEmpty, POS_IMG_NEXT, Quaternion.identity, tfFHs);
                        Renderer rend = my_go_img_change_fh.GetComponent<Renderer>();
                        if (rend != null)
                        {
                            // Each image gets a higher sortingOrder, so newer images draw over
                            // older ones; ClearFHs removes them with the other FH children.
                            rend.sortingOrder = counterOILforFH;
                            counterOILforFH++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns goNextFH and advances the queue. Trace for 3 entries: after CreateFH1st it spawns [0]
    /// and previews [1] with count 2, then spawns [1] and previews [2] with count 1. On the third
    /// call countFHs is 3, so it spawns [2] and then either reshuffles and previews the new [0]
    /// (any type but Single) or sets the empty-FH flag and hides NEXT (Single).
    /// </summary>
    public void CreateFH()
    {
        if (kindArea != AreaInfo.eKindArea.OnlyChar)
        {
            bool flagSetFH = false;
            bool flagShuffle = false;
            if (countFHs >= listFH.Count)
            {
                if (!GameInfo.FlagEmptyFH)
                {
                    SetFHGO();
                }

                // Every FH type except Single wraps around through a fresh shuffle, so those areas
                // never run out of FHs.
                if (GetAreaInfo().FHType != AreaInfo.eAreaFHType.Single)
                {
                    ShuffleListFH();
                    countFHs = 0;
                    goNextFH = listFH[countFHs].Go;
                    countFHs++;
                    flagShuffle = true;
                }
                else
                {
                    GameInfo.SetFlagEmptyFH(true);
                }
            }
            else
            {
                flagSetFH = true;
            }

            if (flagSetFH)
            {
                SetFHGO();
                goNextFH = listFH[countFHs].Go;
                SetNext(true);
                countFHs++;
            }
            else if (flagShuffle)
            {
                SetNext(true);
            }
            else
            {
                SetNext(false);
            }
        }
    }

    /// <summary>
    /// The instance is placed at posStartFH, while ObjData is given the same point raised by the
    /// prefab's initOffsetPosY. It is then registered with GameInfo as the FH to control.
    /// </summary>
    public void SetFHGO()
    {
        float initOffsetY = goNextFH.GetComponent<FHCtrl>().initOffsetPosY;
        var my_go_fh = Instantiate(goNextFH, posStartFH, Quaternion.identity, tfFHs);
        my_go_fh.GetComponent<ObjData>().InitData(counterOILforFH, posStartFH.x, posStartFH.y + initOffsetY, true, false);
        counterOILforFH++;
        // The name suffix uses the counter after its increment, so the first FH gets ObjData index
        // 0 and suffix 1.
        my_go_fh.name = my_go_fh.name + counterOILforFH.ToString(); //インスタンスされると同じ名前のオブジェクトが出来る

        GameInfo.SetTfCtrlFH(my_go_fh.transform);
    }

    /// <summary>
    /// true rebuilds the NEXT preview from goNextFH and shows the remaining count; false removes
    /// the preview, hides NEXT and the FH icon, and sets GameInfo.CountFH to 0. goMyImgNext,
    /// scNextCtrl and goMyDropFHIcon must already exist from SetStage and InstStage.
    /// </summary>
    public void SetNext(bool flagSet)
    {
        if (flagSet)
        {
            if (goImgNextFH != null)
            {
                // DestroyImmediate removes the old preview before the new one is created at the
                // same position in this frame.
                DestroyImmediate(goImgNextFH);
            }

            //図面ミニキャラ表示
            goImgNextFH = Instantiate(goNextFH, POS_IMG_NEXT, Quaternion.identity, tfFHs);
            goImgNextFH.GetComponent<FHCtrl>().SetNextMode();
            goMyImgNext.SetActive(true);

            if (fhType == AreaInfo.eAreaFHType.Loop)
            {
                scNextCtrl.SetNum(NextCtrl.NUM_INF);
                GameInfo.CountFH = GameInfo.NUM_MUGEN;
            }
            else
            {
                // This counts entries not yet spawned, including the previewed one. With 3
                // entries, the call made while countFHs is 1 shows 3 - 1 = 2.
                int num = listFH.Count - countFHs;
                scNextCtrl.SetNum(num);
                GameInfo.CountFH = num;
            }
            goMyDropFHIcon.SetActive(true);
        }
        else
        {
            if (goImgNextFH != null)
            {
                DestroyImmediate(goImgNextFH);
            }
            goMyImgNext.SetActive(false);
            goMyDropFHIcon.SetActive(false);
            GameInfo.CountFH = 0;
        }
    }

    /// <summary>
    /// Removes the background (and any objects parented to its layers), every child of Objects, FHs
    /// and Players, and resets the coin flag for the next area.
    /// </summary>
    public void ClearStage()
    {
        if (my_back != null)
        {
            DestroyImmediate(my_back);
            scMyBack = null;
        }

        if (tfObjects != null)
        {
            int j = tfObjects.childCount;
            for (var i = 0; i < j; i++)
            {
                // childCount is read once and child 0 is removed each pass; this works because
                // DestroyImmediate detaches the child at once, whereas a deferred Destroy would
                // return the same child again.
                DestroyImmediate(tfObjects.GetChild(0).gameObject);
            }
        }

        ClearFHs();

        if (tfPlayers != null)
        {
            int j = tfPlayers.childCount;
            for (var i = 0; i < j; i++)
            {
                DestroyImmediate(tfPlayers.GetChild(0).gameObject);
            }
        }

        GameInfo.SetFlagCoinGet(false);
    }

    public void ClearFHs()
    {
        if (tfFHs != null)
        {
            int j = tfFHs.childCount;
            for (var i = 0; i < j; i++)
            {
                DestroyImmediate(tfFHs.GetChild(0).gameObject);
            }
        }

        GameInfo.SetFlagSetFH(false);
    }

    /// <summary>
    /// Rebuilds listFH as a random permutation of the area's ListFH. Each pass picks an index in
    /// [0, Count), because the integer Random.Range excludes its maximum, and removes that entry
    /// from a copy, so the source list stays unchanged.
    /// </summary>
    public void ShuffleListFH()
    {
        listFH.Clear();

        List<AreaInfo.ObjInfo> listFHWk = new List<AreaInfo.ObjInfo>(GetAreaInfo().ListFH);
        if (listFHWk != null)
        {
            while (listFHWk.Count > 0)
            {
                int indexOut = UnityEngine.Random.Range(0, listFHWk.Count);
                listFH.Add(listFHWk[indexOut]);
                listFHWk.RemoveAt(indexOut);
            }
        }
    }

    /// <summary>
    /// Returns null when the stage matches none of the branches or AreaNum is past the end of that
    /// stage's AreaDataList; InstStage then reports failure.
    /// </summary>
    private AreaInfo GetAreaInfo()
    {
        AreaInfo myAreaInfo = null;

        if (GameInfo.StageNum == GameInfo.SNum.Home)  //Home は0なので、"SNum"を追加する
        {
            if (GameInfo.AreaNum < scStageData00.AreaDataList.Count)
            {
                myAreaInfo = scStageData00.AreaDataList[GameInfo.AreaNum];
            }
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            if (GameInfo.AreaNum < scStageData01.AreaDataList.Count)
            {
                myAreaInfo = scStageData01.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage2)
        {
            if (GameInfo.AreaNum < scStageData02.AreaDataList.Count)
            {
                myAreaInfo = scStageData02.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
        {
            if (GameInfo.AreaNum < scStageData03.AreaDataList.Count)
            {
                myAreaInfo = scStageData03.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
        {
            if (GameInfo.AreaNum < scStageData04.AreaDataList.Count)
            {
                myAreaInfo = scStageData04.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            if (GameInfo.AreaNum < scStageData05.AreaDataList.Count)
            {
                myAreaInfo = scStageData05.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            if (GameInfo.AreaNum < scStageData06.AreaDataList.Count)
            {
                myAreaInfo = scStageData06.AreaDataList[GameInfo.AreaNum];
            }
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
        {
            if (GameInfo.AreaNum < scStageData07.AreaDataList.Count)
            {
                myAreaInfo = scStageData07.AreaDataList[GameInfo.AreaNum];
            }
        }

        return myAreaInfo;
    }

    //追加
    public void WorkBacks()
    {
        if (scMyBack != null)
        {
            scMyBack.SetBackPos();
        }
    }

    /// <summary>
    /// Starts a story event only when the area was not entered after a miss or home-back, and only
    /// for Home or an area 0. The mainScEvNum flag tracks progress: stage 1 at 0 plays event 2 and
    /// sets 1, Home at 1 plays event 0 and sets 2, and Home area 1 at 5 plays event 1 and sets 6.
    /// Returns whether an event was started.
    /// </summary>
    private bool ChackAndSetStartEvent(int indexS, int indexA)
    {
        bool flagSet = false;
        if (!flagMiss && !flagHomeBack)
        {
            if (indexS == 0 || indexA == 0)
            {
                int nowEventNum = SysData.GetFlags(SysData.eFlags.mainScEvNum);
                int nextEventNum = nowEventNum;
                int startEventNum = 0;
                if (indexS == 1)
                {
                    if (nowEventNum == 0)
                    {
                        flagSet = true;
                        nextEventNum = 1;
                        startEventNum = 2;
                    }
                }
                else if (indexS == 0)
                {
                    if (nowEventNum == 1)
                    {
                        flagSet = true;
                        nextEventNum = 2;
                        startEventNum = 0;
                    }
                    else if (nowEventNum == 5 && indexA == 1)
                    {
                        flagSet = true;
                        nextEventNum = 6;
                        startEventNum = 1;
                    }
                }
                else if (indexS >= 2 && indexS <= 4)
                {
                    // For stages 2 to 4, an event plays when progress equals the stage index.
                    // Example: stage 3 area 0 with progress 3 plays event 4 and sets progress to
                    // 4.
                    if (indexS == nowEventNum)
                    {
                        flagSet = true;
                        nextEventNum++;
                        startEventNum = indexS + 2 - 1;
                    }
                } 
                else if (indexS >= 5 && indexS == nowEventNum - 1)
                {
                    flagSet = true;
                    nextEventNum++;
                    startEventNum = indexS + 2 - 1;
                }

                if (flagSet)
                {
                    scGameProc.StartEvent(startEventNum);
                    SysData.SetFlags(SysData.eFlags.mainScEvNum, nextEventNum);
                }
            }
        }
        return flagSet;
    }

    /// <summary>
    /// Replaces the object that WorkGoal hides and rings at the goal; null is ignored, so the
    /// previous reference stays.
    /// </summary>
    public void SetGoGoal(GameObject go)
    {
        if (go != null)
        {
            goGOAL = go;
        }
    }

    /// <summary>
    /// Both layers are cleared first so that a background without layer B or C doesn't keep
    /// transforms from the previous background.
    /// </summary>
    private void GetTFBacks()
    {
        tfBackB = null;
        tfBackC = null;

        GameObject goWkB = scMyBack.GetGoBackB();
        if (goWkB != null)
        {
            tfBackB = goWkB.transform;
        }

        GameObject goWkC = scMyBack.GetGoBackC();
        if (goWkC != null)
        {
            tfBackC = goWkC.transform;
        }
    }

    public GameObject GetGoPL()
    {
        return goPL;
    }

    public Transform GetTFObjects()
    {
        return tfObjects;
    }

    /// <summary>
    /// Calls UpdateAreaInfo only on the StageData matching the current stage, with the current area
    /// index; SetStage calls it after setting both numbers.
    /// </summary>
    public void ReSetStageData()
    {
        if (GameInfo.StageNum == GameInfo.SNum.Home)
        {
            scStageData00.UpdateAreaInfo(GameInfo.AreaNum);
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage1)
        {
            scStageData01.UpdateAreaInfo(GameInfo.AreaNum);
        }
        if (GameInfo.StageNum == GameInfo.SNum.Stage2)
        {
            scStageData02.UpdateAreaInfo(GameInfo.AreaNum);
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage3)
        {
            scStageData03.UpdateAreaInfo(GameInfo.AreaNum);
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage4)
        {
            scStageData04.UpdateAreaInfo(GameInfo.AreaNum);
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage5)
        {
            scStageData05.UpdateAreaInfo(GameInfo.AreaNum);
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage6)
        {
            scStageData06.UpdateAreaInfo(GameInfo.AreaNum);
        }
        else if (GameInfo.StageNum == GameInfo.SNum.Stage7)
        {
            scStageData07.UpdateAreaInfo(GameInfo.AreaNum);
        }
    }

    /// <summary>
    /// Numbering counters that InstStage resets to 0 for each area.
    /// </summary>
    private int counterOILforObj;
    private int counterOILforFH;

    /// <summary>
    /// FH type of the current area, copied from AreaInfo in InstStage; SetNext reads it to choose
    /// between the infinite count and the remaining count.
    /// </summary>
    private AreaInfo.eAreaFHType fhType;
}
