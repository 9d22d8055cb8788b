// The host's scene table: the Menu scene. Shared parts first (dialogs, lists, detail plane, guide),
// then the panels UIMenuControl switches between, each block marked with the area it serves; the
// frame (UIMenuControl) comes last, so its Start opens the stage panel once the rest has started.
using System;
using System.Collections.Generic;
using System.Linq;
using EasyMotion2D;
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		MainCamera();
		GameObject root = Obj("Menu");

		// ---- shared: weapon and material art, message box, server wait mask
		Add<WeaponManager>(Obj("WeaponManager", root), w =>
		{
			w.AnimationClips = new SpriteAnimationClip[Enum.GetNames(typeof(WEAPON_NAME)).Length - 1];
			for (int i = 0; i < w.AnimationClips.Length; i++)
				w.AnimationClips[i] = new SpriteAnimationClip { name = ((WEAPON_NAME)i).ToString() };
		});
		Add<MaterialManager>(Obj("MaterialManager", root), m =>
		{
			m.masterClips = new SpriteAnimationClip[5];
			for (int i = 0; i < 5; i++)
				m.masterClips[i] = new SpriteAnimationClip { name = "Material" + (i + 1) };
		});
		Add<DialogManager>(Obj("DialogManager", root), d =>
		{
			GameObject box = Obj("Dialog", d.gameObject, false);
			d.obj_Dialog = box;
			d.text_Title = Text(box, "Title");
			d.text_Content = Text(box, "Content");
			d.obj_OneBtn = Obj("OneBtn", box);
			d.obj_TwoBtns = Obj("TwoBtns", box);
			d.obj_ThreeBtns = Obj("ThreeBtns", box);
			d.text_ConfirmBtn = Text(d.obj_ThreeBtns, "Confirm");
			d.text_MiddleBtn = Text(d.obj_ThreeBtns, "Middle");
			d.text_RefuseBtn = Text(d.obj_ThreeBtns, "Refuse");
		});
		Add<ServerLoading>(Obj("ServerLoading", root), s => s.obj_Loading = Obj("Loading", s.gameObject, false));

		// ---- shared: the card lists (package, hired helpers, lottery prizes, friends)
		ScrollListManager lists = Add<ScrollListManager>(Obj("ScrollListManager", root), s =>
		{
			s.packageList = Add<ScrollList>(Obj("PackageList", s.gameObject));
			s.helpPartnerList = Add<ScrollList>(Obj("HelpPartnerList", s.gameObject));
			s.lotteryList = Add<ScrollList>(Obj("LotteryList", s.gameObject));
			s.friendList = Add<ScrollList>(Obj("FriendList", s.gameObject));
			s.pre_WeaponSpirit = WeaponCard();
			s.pre_MaterialSprite = Add<MaterialSprite>(Prefab("MaterialSprite"), m => m.stars = Items<GameObject>(m.gameObject, "Star", 5).ToArray());
		});

		// ---- shared: the weapon/material detail plane
		GameObject infoPlane = Obj("WeaponInfoPlane", root);
		Add<UIMenu_DetailWeaponInfo>(infoPlane, d =>
		{
			d.obj_InfoPlane = infoPlane;
			d.stars = Items<GameObject>(infoPlane, "Star", 5);
			d.obj_Weapon = Anim(infoPlane, "Weapon").gameObject;
		});

		// ---- tutorial: highlights, guide logic, story dialogs
		// The menu's Equip button, which the guide lights (BrightEquipBtn).
		UIMenu_Tutorial tutorial = Add<UIMenu_Tutorial>(Obj("UIMenu_Tutorial", root), t => t.button_Equip = Button(root, "Button_Equip"));
		Add<MenuTutorialLogic>(Obj("MenuTutorialLogic", root));
		Add<GameTutorialManager>(Obj("GameTutorialManager", root));
		// Fields the code makes on first use are kept empty (set here only to get no placeholder).
		PlotDialogManager plot = Add<PlotDialogManager>(Obj("PlotDialogManager", root), p => p.obj_PlotDialog = p.obj_PrefabDialog = PlotDialog());
		plot.obj_PlotDialog = null;

		// ---- stage map: chapters, stages, activities, helpers, confirm
		GameObject stage = Obj("UIMenu_StageControl", root);
		MenuStageManager stageManager = Add<MenuStageManager>(stage, m =>
		{
			m.LoadingScene = "Loading";
			m.StoryPlotScene = "Story";
			// Stages whose story plays first (the Story scene's PlotDialogManager plays storyPlotID).
			m.storyPlotStagesList = new List<int> { 9, 105 };
		});
		UIMenu_SelectChapter chapters = Add<UIMenu_SelectChapter>(Obj("SelectChapter", stage), c =>
		{
			// A node a chapter, 1-19 (GameConstant.GetChapterByStage); tapping one is Invoke_StageNormal <n> here.
			c.Stage_UnlockObj = Items<GameObject>(c.gameObject, "Chapter", 19);
			c.Stage_LockedObj = Items<GameObject>(c.gameObject, "ChapterLocked", 19);
			c.obj_MapBG = Obj("MapBG", stage); // behind the pages opened from the map, not on it
		});
		Stage_ActivityEvent activity = Add<Stage_ActivityEvent>(Obj("Stage_ActivityEvent", stage), a =>
		{
			GameObject go = a.gameObject;
			a.obj_EventParent = go;
			a.obj_StageParent = Obj("Root_StageSub_Event", stage);
			a.obj_EventChapter = Items<GameObject>(go, "EventChapter", 4);
			a.Btn_Activity = Items<UIButton>(go, "Btn_Activity", 4);
			a.text_EveryActivityName = Items<SpriteText>(go, "ActivityName", 4);
			a.text_EveryActivityContent = Items<SpriteText>(go, "ActivityContent", 4);
			a.text_EveryActivityTime = Items<SpriteText>(go, "ActivityTime", 4);
			a.text_TimeBG = Items<SpriteText>(go, "TimeBG", 4);
			a.obj_ActivitySubstages = Items<GameObject>(go, "Substage", 6);
			a.Button_Substages = Items<UIButton>(go, "Button_Substage", 6);
			a.text_APs = Items<SpriteText>(go, "AP", 6);
			a.text_Head = Items<SpriteText>(go, "Head", 6);
			a.text_MonsterLevels = Items<SpriteText>(go, "MonsterLevel", 6);
			a.monsterLevel = Items<PackedSprite>(go, "MonsterColor", 6);
			a.text_RemainStageTimes = Items<SpriteText>(go, "RemainTimes", 6);
			a.obj_DailyAwards = Items<GameObject>(go, "DailyAward", 7);
			a.obj_DailyAwards_1 = Items<GameObject>(go, "DailyAward_1", 7);
			a.smallActivityPrefab = Prefab("SmallActivity");
			Add<UIMenu_ChapterActivity>(a.smallActivityPrefab);
		});
		GameObject confirm = Obj("Root_Confirming", stage);
		Add<Stage_ConfirmWeapon>(confirm, c =>
		{
			c.obj_FirWeaponFrames = Items<GameObject>(confirm, "FirFrame", 3);
			c.obj_SecWeaponFrames = Items<GameObject>(confirm, "SecFrame", 3);
			c.obj_ThiWeaponFrames = Items<GameObject>(confirm, "ThiFrame", 3);
			c.obj_FriendWeaponFrames = Items<GameObject>(confirm, "FriendFrame", 3);
			c.stars_FirWeapon = Items<GameObject>(confirm, "FirStar", 5);
			c.stars_SecWeapon = Items<GameObject>(confirm, "SecStar", 5);
			c.stars_ThiWeapon = Items<GameObject>(confirm, "ThiStar", 5);
			c.stars_FriendWeapon = Items<GameObject>(confirm, "FriendStar", 5);
			c.obj_firWeapon = Anim(confirm, "FirWeapon").gameObject;
			c.obj_secWeapon = Anim(confirm, "SecWeapon").gameObject;
			c.obj_thiWeapon = Anim(confirm, "ThiWeapon").gameObject;
			c.obj_friWeapon = Anim(confirm, "FriWeapon").gameObject;
		});
		Add<UIMenu_Stage>(stage, s =>
		{
			s.NextScene = "Loading";
			s.storyPlotScene = "Story";
			s.menuStageManager = stageManager;
			s.Root_Confirming = confirm;
			s.activityStageEventController = activity;
			s.Root_StageSub_Event = activity.obj_StageParent;
			s.normalStageActivityController = Add<UIMenu_ChapterActivity>(Obj("NormalStageActivity", stage));
			s.eventStageSmallActivityController = Add<UIMenu_ChapterActivity>(Obj("EventStageActivity", stage));
			s.totalSubStages = Items<GameObject>(stage, "SubStage", 6);
			s.SubStage_UnlockObj = new List<GameObject>();
			s.SubStage_LockedObj = new List<GameObject>();
			foreach (GameObject sub in s.totalSubStages)
			{
				s.SubStage_UnlockObj.Add(Obj("Unlock", sub));
				s.SubStage_LockedObj.Add(Obj("Locked", sub));
			}
			s.SubStage_AP = Items<SpriteText>(stage, "AP", 6);
			s.text_MonsterLevel = Items<SpriteText>(stage, "MonsterLevel", 6);
			s.monsterColor = Items<PackedSprite>(stage, "MonsterColor", 6);
			s.Button_Event = Shown<UIStateToggleBtn>(stage, "Button_Event");
			s.Button_Event.stateNames = new[] { "Normal", "Event" };
			// The chapter map slides in and out on the normal/event switch; the slide's end event
			// (AnimationEnd on the map) lets the switch and the chapters be tapped again.
			s.Root_Stage = chapters.gameObject;
			s.anim_Stage = s.Root_Stage.AddComponent<Animation>();
			s.Root_Stage.AddComponent<AnimationEndEvent>().functionName = "AnimationEnd";
			// The notice button and the event screen's chapter and sub-stage buttons call the
			// stage map's handlers (Invoke_ActivityPanel, Invoke_StageEvent, Invoke_StageSubEvent).
			s.noticeBtnChange = Obj("noticeBtnChange", stage).AddComponent<UIButton>();
			foreach (UIButton button in activity.Btn_Activity.Concat(activity.Button_Substages).Concat(new[] { s.noticeBtnChange }))
				button.scriptWithMethodToInvoke = s;
		});

		// ---- equipment: equip slots, strengthen, evolution, sell
		GameObject equip = Obj("EquipPanel", root);
		UIMenu_Equip equipPanel = Add<UIMenu_Equip>(equip, e =>
		{
			e.button_Equipment = Button(equip, "Button_Equipment");
			e.button_Strengthen = Button(equip, "Button_Strengthen");
			e.button_Evolution = Button(equip, "Button_Evolution");
			e.button_SkillUp = Button(equip, "Button_SkillUp");
			e.Root_Main = Obj("Root_Main", equip);
			e.Root_Equipment = Obj("Root_Equipment", equip);
			e.Root_Strength = Obj("Root_Strength", equip);
			e.Root_Evolution = Obj("Root_Evolution", equip);
			e.Root_WeaponSkill = Obj("Root_WeaponSkill", equip);
			e.Root_Sell = Obj("Root_Sell", equip);
		});
		Wire(equipPanel.button_Equipment, equipPanel, "DirectToEquipment");
		Wire(equipPanel.button_Strengthen, equipPanel, "Invoke_Strengthen");
		Wire(equipPanel.button_Evolution, equipPanel, "Invoke_Evolution");
		Wire(equipPanel.button_SkillUp, equipPanel, "Invoke_SkillUp");
		Add<Equip_SelectEquipment>(equip.transform.Find("Root_Equipment").gameObject, s =>
		{
			GameObject go = s.gameObject;
			s.rarity_FirWeapon = Items<GameObject>(go, "FirStar", 5);
			s.rarity_SecWeapon = Items<GameObject>(go, "SecStar", 5);
			s.rarity_ThiWeapon = Items<GameObject>(go, "ThiStar", 5);
			s.obj_Primary_Po = Items<GameObject>(go, "FirPo", 3);
			s.obj_Second_Po = Items<GameObject>(go, "SecPo", 3);
			s.obj_Third_Po = Items<GameObject>(go, "ThiPo", 3);
			s.title_Primary_PoBG = Items<SpriteText>(go, "FirPoBG", 3);
			s.title_Second_PoBG = Items<SpriteText>(go, "SecPoBG", 3);
			s.title_Third_PoBG = Items<SpriteText>(go, "ThiPoBG", 3);
			s.fir_weaponFrames = Items<GameObject>(go, "FirFrame", 3);
			s.sec_weaponFrames = Items<GameObject>(go, "SecFrame", 3);
			s.thi_weaponFrames = Items<GameObject>(go, "ThiFrame", 3);
			s.weaponSprites = new List<GameObject> { Anim(go, "FirWeapon").gameObject, Anim(go, "SecWeapon").gameObject, Anim(go, "ThiWeapon").gameObject };
		});
		GameObject evolution = equip.transform.Find("Root_Evolution").gameObject;
		Add<UIMenu_Evolution>(evolution);
		Add<Evolution_SelectedWeapon>(evolution, s =>
		{
			s.selectedWeaponInfoScript = SmallInfo(evolution, "SelectedWeapon");
			s.evolutionWeaponInfoScript = SmallInfo(evolution, "EvolutionWeapon");
		});
		// ---- skill-up (a page of the equip panel)
		GameObject skill = equip.transform.Find("Root_WeaponSkill").gameObject;
		Add<UIMenu_WeaponSkill>(skill, s =>
		{
			s.upgradeSkillManager = Add<WeaponUpgradeSkillManager>(skill);
			s.selectedWeaponScript = SmallInfo(skill, "SelectedWeapon");
			s.upgradeSkillWeaponScript = SmallInfo(skill, "UpgradeSkillWeapon");
			s.selectedItemsScripts = new List<SmallWeaponInfo>();
			for (int i = 0; i < 4; i++)
				s.selectedItemsScripts.Add(SmallInfo(skill, "SelectedItem" + i));
			s.obj_Animations = Items<GameObject>(skill, "Animation", 3);
		});

		// ---- gashapon
		GameObject lottery = Obj("LotteryPanel", root);
		Add<GashaponManager>(lottery);
		Add<UIMenu_Gashapon>(lottery);

		// ---- shop: coins for gems, weapons, gift and gem pages (the gem shop is kept from Preload)
		// The coin shop's panel opens on ShowShopPanel; its packs are inspector numbers (gems paid,
		// coins got, bonus coins on the discount badge).
		Add<CoinShopController>(Obj("CoinShop", root), c =>
		{
			GameObject panel = c.ShopPanel = Obj("ShopPanel", c.gameObject, false);
			c.disCount = Items<GameObject>(panel, "DisCount", 6).ToArray();
			c.disCountText = Items<SpriteText>(panel, "DisCountText", 6).ToArray();
			c.coinText = Items<SpriteText>(panel, "Coin", 6).ToArray();
			c.gemText = Items<SpriteText>(panel, "Gem", 6).ToArray();
			c.cost_gem = new[] { 10, 20, 50, 100, 200, 500 };
			c.coin_num = new[] { 1000, 2000, 5000, 10000, 20000, 50000 };
			c.dis_num = new[] { 0, 0, 0, 500, 2000, 10000 };
		});
		// The shop opens on ResetWeaponShop (its main page starts hidden); a card's frame opens its
		// detail (ShowShopItem), its price tag is its buy button (Invoke_ClickBuy).
		WeaponShopManager weaponShop = Add<WeaponShopManager>(Obj("WeaponShop", root), w =>
		{
			w.sprite = Add<WeaponShopSprite>(Prefab("WeaponShopSprite"), s =>
			{
				s.stars = Items<GameObject>(s.gameObject, "Star", 5).ToArray();
				s.weaponSprite = Anim(s.gameObject, "WeaponSprite").gameObject;
				s.goldFrame = Button(s.gameObject, "GoldFrame");
				s.silverFrame = Button(s.gameObject, "SilverFrame");
				s.cooperFrame = Button(s.gameObject, "CopperFrame");
				s.coinPic = Button(s.gameObject, "coinPic");
				s.gemPic = Button(s.gameObject, "gemPic");
				s.RMBPic = Button(s.gameObject, "RMBPic");
				foreach (GameObject price in new[] { s.coinPic, s.gemPic, s.RMBPic })
					Wire(price, s, "Invoke_ClickBuy");
			});
			w.obj_MainPanel = Obj("MainPanel", w.gameObject, false).AddComponent<Animation>();
			w.obj_ShopWeaponParent = Obj("WeaponPage", w.gameObject, false);
			w.scrollList = Add<ScrollList>(Obj("ShopList", w.obj_ShopWeaponParent));
			w.pre_BagGift = GiftPanel("BagGift");
			w.pre_Gems = GiftPanel("Gems");
			w.obj_BagGiftPanel = w.obj_GemsPanel = w.pre_Gems;
		});
		weaponShop.obj_BagGiftPanel = null;
		weaponShop.obj_GemsPanel = null;

		// ---- rewards: tasks and achievements, daily login award
		RewardManager rewards = Add<RewardManager>(Obj("RewardManager", root));
		// The stage map's award button opens the reward centre.
		GameObject awardBtn = stage.GetComponent<UIMenu_Stage>().obj_AwardBtn;
		awardBtn.AddComponent<UIButton>();
		Wire(awardBtn, rewards, "RealRefreshAwardInfo");
		Add<RewardController>(Obj("RewardController", root), r =>
		{
			r.obj_RewardItemPrefab = Prefab("RewardItem");
			GameObject item = r.obj_RewardItemPrefab;
			item.AddComponent<UIListItem>();
			Add<RewardItem>(item, i =>
			{
				i.btn_Item = Shown<UIButton>(item, "btn_Item");
				i.progressBG_1 = Shown<PackedSprite>(item, "progressBG_1");
			});
		});
		Add<DailyAward>(Obj("DailyAward", root), d => d.obj_DailyLogin = Obj("obj_DailyLogin", d.gameObject, false));

		// ---- others: the others panel, social (friends), the notice web view
		GameObject others = Obj("OthersPanel", root);
		GameObject social = Obj("SocialPanel", root);
		Add<UIMenu_Social>(social);
		Add<FriendManager>(social);
		Add<WebViewManager>(Obj("WebViewManager", root));

		// ---- the frame: user info bar, button marks, panel switch
		UIMenuControl control = Add<UIMenuControl>(Obj("UIMenuControl", root), c =>
		{
			c.obj_UserInfo = Obj("UserInfo", c.gameObject);
			c.text_Gold = Text(c.obj_UserInfo, "Gold");
			c.text_Gem = Text(c.obj_UserInfo, "Gem");
			c.text_Level = Text(c.obj_UserInfo, "Level");
			c.text_FTG = Text(c.obj_UserInfo, "Stamina");
			c.obj_StagePanel = stage;
			c.obj_EquipPanel = equip;
			c.obj_LotteryPanel = lottery;
			c.obj_SocialPanel = social;
			c.obj_OthersPanel = others;
			c.WeaponInfoPlane = infoPlane;
			c.WeaponInfoPlane_UpCom = Obj("UpCom", infoPlane);
			c.WeaponInfoPlane_DownCom = Obj("DownCom", infoPlane);
			c.normalWeaponSrollList = lists.packageList;
			c.friendHelpWeaponScrollList = lists.helpPartnerList;
			c.LotteryWeaponScrolllist = lists.lotteryList;
		});
		Wire(tutorial.button_Equip, control, "Invoke_EquipPanel");
	}

	/// <summary>n objects name0.. under parent: the objects themselves, or a T added to each.</summary>
	static List<T> Items<T>(GameObject parent, string name, int n) where T : UnityEngine.Object
	{
		List<T> list = new List<T>();
		for (int i = 0; i < n; i++)
		{
			GameObject go = Obj(name + i, parent);
			list.Add(typeof(T) == typeof(GameObject) ? (T)(UnityEngine.Object)go : (T)(UnityEngine.Object)go.AddComponent(typeof(T)));
		}
		return list;
	}

	static SpriteText Text(GameObject parent, string name)
	{
		return Obj(name, parent).AddComponent<SpriteText>();
	}

	/// <summary>An object showing a weapon or material (WeaponManager/MaterialManager play its clip).</summary>
	static SpriteAnimation Anim(GameObject parent, string name)
	{
		return Obj(name, parent).AddComponent<SpriteAnimation>();
	}

	/// <summary>A control whose renderer the code turns on and off.</summary>
	static T Shown<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	static GameObject Button(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UIButton>();
		return go;
	}

	/// <summary>A small weapon slot (skill-up and evolution pages).</summary>
	static SmallWeaponInfo SmallInfo(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent);
		return Add<SmallWeaponInfo>(go, s =>
		{
			s.stars = Items<GameObject>(go, "Star", 5);
			s.obj_Weapon = Anim(go, "Weapon").gameObject;
		});
	}

	/// <summary>The weapon card of the lists; an energy card shows its own card instead.</summary>
	static WeaponSpirit WeaponCard()
	{
		GameObject go = Prefab("WeaponSpirit");
		WeaponSpirit card = Add<WeaponSpirit>(go, w =>
		{
			w.stars = Items<GameObject>(go, "Star", 5);
			w.frameColor = Items<GameObject>(go, "Frame", 3);
			w.weaponTexture = Anim(go, "WeaponTexture").gameObject;
			w.obj_ExperienceCard = w.pre_ExpCard = Prefab("ExperienceCard");
			Add<ExperienceCardSprite>(w.pre_ExpCard, e =>
			{
				e.obj_Stars = Items<GameObject>(e.gameObject, "Star", 5);
				e.obj_ExperienceCard = Anim(e.gameObject, "ExperienceCard").gameObject;
			});
		});
		card.obj_ExperienceCard = null;
		return card;
	}

	/// <summary>The shop's gift and gem pages.</summary>
	static GameObject GiftPanel(string name)
	{
		GameObject go = Prefab(name);
		Add<ShopCity_Gift>(go, g =>
		{
			g.bagGiftPrices = Items<SpriteText>(go, "GiftPrice", 3);
			g.gemCountsText = Items<SpriteText>(go, "GemCount", 6);
			g.gemPricesText = Items<SpriteText>(go, "GemPrice", 6);
		});
		return go;
	}
}
