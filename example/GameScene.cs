using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene. The GameController object comes first, since GameProc refreshes InfoKey for
/// the rest; the pause menu's panels come before the menu, as in the title scene. Sizes come from
/// World and the StageDataNN lines: a screen is World.SIZE_1MAP wide; the ground prefab sits at
/// -4.7 (stage 1 raises it by 0.5) with its top at World.POS_BTM_Y, where the heroes stand 0.3
/// above it at -2.55; stage 1's ground has a one-block hole in its middle (areas 3 and 6, "1マスの穴",
/// put only that ground at 0; area 1 slides two of them to +/-11 to keep the holes off screen);
/// pieces are one block; spikes sit at POS_BTM_Y - 0.25 (-2.0 - 1.1); steps are one unit high
/// (area 9 stands the hero at -2.1 on a step at -2.9); the top rim starts at 2.75, the height that
/// StageProc keeps the hero under, and the bottom one at World.POS_DLINE_Y.
/// </summary>
public static class GameScene {
	const float GroundY = -4.7f + 0.5f, GroundPrefabY = -4.7f, HeroH = 0.6f, HeroW = 0.5f, RimTopY = 2.75f;
	static readonly float GroundW = World.SIZE_2MAP, GroundH = 2 * (World.POS_BTM_Y - GroundY);

	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>Area objects by field name: the first pattern that matches makes the prefab.</summary>
	static readonly (Regex name, Func<string, GameObject> make)[] kinds = {
		(new Regex(@"^back\d"), Back),
		(new Regex(@"^(kbk\d+(y|PA\d)?|dnb0\dy?|wf01y?|tgFh01y?|fh(?!Usi02$)\w+|blks_\w+|bBall|pBall)$"), Piece),
		(new Regex(@"^ground1_0$"), n => Ground(n, 1f)),
		(new Regex(@"(?i)ground|gnd"), n => Ground(n, 0f)),
		(new Regex(@"^(step|TreeStep)"), n => Solid(n, NameTag.step, 1.6f, 1f, World.POS_BTM_Y + 0.5f)),
		(new Regex(@"^toge"), n => With<ObjDanger>(Solid(n, NameTag.Untagged, n == "toge01" ? 1f : 1.6f, 0.5f, World.POS_BTM_Y - 0.25f))),
		(new Regex(@"^goal"), n => With<GoalProc>(Trigger(Area(n), 1f, 1f, NameTag.goal))),
		(new Regex(@"^coin"), Coin),
	};

	public static void Build() {
		made.Clear();
		GameObject gc = Make("GameCtrl", null, typeof(GameProc), typeof(SaveDataCtrl), typeof(FadeCtrl), typeof(GCAreaProc),
			typeof(UIMsgCtrl), typeof(SeCtrlForGP), typeof(MemImgCtrl), typeof(GamePadProc));
		gc.tag = NameTag.GameController;
		GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(CmrCtrl), typeof(ObjShake));
		cam.tag = NameTag.MainCamera;
		cam.transform.position = new Vector3(0, 0, -10);
		cam.GetComponent<Camera>().orthographicSize = CmrCtrl.SIZE_DEFAULT;

		GameObject stage = Make("StageCtrl", null, typeof(StageProc), typeof(ClrCtrl), typeof(StageData00), typeof(StageData01),
			typeof(StageData02), typeof(StageData03), typeof(StageData04), typeof(StageData05), typeof(StageData06), typeof(StageData07));
		foreach (string child in new[] { "Objects", "FHs", "Players" }) Make(child, stage);
		GameObject evGo = Make("EventCtrl", null, typeof(EventProc), typeof(EvAshCtrl));

		GameObject rimTop = Rim("RimTop", true, new Vector3(0, RimTopY + 1), new Vector2(World.SIZE_1MAP, 2));
		Rim("RimBottom", false, new Vector3((World.POS_WALLSD_L + World.POS_WALLSD_R) / 2, World.POS_DLINE_Y - 0.5f),
			new Vector2(World.POS_WALLSD_R - World.POS_WALLSD_L, 1));

