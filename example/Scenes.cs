using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene builders: each creates, by name and tag, the objects that the scripts look up, adds
/// the scripts that stand on them and sets the public fields that the scripts use, as the scene
/// files would in Unity.
/// </summary>
public static class Scenes {
	public const string Title = "TitleScene";
	public const string Game = "GameScene";

	public static void Register() {
		Host.RegisterScene(Title, BuildTitle);
		Host.RegisterScene(Game, BuildGame);
	}

	/// <summary>
	/// The title scene. Objects update in the order made: TitleCtrl first, so that TitleProc
	/// refreshes InfoKey before the menus read it, then the panels before MenuCtrlT, so that a
	/// panel that MenuProc opens takes no key until the next frame, as in Unity. The panels start
	/// inactive (MenuProc opens them with SetActive) and share one TextOpt and cursor icon.
	/// </summary>
	static void BuildTitle() {
		GameObject title = Make("TitleCtrl", null, typeof(TitleProc), typeof(SaveDataCtrl), typeof(FadeCtrl), typeof(GamePadProc));
		Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		GameObject folderSE = Make("FolderSE", null);
		GameObject seSelect = Se("SE_Select"), seOpen = Se("SE_Open"), seClose = Se("SE_Close");

		GameObject canvas = Make("Canvas", null);
		Text textMenu = Add<Text>("TextMenu", canvas);
		Text textGuide = Add<Text>("TextGuide", canvas);
		Text textOpt = Add<Text>("TextOpt", canvas);
		textOpt.gameObject.SetActive(false);
		Image selector = Add<Image>("ImageSelector", canvas);
		Image selectIcon = Add<Image>("ImageSelectIcon", canvas);
		Image iconVU = Add<Image>("ImageSelectIconVU", canvas);
		Image iconVD = Add<Image>("ImageSelectIconVD", canvas);
		Image optBack = Add<Image>("ImageOptBack", canvas);
		Image optSelector = Add<Image>("ImageOptSelector", canvas);
		Image keySelector = Add<Image>("ImageKeySelector", canvas);
		GameObject msgDelData = Make("MsgDelData", canvas, typeof(Image));
		msgDelData.SetActive(false);

		GameObject optionGo = Panel("OptionCtrl", typeof(OptionProc));
		GameObject keySetGo = Panel("KeySetCtrl", typeof(KeySetProc));
		GameObject loadGo = Panel("LoadGameCtrl", typeof(LoadGameCtrl));
		GameObject newGo = Panel("NewGameCtrl", typeof(NewGameProc));
		GameObject creditGo = Panel("CreditCtrl", typeof(CreditProc));
		GameObject guideGo = Make("GuideCtrl", null, typeof(MenuGuidePloc));
		GameObject menuGo = Make("MenuCtrlT", null, typeof(MenuProc), typeof(SeCtrlForUIProc));
		foreach (GameObject go in new[] { menuGo, optionGo, keySetGo, loadGo, newGo, creditGo }) {
			SeCtrlForUIProc se = go.GetComponent<SeCtrlForUIProc>();
			se.FolderSE = folderSE;
			se.seSelect = seSelect;
			se.seOpen = seOpen;
			se.seClose = seClose;
		}

		title.GetComponent<TitleProc>().menuCtrl = menuGo;
		title.GetComponent<FadeCtrl>().fade = Prefab("Fade", typeof(SpriteRenderer));

		MenuProc menu = menuGo.GetComponent<MenuProc>();
		menu.isTitle = true;
		menu.TextMn = textMenu;
		menu.TextGuide = textGuide;
		menu.selector = selector;
		menu.selectIcon = selectIcon;
		menu.ImageSelectIconVU = iconVU;
		menu.ImageSelectIconVD = iconVD;
		menu.ImageOptBack = optBack;
		menu.optSelector = optSelector;
		menu.keySelector = keySelector;
		menu.optionCtrl = optionGo;
		menu.keySetCtrl = keySetGo;
		menu.loadGameCtrl = loadGo;
		menu.newGameCtrl = newGo;
		menu.guideCtrl = guideGo;
		menu.creditCtrl = creditGo;

		MenuGuidePloc guide = guideGo.GetComponent<MenuGuidePloc>();
		guide.isTitle = true;
		guide.TextGuide = textGuide;

		OptionProc option = optionGo.GetComponent<OptionProc>();
		option.isTitle = true;
		option.TextOpt = textOpt;
		option.selector = optSelector;
		option.selectIcon = selectIcon;
		option.sampleSE = Se("SE_Sample");
		option.FolderSE = folderSE;

		KeySetProc keySet = keySetGo.GetComponent<KeySetProc>();
		keySet.isTitle = true;
		keySet.TextOpt = textOpt;
		keySet.selector = keySelector;
		keySet.selectIcon = selectIcon;

		LoadGameCtrl load = loadGo.GetComponent<LoadGameCtrl>();
		load.TextOpt = textOpt;
		load.selector = optSelector;
		load.selectIcon = selectIcon;
		load.ImageSelectIconVU = iconVU;
		load.ImageSelectIconVD = iconVD;
		load.msgDelData = msgDelData;
		GameObject selectYN = Prefab("SelectYN", typeof(SelectYNCtrl));
		selectYN.GetComponent<SelectYNCtrl>().flame = Add<Image>("ImageFlame", selectYN);
		load.SelectYN = selectYN;

		NewGameProc newGame = newGo.GetComponent<NewGameProc>();
		newGame.TextOpt = textOpt;
		newGame.selector = optSelector;
		newGame.selectIcon = selectIcon;
		newGame.CS_sch = Prefab("CS_sch");
		newGame.CS_kha = Prefab("CS_kha");
		newGame.CS_myu = Prefab("CS_myu");
		newGame.CS_rga = Prefab("CS_rga");
		newGame.goStar = Prefab("ClearStar");

		creditGo.GetComponent<CreditProc>().TextOpt = textOpt;
	}

	/// <summary>The game scene; its builder is written separately.</summary>
	static void BuildGame() {
		GameScene.Build();
	}

	internal static GameObject Make(string name, GameObject parent, params Type[] comps) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	internal static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	/// <summary>A sub-menu panel: its script and its SE player, inactive until the menu opens it.</summary>
	internal static GameObject Panel(string name, params Type[] script) {
		GameObject go = Make(name, null, script);
		go.AddComponent<SeCtrlForUIProc>();
		go.SetActive(false);
		return go;
	}

	/// <summary>An asset out of the live scene: blank art unless components are given.</summary>
	internal static GameObject Prefab(string name, params Type[] comps) => Host.Prefab(Make(name, null, comps));

	/// <summary>A sound effect prefab: plays once and removes itself.</summary>
	internal static GameObject Se(string name) {
		GameObject go = Prefab(name, typeof(AudioSource), typeof(PlaySECtrl));
		go.GetComponent<PlaySECtrl>().timePlay = 0.5f;
		return go;
	}
}
