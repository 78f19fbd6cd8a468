// The example host's scenes: what the engine's scene files would hold. Each scene is built from the
// game's real classes with their inspector fields wired; missing art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Shared by every controller, each in its own order: the talk stages take white then green,
	/// the check windows green, red, white.
	/// </summary>
	static readonly Color green = new Color(0.2f, 0.8f, 0.2f), red = new Color(0.9f, 0.2f, 0.2f), white = Color.white;

	// Starts a scene: "Home", "Event" (story id n) or "Battle" (tutorial segment n).
	public static void Load(string scene, int n)
	{
		World.Reset();
		Application.LoadLevel(scene);
		// Each load starts at 800 by 600; the screen command can change this afterwards.
		Screen.width = 800;
		Screen.height = 600;
		LayerMask.Define("Player");
		LayerMask.Define("TyutorealObj");
		// Placeholders are registered before any controller is created, so paths the scripts load
		// already resolve.
		RegisterArt();
		// This one SoundController is handed to every controller that the scene builders wire.
		SoundController sound = Sound();
		// Any other name builds the home screen, so "Title" or a typo gives Home; n is used only
		// by Event and Battle.
		if (scene == "Event") Event(n, sound);
		else if (scene == "Battle") Battle(n, sound);
		else Home(sound);
		// One step of Frame once the scene is built, as Program.Execute takes after each command.
		World.Step(1, Frame);
	}

	/// <summary>
	/// Seconds per step; Program's wait divides by it, so wait 0.5 runs Math.Round(0.5 / 0.01) = 50
	/// steps.
	/// </summary>
	public const float Frame = 0.01f;

	/// <summary>
	/// The parent is set before the position, so y is a world height. Activation comes last, so
	/// inactive objects still get their parent and place.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, float y = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(0, y, 0);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// With typewriter set, the text is revealed at 40 characters per second by a TypewriterEffect
	/// on the same object.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "", bool typewriter = false)
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		if (typewriter) label.gameObject.AddComponent<TypewriterEffect>().charsPerSecond = 40;
		return label;
	}

	/// <summary>
	/// Names run prefix plus index, so Labels("QuiteText", 10, ...) gives QuiteText0 to QuiteText9,
	/// which Program.Find can reach by name.
	/// </summary>
	static UILabel[] Labels(string prefix, int count, GameObject parent)
	{
		var labels = new UILabel[count];
		for (int i = 0; i < count; i++) labels[i] = Label(prefix + i, parent);
		return labels;
	}

	/// <summary>
	/// Unlike Obj, these start inactive unless active is passed.
	/// </summary>
	static GameObject[] Objs(string prefix, int count, GameObject parent, bool active = false)
	{
		var objs = new GameObject[count];
		for (int i = 0; i < count; i++) objs[i] = Obj(prefix + i, parent, active);
		return objs;
	}

	/// <summary>
	/// The clip is stored under its own name, so Play(clip) finds it; length is in seconds.
	/// </summary>
	static Animation Animated(GameObject g, string clip, float length)
	{
		Animation a = g.AddComponent<Animation>();
		a.AddClip(new AnimationClip(clip, length), clip);
		return a;
	}

	/// <summary>
	/// The tween component stays disabled unless playsOnEnable is set, so it waits to be started.
	/// </summary>
	static T Tween<T>(GameObject g, float duration, bool playsOnEnable = false) where T : UITweener, new()
	{
		T t = g.AddComponent<T>();
		t.duration = duration;
		t.enabled = playsOnEnable;
		return t;
	}

	// Blank placeholders for the characters and backgrounds the scripts load by path.
	static void RegisterArt()
	{
		// Model 111 comes first, then column 0 of each UnitDatas row.
		var models = new List<int> { 111 };
		for (int i = 0; i < UnitData.UnitDatas.GetLength(0); i++) models.Add(UnitData.UnitDatas[i, 0]);
		foreach (int m in models)
		{
			// D3 pads the number to three digits, so model 7 becomes ch007 and 111 stays ch111.
			GameObject chara = Obj("ch" + m.ToString("D3"));
			chara.AddComponent<Animator>();
			chara.AddComponent<CharacterControoler>();
			Obj("Body", chara).AddComponent<SkinnedMeshRenderer>();
			Obj("Shadow", chara).AddComponent<MeshRenderer>();
			Resources.Register("Event/ch" + m.ToString("D3"), chara);
		}
		// Only indexes 0 to 9 get a material in each of the three families, so a background index
		// outside that range has no placeholder.
		for (int i = 0; i < 10; i++)
		{
			Resources.Register("Material/Event_BG_" + i, new Material("Event_BG_" + i));
			Resources.Register("Material/BG_" + i, new Material("BG_" + i));
			Resources.Register("Material/Grand_" + i, new Material("Grand_" + i));
		}
	}

	/// <summary>
	/// 30 sound effect clips and 5 music clips. The effect source sits on the Sound object and the
	/// music source on its child BGM.
	/// </summary>
	static SoundController Sound()
	{
		SoundController sound = Obj("Sound").AddComponent<SoundController>();
		sound.seSource = sound.gameObject.AddComponent<AudioSource>();
		sound.bgmSource = Obj("BGM", sound.gameObject).AddComponent<AudioSource>();
		sound.se = new AudioClip[30];
		for (int i = 0; i < sound.se.Length; i++) sound.se[i] = new AudioClip("se" + i);
		sound.bgm = new AudioClip[5];
		for (int i = 0; i < sound.bgm.Length; i++) sound.bgm[i] = new AudioClip("bgm" + i);
		return sound;
	}

	// The talk bubbles, characters and effects shared by story events and the tutorial.
	class Stage
	{
		/// <summary>
		/// Bubble i's label is text[i], inside window textWindow[i].
		/// </summary>
		public UILabel[] text;
		public GameObject[] chara, textWindow;
		public GameObject flashEff, flashSlowEff, blackEff, blackFade, holyLight, skip, sound;
		public AudioSource audio;
	}

	/// <summary>
	/// The three callbacks are the controller's own methods, passed as delegates so one builder
	/// serves both controllers. Event asks for 2 bubbles, the tutorial for 1.
	/// </summary>
	static Stage MakeStage(GameObject root, int bubbles, System.Action textFinish, System.Action endFlash, System.Action endSlowFlash)
	{
		var s = new Stage { text = new UILabel[bubbles], textWindow = new GameObject[bubbles] };
		for (int i = 0; i < bubbles; i++)
		{
			s.textWindow[i] = Obj("Bubble" + i, root, false);
			s.text[i] = Label("Bubble" + i + "Text", s.textWindow[i], "", true);
			// Each bubble's typewriter reports the end of its text to the controller through
			// textFinish.
			s.text[i].GetComponent<TypewriterEffect>().onFinished = textFinish;
		}
		// Index 0 stands on the left at x = -3, index 1 on the right at x = 3.
		s.chara = new[] { Obj("CharaPos0", root), Obj("CharaPos1", root) };
		s.chara[0].transform.position = new Vector3(-3, 0, 0);
		s.chara[1].transform.position = new Vector3(3, 0, 0);
		s.flashEff = Obj("Flash", root, false);
		// The quick flash tween is disabled and lasts 0.2 s; endFlash runs when it finishes.
		Tween<TweenAlpha>(s.flashEff, 0.2f).onFinished = endFlash;
		s.flashSlowEff = Obj("SlowFlash", root, false);
		// The slow flash tween is enabled, but its object starts inactive, so it waits for the
		// object to be shown.
		Tween<TweenAlpha>(s.flashSlowEff, 1f, true).onFinished = endSlowFlash;
		s.blackEff = Obj("BlackEffect", root, false);
		s.blackFade = Obj("BlackFade", root, false);
		// Fades alpha from 1 down to 0 over 0.5 s.
		TweenAlpha fade = Tween<TweenAlpha>(s.blackFade, 0.5f);
		fade.from = 1;
		fade.to = 0;
		s.holyLight = Obj("HolyLight", root, false);
		s.skip = Obj("SkipButton", root);
		s.sound = Obj("SoundButton", root);
		// The talk audio source sits on the scene root itself.
		s.audio = root.AddComponent<AudioSource>();
		return s;
	}

	static void Event(int id, SoundController sound)
	{
		// The story ID is stored before the controller is created.
		GlobalParam.storyMissonID = id;
		GameObject root = Obj("Event");
		EventController ev = root.AddComponent<EventController>();
		// The delegates bind to ev's methods here, right after AddComponent, so ev must exist
		// first.
		Stage s = MakeStage(root, 2, ev.TextFinishOnFlg, ev.EndFlashEffect, ev.EndFlashSlowEffect);
		ev.text = s.text;
		ev.textWindow = s.textWindow;
		ev.chara = s.chara;
		ev.flashEff = s.flashEff;
		ev.flashSlowEff = s.flashSlowEff;
		ev.blackEff = s.blackEff;
		ev.blackFade = s.blackFade;
		ev.holyLight = s.holyLight;
		// Both fields point at the same SkipButton object.
		ev.skipButton = ev.SkipButtonObj = s.skip;
		ev.soundButton = s.sound;
		ev.audio = s.audio;
		ev.soundControoler = sound;
		ev.socialWindow = Obj("SocialWindow", root, false);
		Label("SocialText", ev.socialWindow, "Share your voyage!");
		ev.homeObj = Obj("HomeBG", root);
		ev.homeObj.AddComponent<MeshRenderer>();
		ev.battleObj = Obj("BattleBG", root);
		// Sky and Ground each get a one-element renderer array under BattleBG.
		ev.BGRendarer = new[] { Obj("Sky", ev.battleObj).AddComponent<MeshRenderer>() };
		ev.GrandRendarer = new[] { Obj("Ground", ev.battleObj).AddComponent<MeshRenderer>() };
		ev.color = new[] { white, green };
	}

	/// <summary>
	/// The panel starts inactive. Battle shows it and starts the tutorial at once; Home leaves it
	/// hidden until HomeController.CallTyutoreal.
	/// </summary>
	static TyutorealController Tutorial(GameObject root, SoundController sound, ADController ad)
	{
		GameObject panel = Obj("TyutorealPanel", root, false);
		TyutorealController ty = panel.AddComponent<TyutorealController>();
		Stage s = MakeStage(panel, 1, ty.TextFinishOnFlg, ty.EndFlashEffect, ty.EndFlashSlowEffect);
		ty.tyutrealPanel = panel;
		ty.text = s.text;
		ty.textWindow = s.textWindow;
		ty.chara = s.chara;
		ty.flashEff = s.flashEff;
		ty.flashSlowEff = s.flashSlowEff;
		ty.blackEff = s.blackEff;
		ty.blackFade = s.blackFade;
		ty.holyLight = s.holyLight;
		ty.SkipButtonObj = s.skip;
		ty.soundButton = s.sound;
		ty.audio = s.audio;
		ty.soundControoler = sound;
		ty.adControoler = ad;
		ty.charaCamera = Obj("CharaCamera", root, false);
		// 12 pointing hands and 6 unit hands, all inactive until the tutorial shows them.
		ty.tyutorealHand = Objs("TyutorealHand", 12, root);
		ty.tyutorealHand_Unit = Objs("TyutorealHandUnit", 6, root);
		ty.color = new[] { white, green };
		return ty;
	}

	static void Battle(int segment, SoundController sound)
	{
		GameObject root = Obj("Battle");
		BattleControoler battle = root.AddComponent<BattleControoler>();
		battle.battleView = Obj("BattleView", root).AddComponent<BattleView>();
		battle.battleView.gameText = Label("GameText", battle.battleView.gameObject);
		// No ad controller exists in battle, so the tutorial gets null.
		TyutorealController ty = Tutorial(root, sound, null);
		ty.battleControoler = battle;
		// The segment must be stored before StartTyutoreal, which runs the tutorial named by
		// GlobalParam.tyutorealID.
		GlobalParam.tyutorealID = segment;
		ty.tyutrealPanel.SetActive(true);
		ty.StartTyutoreal();
	}

	static void Home(SoundController sound)
	{
		GameObject uiRoot = Obj("UI Root");
		uiRoot.AddComponent<UIRoot>();
		uiRoot.AddComponent<UIRoot_Custom>();

		GameObject homeObj = Obj("Home");
		HomeController home = homeObj.AddComponent<HomeController>();
		home.homePanel = Obj("HomePanel", homeObj);
		home.mainButtons = Obj("MainButtons", home.homePanel);
		home.unitListCloseButton = Obj("UnitListCloseButton", homeObj);
		home.charaPrefab = new[] { Obj("HireChara", homeObj, false) };
		home.adControoler = Obj("Ad", homeObj).AddComponent<ADController>();
		home.adControoler.banner = Obj("AdBanner", home.adControoler.gameObject, false);
		Label("AdText", home.adControoler.banner, "[AD]");
		home.tyutorealController = Tutorial(homeObj, sound, home.adControoler);
		// The home screen reuses the tutorial's own panel and hands, so hiding hands from either
		// side affects the same objects.
		home.tyutorealPanel = home.tyutorealController.tyutrealPanel;
		home.tyutorealHand = home.tyutorealController.tyutorealHand;

		// The yes/no dialog: the talk panel with its three animated buttons.
		GameObject jugeObj = Obj("JugeButton", homeObj);
		JugeButtonController juge = jugeObj.AddComponent<JugeButtonController>();
		home.jugeButtonControoler = juge;
		juge.homeControoler = home;
		juge.soundControoler = sound;
		juge.messegeTextLabel = Label("MessageText", jugeObj, "", true);
		juge.button = new GameObject[3];
		string[] buttonNames = { "YesButton", "NoButton", "CloseButton" };
		// Index 0 is Yes, 1 is No and 2 is Close; each starts hidden and carries a 0.25 s ButtonIn
		// clip.
		for (int i = 0; i < 3; i++)
		{
			juge.button[i] = Obj(buttonNames[i], jugeObj, false);
			Animated(juge.button[i], "ButtonIn", 0.25f);
		}
		juge.yesButtonLabel = Label("YesLabel", juge.button[0]);
		juge.noButtonLabel = Label("NoLabel", juge.button[1]);
		juge.closeText = Label("CloseLabel", juge.button[2]);
		juge.backSeet = Obj("BackSeet", jugeObj, false);
		juge.itemWindowBackSeet = Obj("ItemWindowBackSeet", jugeObj, false);
		juge.homeButton = Obj("HomeButton", homeObj);
		juge.charaCamera = Obj("HomeCharaCamera", homeObj, false);

		// Unit list, details, party check.
		GameObject unitObj = Obj("UnitWindow", homeObj);
		UnitWindowController units = unitObj.AddComponent<UnitWindowController>();
		units.unitListWindow = Obj("UnitListWindow", unitObj);
		// PartyGrid and its start plate are placed at world height 3.5, the list's start plate at
		// 1; the drag command moves them further.
		units.partyGrid = Obj("PartyGrid", units.unitListWindow, true, 3.5f);
		units.partyStartPlate = Obj("PartyStartPlate", units.partyGrid, true, 3.5f);
		units.listGrid = Obj("ListGrid", units.unitListWindow);
		units.listGrid.AddComponent<UIGrid>();
		units.listStartPlate = Obj("ListStartPlate", units.listGrid, true, 1f);

		// The detail window starts hidden and is shared by the dialog, the equipment window and
		// every unit plate.
		UnitDetealWindow deteal = Obj("UnitDetealWindow", homeObj, false).AddComponent<UnitDetealWindow>();
		deteal.soundControoler = sound;
		deteal.unitWindowControoler = units;
		deteal.nameText = Label("DetealName", deteal.gameObject);
		deteal.levelText = Label("DetealLevel", deteal.gameObject);
		deteal.paramText = Labels("DetealParam", 6, deteal.gameObject);
		deteal.itemText = Labels("DetealItem", 5, deteal.gameObject);
		deteal.quiteWindow = Obj("ItemChoiceWindow", homeObj, false);
		juge.unitDetealWindow = deteal;

		QuiteCheckWindowControoler quite = Obj("QuiteCheckWindow", homeObj).AddComponent<QuiteCheckWindowControoler>();
		quite.text = Labels("QuiteText", 10, quite.gameObject);
		quite.titleText = Labels("QuiteTitle", 2, quite.gameObject);
		quite.unitDetealWindow = deteal;
		quite.color = new[] { green, red, white };
		quite.soundContorooler = sound;

		MenberCheckWindowControoler check = Obj("MenberCheckWindow", homeObj, false).AddComponent<MenberCheckWindowControoler>();
		check.text = Labels("CheckText", 22, check.gameObject);
		check.titleText = Label("CheckTitle", check.gameObject);
		check.color = new[] { green, red, white };
		check.soundContorooler = sound;
		check.unitWindowController = units;
		check.backSprite = Obj("MenberCheckBack", homeObj, false);
		units.menberCheckWindow = check;
		// With the default party size of 6 this stores 5.
		units.SetMembar = GlobalParam.playerPartyNum - 1;

		// Training level-up window and its effect.
		TraningControoler traning = Obj("Traning", homeObj).AddComponent<TraningControoler>();
		traning.text = Label("TraningText", traning.gameObject);
		UnitLevelUPWindow levelUp = Obj("LevelUpWindow", homeObj, false).AddComponent<UnitLevelUPWindow>();
		traning.levelUpWindow = levelUp;
		levelUp.traningControoler = traning;
		levelUp.text = Labels("LevelUpText", 12, levelUp.gameObject);
		levelUp.titleText = Label("LevelUpTitle", levelUp.gameObject);
		levelUp.GoldLabel = Label("LevelUpGold", levelUp.gameObject);
		levelUp.color = new[] { green, red, white };
		levelUp.soundContorooler = sound;
		levelUp.backSprite = Obj("LevelUpBack", homeObj, false);
		LevelUpEffect eff = Obj("LevelUpEff", homeObj, false).AddComponent<LevelUpEffect>();
		eff.torecon = traning;
		// The effect text scales over 0.5 s and reuses the level-up window's back sprite.
		eff.text = Obj("LevelUpEffText", eff.gameObject);
		Tween<TweenScale>(eff.text, 0.5f);
		eff.brackObj = levelUp.backSprite;
		levelUp.LevelUpEff = eff.gameObject;
		juge.traningControoler = traning;

		// The unit plate prefab, kept hidden in the scene.
		GameObject plateObj = Obj("UnitPlate", unitObj, false);
		// The plate template stays inactive under UnitWindow and is handed to the unit window as
		// platePrefab.
		UnitPlate plate = plateObj.AddComponent<UnitPlate>();
		plate.nameText = Label("Name", plateObj);
		plate.LevelText = Label("Level", plateObj);
		plate.paramText = Labels("Param", 6, plateObj);
		plate.charaSprite = Obj("Chara", plateObj).AddComponent<UISprite>();
		plate.jobLabel = Label("Job", plateObj);
		plate.posLabel = Label("Grade", plateObj);
		Obj("GradeBack", plate.posLabel.gameObject).AddComponent<UISprite>();
		plate.defaltNumLabel = Label("Num", plateObj);
		plate.backPlateSprite = Obj("BackPlate", plateObj).AddComponent<UISprite>();
		plate.button = Obj("Button", plateObj);
		plate.button.AddComponent<UIButton>();
		// Index 0 is the button's text, 1 its level-up text, 2 its price text.
		plate.buttonText = new[] { Label("ButtonText", plate.button), Label("LevelUpText", plate.button), Label("PriceText", plate.button) };
		plate.infoButton = Obj("InfoButton", plateObj);
		Label("InfoText", plate.infoButton);
		plate.menberMark = Obj("MemberMark", plateObj, false);
		Label("MarkText", plate.menberMark, "*");
		plate.pos = Obj("DetealPos", plateObj);
		plate.levelUpObj = Obj("LevelUpObj", plateObj, false);
		Tween<TweenScale>(plate.levelUpObj, 0.3f);
		plate.getDevelopPointEff = Obj("DevelopEff", plateObj, false);
		// Four button colours in the order green, red, white, black; the type and back colours use
		// white, green, red.
		plate.buttonColor = new[] { green, red, white, Color.black };
		plate.typeColor = new[] { white, green, red };
		plate.typeColor2 = new[] { Color.black, Color.black, Color.black };
		plate.backSpriteColor = new[] { white, green, red };
		plate.detealWindow = deteal;
		plate.traningControoler = traning;
		plate.jugeButtonControoler = juge;
		units.platePrefab = plateObj;

		// Hiring.
		SrchControoler srch = Obj("Srch", homeObj).AddComponent<SrchControoler>();
		srch.jugeButtonControoler = juge;
		srch.srchWindow = Obj("SrchWindow", homeObj, false);
		srch.nameText = Label("SrchName", srch.srchWindow);
		juge.srchControoler = srch;

		// Shop: the plate template "StartItemPlate" stands first in the grid.
		ShopControoler shop = Obj("Shop", homeObj).AddComponent<ShopControoler>();
		shop.soundControoler = sound;
		shop.text = Label("ShopText", shop.gameObject, "", true);
		shop.itemWindow = Obj("ShopItemWindow", shop.gameObject, false);
		shop.gridObj = Obj("ShopGrid", shop.itemWindow);
		shop.gridObj.AddComponent<UIGrid>();
		// Placed at height 1; this one plate is both the template to copy and the first plate of
		// the grid.
		GameObject itemPlate = Obj("StartItemPlate", shop.gridObj, true, 1f);
		ItemPlate ip = itemPlate.AddComponent<ItemPlate>();
		ip.nameText = Label("ItemName", itemPlate);
		ip.effectText = Label("ItemEffect", itemPlate);
		ip.priceText = Label("ItemPrice", itemPlate);
		ip.button = Obj("ItemButton", itemPlate);
		ip.buttonText = Label("ItemButtonText", ip.button);
		shop.generatePlate = shop.startPlate = itemPlate;
		// Spacing value handed to the shop as is.
		shop.margin = 0.47f;
		shop.sortButton = Obj("SortButton", shop.itemWindow, false);
		shop.sortText = Label("SortText", shop.sortButton);
		// Two tabs whose labels read Buy and Sell.
		shop.tab = new[] { Obj("Tab0", shop.itemWindow).AddComponent<UIButton>(), Obj("Tab1", shop.itemWindow).AddComponent<UIButton>() };
		shop.tabText = new[] { Label("Tab0Text", shop.tab[0].gameObject, "Buy"), Label("Tab1Text", shop.tab[1].gameObject, "Sell") };
		shop.color = new[] { green, white, white, Color.black };
		shop.arratWindow = Obj("ArratWindow", shop.gameObject, false);
		juge.shopControoler = shop;

		// Popups.
		GameObject shopPopup = Obj("ShopPopup", homeObj, false);
		ToggleGrid toggle = Obj("ShopTabs", shopPopup).AddComponent<ToggleGrid>();
		toggle.goldTab = Obj("GoldTab", toggle.gameObject).AddComponent<UIToggle>();
		toggle.goldPage = Obj("GoldPage", shopPopup, false);
		Label("GoldPageText", toggle.goldPage, "Gold");
		toggle.otherPages = new[] { Obj("ItemPage", shopPopup) };
		Label("ItemPageText", toggle.otherPages[0], "Items");
		OpenShopPopup openShop = Obj("ShopPopupButton", homeObj).AddComponent<OpenShopPopup>();
		// The button is given both the popup and the tab group inside it.
		openShop.targetPopup = shopPopup.transform;
		openShop.targetTab = toggle.transform;

		// The popup starts hidden.
		GameObject popup = Obj("Popup", homeObj, false);
		Label("PopupText", popup, "Notice");
		PopupController popupCtl = popup.AddComponent<PopupController>();
		popupCtl.exitButton = Obj("PopupExit", popup).transform;
		popupCtl.exitButton.gameObject.AddComponent<UIButton>();
		// Must match the clip name registered on the popup below, PopupOut, 0.5 s long.
		popupCtl.exitAnimationName = "PopupOut";
		Animated(popup, "PopupOut", 0.5f);
		Obj("PopupButton", homeObj).AddComponent<OpenPopup>().targetPopup = popup.transform;

		// Ship detail with its three ships.
		ShipDetealWindow ship = Obj("ShipDetealWindow", homeObj).AddComponent<ShipDetealWindow>();
		ship.soundControoler = sound;
		ship.nameText = Label("ShipName", ship.gameObject);
		ship.paramText = Labels("ShipParam", 3, ship.gameObject);
		ship.ItemLabel = Labels("ShipItem", 5, ship.gameObject);
		ship.itemWindow = Obj("ShipItemWindow", ship.gameObject, false);
		ship.itemWindowControoler = ship.itemWindow.AddComponent<ItemWindowControoler>();
		ship.ItemChoiceWindow = Obj("ShipItemChoice", ship.gameObject, false);
		ship.shipObj = Objs("Ship", 3, ship.gameObject);
		// The saved MainShipID picks one of the three ships, so it must be 0, 1 or 2; an unsaved
		// key reads as 0, showing the first ship.
		ship.shipObj[PlayerPrefs.GetInt("MainShipID")].SetActive(true);
		ship.InstanceDetealPlate(PlayerPrefs.GetInt("MainShipID"));

		// World map, dungeon detail and its found items.
		MapControoler map = Obj("Map", homeObj).AddComponent<MapControoler>();
		map.soundControoler = sound;
		map.MapButtonFlg = true;
		map.backButton = Obj("MapBackButton", map.gameObject);
		map.statuObj = Obj("MapStatus", map.gameObject);
		map.DansionDetealWindow = Obj("DansionDetealWindow", map.gameObject, false);
		map.dansionSelecter = map.DansionDetealWindow.AddComponent<DansionSelectController>();
		MissionItemListWindow list = Obj("AreaItemList", map.DansionDetealWindow).AddComponent<MissionItemListWindow>();
		list.areaName = Label("AreaName", list.gameObject);
		list.itemText = Label("AreaItems", list.gameObject);
		map.dansionSelecter.missionItemListWindow = list;
		// One map object per AreaDatas row, all inactive; each carries a TextMesh, so Show lists
		// its text once it is active and has text.
		map.mapObj = Objs("MapObj", MissionData.AreaDatas.GetLength(0), map.gameObject);
		foreach (GameObject m in map.mapObj)
		{
			m.AddComponent<TextMesh>();
			GameObject point = Obj("MapPoint", m);
			point.AddComponent<MapObject>();
			point.AddComponent<MeshRenderer>();
		}
		// Two materials, named MapCurrent and MapOpened.
		map.mapObjMat = new[] { new Material("MapCurrent"), new Material("MapOpened") };

		// Small parts: localized labels, a self-hiding effect and a test body.
		GameObject local = Obj("LocalizedLabel", homeObj);
		local.AddComponent<UILabel>().text = "ようこそ、隊長！";
		local.AddComponent<TypewriterEffect>();
		// The label starts in Japanese and carries an English line for locaraizeText.
		local.AddComponent<locaraizeText>().enText = "Welcome, Captain!";
		GameObject ending = Obj("EndingLabel", homeObj);
		ending.AddComponent<UILabel>().text = "おめでとうございます！";
		ending.AddComponent<locaraizeText>().endingFlg = true;
		ending.GetComponent<locaraizeText>().enText = "";
		Obj("SelfHideEffect", homeObj).AddComponent<DestroySelf>();
		GameObject body = Obj("Body", homeObj);
		body.AddComponent<Rigidbody>();
		// A lone root-level body with a Rigidbody and the test component.
		body.AddComponent<test>();
	}
}