		GameObject canvas = Make("Canvas", null);
		GameObject folderSE = Make("FolderSE", null);

		GameProc gp = gc.GetComponent<GameProc>();
		gp.goStageCtrl = stage;
		gp.goEventCtrl = evGo;
		gp.goRimTop = rimTop;
		GameObject bgm = Prefab("BGMPlayer", typeof(BGMPlayerCtrl));
		Fill(bgm.GetComponent<BGMPlayerCtrl>(), n => {
			GameObject t = Prefab(n, typeof(AudioSource), typeof(BGMCtrl));
			t.GetComponent<AudioSource>().loop = true;
			t.GetComponent<BGMCtrl>().timeRoopEnd = 120f;
			return t;
		});
		gp.goBGMPlayer = bgm;
		gc.GetComponent<FadeCtrl>().fade = Prefab("Fade", typeof(SpriteRenderer));
		SeCtrlForGP seGP = gc.GetComponent<SeCtrlForGP>();
		seGP.FolderSE = folderSE;
		Fill(seGP, Se);

		UIMsgCtrl msg = gc.GetComponent<UIMsgCtrl>();
		msg.goImageMsgL = Add<Image>("ImageMsgL", canvas);
		msg.goTextMsgL = Add<Text>("TextMsgL", msg.goImageMsgL.gameObject);
		msg.goImageMsgR = Add<Image>("ImageMsgR", canvas);
		msg.goTextMsgR = Add<Text>("TextMsgR", msg.goImageMsgR.gameObject);
		MemImgCtrl mem = gc.GetComponent<MemImgCtrl>();
		mem.dirCanvas = canvas;
		FillAll<Image>(mem, n => Host.Prefab(Add<Image>(n, null).gameObject).GetComponent<Image>());

		StageProc sp = stage.GetComponent<StageProc>();
		sp.dirCanvas = canvas;
		GameObject next = Prefab("ImgNext", typeof(SpriteRenderer), typeof(NextCtrl));
		Fill(next.GetComponent<NextCtrl>(), n => Prefab(n, typeof(SpriteRenderer)));
		sp.goImgNext = next;
		sp.goDropFHIcon = Prefab("DropFHIcon", typeof(SpriteRenderer));
		sp.goImgEmpty = Prefab("ImgEmptyFH", typeof(SpriteRenderer));
		sp.goObjEnding = Prefab("ObjEnding", typeof(EndingProc));
		Fill(sp.goObjEnding.GetComponent<EndingProc>(), n => Prefab(n, typeof(SpriteRenderer)));
		sp.char_sch = Hero("char_sch", NameTag.Player);
		sp.char_kha = Hero("char_kha", NameTag.Player, typeof(CharKha));
		sp.char_myu = Hero("char_myu", NameTag.Player, typeof(CharMyu));
		sp.char_rga = Hero("char_rga", NameTag.Player, typeof(CharRga));
		Specials(sp);
		foreach (StageDataBase data in stage.GetComponents<StageDataBase>()) Fill(data, AreaObj);

		ClrCtrl clr = stage.GetComponent<ClrCtrl>();
		FillAll<Image>(clr, n => {
			Image img = Add<Image>(n, canvas);
			if (n != "goImageClrText") img.gameObject.AddComponent<Animator>();
			return img;
		});
		clr.goClrRing = Effect("ClearRing");
		clr.goMissRing = Effect("MissRing");

		EventProc ev = evGo.GetComponent<EventProc>();
		ev.goWindow = Make("EventWindow", canvas, typeof(Image));
		ev.goTextName = Add<Text>("TextEvName", ev.goWindow);
		ev.goTextMsg = Add<Text>("TextEvMsg", ev.goWindow);
		foreach (FieldInfo f in typeof(EventProc).GetFields())
			if (f.FieldType == typeof(Image[])) {
				Image[] faces = new Image[4];
				for (int i = 0; i < faces.Length; i++) faces[i] = Face(f.Name + "_" + i);
				f.SetValue(ev, faces);
			}
		FillAll<Image>(evGo.GetComponent<EvAshCtrl>(), Face);

