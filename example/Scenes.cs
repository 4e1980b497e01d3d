using System;
using System.Linq;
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
	/// The title scene. Objects update in the order made, each followed by its children: TitleCtrl
	/// first, so that TitleProc refreshes InfoKey before the menus read it, then the panels before
	/// MenuCtrlT (see Menu).
	/// </summary>
	static void BuildTitle() {
		GameObject title = Make("TitleCtrl", null, typeof(TitleProc), typeof(SaveDataCtrl), typeof(FadeCtrl), typeof(GamePadProc));
		Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		GameObject folderSE = Make("FolderSE", null);
		GameObject canvas = Make("Canvas", null);
		GameObject msgDelData = Make("MsgDelData", canvas, typeof(Image));
		msgDelData.SetActive(false);

		GameObject loadGo = Panel("LoadGameCtrl", typeof(LoadGameCtrl));
		GameObject newGo = Panel("NewGameCtrl", typeof(NewGameProc));
		GameObject creditGo = Panel("CreditCtrl", typeof(CreditProc));
		MenuProc menu = Menu("MenuCtrlT", true, canvas, folderSE, loadGo, newGo, creditGo);
		menu.loadGameCtrl = loadGo;
		menu.newGameCtrl = newGo;
		menu.creditCtrl = creditGo;
		Text textOpt = menu.optionCtrl.GetComponent<OptionProc>().TextOpt;

		title.GetComponent<TitleProc>().menuCtrl = menu.gameObject;
		title.GetComponent<FadeCtrl>().fade = Prefab("Fade", typeof(SpriteRenderer));

		LoadGameCtrl load = loadGo.GetComponent<LoadGameCtrl>();
		load.TextOpt = textOpt;
		load.selector = menu.optSelector;
		load.selectIcon = menu.selectIcon;
		load.ImageSelectIconVU = menu.ImageSelectIconVU;
		load.ImageSelectIconVD = menu.ImageSelectIconVD;
		load.msgDelData = msgDelData;
		GameObject selectYN = Prefab("SelectYN", typeof(SelectYNCtrl));
		selectYN.GetComponent<SelectYNCtrl>().flame = Add<Image>("ImageFlame", selectYN);
		load.SelectYN = selectYN;

		NewGameProc newGame = newGo.GetComponent<NewGameProc>();
		newGame.TextOpt = textOpt;
		newGame.selector = menu.optSelector;
		newGame.selectIcon = menu.selectIcon;
		newGame.CS_sch = Prefab("CS_sch");
		newGame.CS_kha = Prefab("CS_kha");
		newGame.CS_myu = Prefab("CS_myu");
		newGame.CS_rga = Prefab("CS_rga");
		newGame.goStar = Prefab("ClearStar");

		creditGo.GetComponent<CreditProc>().TextOpt = textOpt;
	}

	/// <summary>
	/// A menu, the title's or the pause menu, after its panels: the given ones, options, key
	/// configuration and the guide, so that a panel that the menu opens takes no key until the next
	/// frame, as in Unity. The panels start inactive (the menu opens them with SetActive) and share
	/// one option text, cursor icon and set of sounds.
	/// </summary>
	internal static MenuProc Menu(string name, bool isTitle, GameObject canvas, GameObject folderSE, params GameObject[] panels) {
		Text textMenu = Add<Text>("TextMenu", canvas), textGuide = Add<Text>("TextGuide", canvas), textOpt = Add<Text>("TextOpt", canvas);
		foreach (Text t in new[] { textMenu, textGuide, textOpt }) t.gameObject.SetActive(isTitle && t != textOpt);
		GameObject optionGo = Panel("OptionCtrl", typeof(OptionProc));
		GameObject keySetGo = Panel("KeySetCtrl", typeof(KeySetProc));
		GameObject guideGo = Make("GuideCtrl", null, typeof(MenuGuidePloc));
		GameObject menuGo = Panel(name, typeof(MenuProc));
		menuGo.SetActive(isTitle);
		GameObject seSelect = Se("SE_Select"), seOpen = Se("SE_Open"), seClose = Se("SE_Close");
		foreach (GameObject go in new[] { menuGo, optionGo, keySetGo }.Concat(panels)) {
			SeCtrlForUIProc se = go.GetComponent<SeCtrlForUIProc>();
			se.FolderSE = folderSE;
			se.seSelect = seSelect;
			se.seOpen = seOpen;
			se.seClose = seClose;
		}

		MenuProc menu = menuGo.GetComponent<MenuProc>();
		menu.isTitle = isTitle;
		menu.TextMn = textMenu;
		menu.TextGuide = textGuide;
		menu.selector = Add<Image>("ImageSelector", canvas);
		menu.selectIcon = Add<Image>("ImageSelectIcon", canvas);
		menu.ImageSelectIconVU = Add<Image>("ImageSelectIconVU", canvas);
		menu.ImageSelectIconVD = Add<Image>("ImageSelectIconVD", canvas);
		menu.ImageOptBack = Add<Image>("ImageOptBack", canvas);
		menu.optSelector = Add<Image>("ImageOptSelector", canvas);
		menu.keySelector = Add<Image>("ImageKeySelector", canvas);
		menu.optionCtrl = optionGo;
		menu.keySetCtrl = keySetGo;
		menu.guideCtrl = guideGo;

		MenuGuidePloc guide = guideGo.GetComponent<MenuGuidePloc>();
		guide.isTitle = isTitle;
		guide.TextGuide = textGuide;

		OptionProc option = optionGo.GetComponent<OptionProc>();
		option.isTitle = isTitle;
		option.TextOpt = textOpt;
		option.selector = menu.optSelector;
		option.selectIcon = menu.selectIcon;
		option.sampleSE = Se("SE_Sample");
		option.FolderSE = folderSE;

		KeySetProc keySet = keySetGo.GetComponent<KeySetProc>();
		keySet.isTitle = isTitle;
		keySet.TextOpt = textOpt;
		keySet.selector = menu.keySelector;
		keySet.selectIcon = menu.selectIcon;
		return menu;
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