		PauseMenu(gp, canvas, folderSE);
	}

	/// <summary>The pause menu and its panels (inactive until opened), sharing one option text and cursor icon.</summary>
	static void PauseMenu(GameProc gp, GameObject canvas, GameObject folderSE) {
		Text textMenu = Add<Text>("TextMenu", canvas), textGuide = Add<Text>("TextGuide", canvas), textOpt = Add<Text>("TextOpt", canvas);
		foreach (Text t in new[] { textMenu, textGuide, textOpt }) t.gameObject.SetActive(false);
		Image selector = Add<Image>("ImageSelector", canvas), selectIcon = Add<Image>("ImageSelectIcon", canvas);
		Image optSelector = Add<Image>("ImageOptSelector", canvas), keySelector = Add<Image>("ImageKeySelector", canvas);

		GameObject optionGo = Panel("OptionCtrl", typeof(OptionProc), typeof(SeCtrlForUIProc));
		GameObject keySetGo = Panel("KeySetCtrl", typeof(KeySetProc), typeof(SeCtrlForUIProc));
		GameObject infoGo = Panel("InfoCtrl");
		GameObject newGameGo = Panel("NewGameCtrl");
		GameObject guideGo = Make("GuideCtrl", null, typeof(MenuGuidePloc));
		GameObject menuGo = Panel("MenuCtrl", typeof(MenuProc), typeof(SeCtrlForUIProc));
		GameObject seSelect = Se("SE_Select"), seOpen = Se("SE_Open"), seClose = Se("SE_Close");
		foreach (GameObject go in new[] { menuGo, optionGo, keySetGo }) {
			SeCtrlForUIProc se = go.GetComponent<SeCtrlForUIProc>();
			se.FolderSE = folderSE;
			se.seSelect = seSelect;
			se.seOpen = seOpen;
			se.seClose = seClose;
		}
		gp.menuCtrl = menuGo;

		MenuProc menu = menuGo.GetComponent<MenuProc>();
		menu.TextMn = textMenu;
		menu.TextGuide = textGuide;
		menu.selector = selector;
		menu.selectIcon = selectIcon;
		menu.ImageSelectIconVU = Add<Image>("ImageSelectIconVU", canvas);
		menu.ImageSelectIconVD = Add<Image>("ImageSelectIconVD", canvas);
		menu.ImageOptBack = Add<Image>("ImageOptBack", canvas);
		menu.optSelector = optSelector;
		menu.keySelector = keySelector;
		menu.optionCtrl = optionGo;
		menu.keySetCtrl = keySetGo;
		menu.infoCtrl = infoGo;
		menu.newGameCtrl = newGameGo;
		menu.guideCtrl = guideGo;
		guideGo.GetComponent<MenuGuidePloc>().TextGuide = textGuide;

		OptionProc option = optionGo.GetComponent<OptionProc>();
		option.TextOpt = textOpt;
		option.selector = optSelector;
		option.selectIcon = selectIcon;
		option.sampleSE = Se("SE_Sample");
		option.FolderSE = folderSE;
		KeySetProc keySet = keySetGo.GetComponent<KeySetProc>();
		keySet.TextOpt = textOpt;
		keySet.selector = keySelector;
		keySet.selectIcon = selectIcon;
	}

	/// <summary>A hero: run, jump, hit stop and a body, with the ground sensor on a child.</summary>
	static GameObject Hero(string name, string tag, params Type[] extra) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(CapsuleCollider2D),
			typeof(ObjData), typeof(ObjWStdRun), typeof(ObjWJmp), typeof(ObjHitStop), typeof(CharCtrl));
		foreach (Type t in extra) go.AddComponent(t);
		go.tag = tag;
		go.layer = NameLyr.Char;
		go.GetComponent<Rigidbody2D>().gravityScale = CharCtrl.GRAVI_DEFAULT;
		go.GetComponent<CapsuleCollider2D>().size = new Vector2(HeroW, HeroH);
		GameObject hit = Make("HitJump", go, typeof(HitJumpProc));
		hit.tag = NameTag.hitJump;
		Trigger(hit, HeroW * 0.8f, 0.1f).offset = new Vector2(0, -HeroH / 2);
		ObjWJmp jmp = go.GetComponent<ObjWJmp>();
		jmp.goHitJump = hit;
		jmp.goSdw = Make("Shadow", go, typeof(SpriteRenderer));
		CharCtrl cc = go.GetComponent<CharCtrl>();
		cc.goImt = Prefab("Imt", typeof(SpriteRenderer), typeof(ObjData));
		cc.NonMissPict = Effect("NonMissPict");
		return go;
	}

	/// <summary>The specials: kyoha's net, mayu's Ayu, ringo's box and the ribbon over her.</summary>
	static void Specials(StageProc sp) {
		GameObject net = Prefab("Ngam", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(ngamCtrl), typeof(ObjEfc));
		net.tag = NameTag.Efc;
		net.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		Trigger(net, 0.5f, 0.5f);
		net.GetComponent<ngamCtrl>().pSpeed = 6f;
		net.GetComponent<ngamCtrl>().pTime = 0.5f;
		net.GetComponent<ObjEfc>().Kind = ObjEfc.eKind.AtkP;
		sp.char_kha.GetComponent<CharKha>().goNgam = net;

		CharMyu myu = sp.char_myu.GetComponent<CharMyu>();
		myu.goAyu = Hero("Ayu", NameTag.PLEX, typeof(AyuCtrl));
		myu.goMissRing = Effect("AyuMissRing");

		GameObject box = Prefab("RBox", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(RBoxCtrl));
		box.tag = NameTag.rBox;
		box.GetComponent<BoxCollider2D>().size = new Vector2(HeroW, HeroH);		// she rides it: her own size
		GameObject exp = Effect("RBoxExp", typeof(CircleCollider2D), typeof(ObjEfc));
		exp.tag = NameTag.Efc;
		exp.GetComponent<CircleCollider2D>().isTrigger = true;
		box.GetComponent<RBoxCtrl>().goExp = exp;
		CharRga rga = sp.char_rga.GetComponent<CharRga>();
		rga.rBox = box;
		GameObject icon = Make("RBoxIcon", sp.char_rga, typeof(RBoxIconCtrl));
		icon.transform.localPosition = new Vector3(0, HeroH);
		RBoxIconCtrl ribbon = icon.GetComponent<RBoxIconCtrl>();
		Fill(ribbon, n => { GameObject r = Make(n, icon, typeof(SpriteRenderer)); r.SetActive(false); return r; });
		rga.rBoxIcon = icon;
	}

	static GameObject AreaObj(string name) {
		if (made.TryGetValue(name, out GameObject go)) return go;
		foreach (var k in kinds) if (k.name.IsMatch(name)) return made[name] = k.make(name);
		return made[name] = Area(name);
	}

	static GameObject Area(string name, params Type[] comps) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(ObjData));
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	/// <summary>A backdrop with its far layers B and C, which BackCtrl slides with the camera.</summary>
	static GameObject Back(string name) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(BackCtrl));
		BackCtrl back = go.GetComponent<BackCtrl>();
		back.goBackB = Make("BackB", go, typeof(SpriteRenderer));
		back.goBackC = Make("BackC", go, typeof(SpriteRenderer));
		return go;
	}

	/// <summary>A falling piece: starts weightless, FHCtrl steers it and gives it gravity once set.</summary>
	static GameObject Piece(string name) {
		GameObject go = Area(name, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(ObjSptStepMove), typeof(FHCtrl));
		go.tag = NameTag.FH;
		go.layer = NameLyr.FH;
		go.GetComponent<Rigidbody2D>().gravityScale = 0;
		FHCtrl fh = go.GetComponent<FHCtrl>();
		fh.efcFHStop = Effect("EfcFHStop");
		fh.efcFHBackFlow = Effect("EfcFHBackFlow");
		return go;
	}

	/// <summary>A solid resting on the ground line, where a line that gives only x leaves it.</summary>
	static GameObject Solid(string name, string tag, float w, float h, float y) {
		GameObject go = Area(name, typeof(BoxCollider2D));
		go.transform.position = new Vector3(0, y);
		go.tag = tag;
		go.layer = NameLyr.Ground;
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	/// <summary>The ground: two slabs either side of the hole, if it has one.</summary>
	static GameObject Ground(string name, float hole) {
		if (hole == 0) return Solid(name, NameTag.step, GroundW, GroundH, GroundPrefabY);
		GameObject go = Solid(name, NameTag.step, (GroundW - hole) / 2, GroundH, GroundPrefabY);
		BoxCollider2D left = go.GetComponent<BoxCollider2D>(), right = go.AddComponent<BoxCollider2D>();
		left.offset = new Vector2(-(GroundW + hole) / 4, 0);
		right.offset = -left.offset;
		right.size = left.size;
		return go;
	}

	static GameObject Coin(string name) {
		GameObject go = Area(name, typeof(Animator), typeof(CoinCtrl));
		Trigger(go, 0.5f, 0.5f);
		go.GetComponent<CoinCtrl>().goClrRing = Effect("CoinRing");
		return go;
	}

	static GameObject Rim(string name, bool top, Vector3 pos, Vector2 size) {
		GameObject go = Make(name, null, typeof(SpriteRenderer), typeof(RimProc));
		go.tag = NameTag.rim;
		go.layer = NameLyr.Rim;
		go.transform.position = pos;
		go.GetComponent<RimProc>().flagTopRim = top;
		Trigger(go, size.x, size.y);
		return go;
	}

	static BoxCollider2D Trigger(GameObject go, float w, float h) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = true;
		return box;
	}
	static GameObject Trigger(GameObject go, float w, float h, string tag) {
		Trigger(go, w, h);
		go.tag = tag;
		return go;
	}
	static GameObject With<T>(GameObject go) where T : Component {
		go.AddComponent<T>();
		return go;
	}

	/// <summary>An effect prefab that removes itself after half a second.</summary>
	static GameObject Effect(string name, params Type[] comps) {
		GameObject go = Prefab(name, typeof(SpriteRenderer), typeof(ObjSelfDest));
		foreach (Type t in comps) go.AddComponent(t);
		ObjSelfDest d = go.GetComponent<ObjSelfDest>();
		d.Kind = ObjSelfDest.eKind.Time;
		d.TimeDest = 0.5f;
		return go;
	}

	static Image Face(string name) {
		Image img = Add<Image>(name, null);
		img.gameObject.AddComponent<UICharCtrl>();
		UICharCtrl ui = img.GetComponent<UICharCtrl>();
		ui.PosYOut = 600f;
		ui.PosYSet = 0f;
		Host.Prefab(img.gameObject);
		return img;
	}

	/// <summary>Sets every unset public GameObject field of the script from its name.</summary>
	static void Fill(Component c, Func<string, GameObject> make) => FillAll(c, make);
	static void FillAll<T>(Component c, Func<string, T> make) where T : UnityEngine.Object {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(T) && (f.GetValue(c) as T) == null) f.SetValue(c, make(f.Name));
	}

	static GameObject Make(string name, GameObject parent, params Type[] comps) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}
	static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();
	static GameObject Prefab(string name, params Type[] comps) => Host.Prefab(Make(name, null, comps));
	static GameObject Panel(string name, params Type[] comps) {
		GameObject go = Make(name, null, comps);
		go.SetActive(false);
		return go;
	}
	static GameObject Se(string name) {
		GameObject go = Prefab(name, typeof(AudioSource), typeof(PlaySECtrl));
		go.GetComponent<PlaySECtrl>().timePlay = 0.5f;
		return go;
	}
}
