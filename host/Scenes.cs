// The host's scene table: each scene the game loads by name, as the GameObjects and game scripts
// that scene holds, named as the code looks them up, with the inspector values the jobs need.
using System;
using System.Collections.Generic;
using System.Linq;
using EasyMotion2D;
using UnityEngine;

public static partial class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		{ "Preload", Preload },
		{ "Loading", Loading },
		{ "Story", Story },
		{ "Menu", Menu },
		{ "Battle", Battle },
	};

	static List<GameObject> built;

	/// <summary>Builds a scene: every object is made inactive first, filled, then activated in
	/// order, so each Awake sees the scene whole, as the engine's scene load does.</summary>
	public static void Build(string name)
	{
		Action make;
		if (!table.TryGetValue(name, out make))
		{
			Debug.LogError("no scene " + name);
			return;
		}
		built = new List<GameObject>();
		make();
		List<GameObject> objects = built;
		built = null;
		foreach (GameObject go in objects)
			if (go != null)
				go.SetActive(true);
	}

	/// <summary>A scene object; inactive ones stay so after the scene is built.</summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.parent = parent.transform;
		if (active)
			built.Add(go);
		return go;
	}

	/// <summary>A game script with its inspector values; its unset engine and UI fields get blank
	/// placeholders.</summary>
	static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (inspector != null)
			inspector(c);
		Engine.FillPlaceholders(c);
		return c;
	}

	/// <summary>A sprite animation whose clip fires an event at its end, where a job waits for the
	/// clip's end.</summary>
	static SpriteAnimation Clip(GameObject go, string clipName, float length, string endEvent)
	{
		SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
		SpriteAnimationClip clip = EventClip(clipName, length, WrapMode.Once, endEvent, new[] { length }, new[] { "" });
		anim.AddClip(clip);
		anim.clip = clip;
		return anim;
	}

	/// <summary>The scene's camera, tagged as Camera.main finds it.</summary>
	static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Prefab(string name)
	{
		return Engine.CreatePrefab(name);
	}

	/// <summary>The story dialog box that PlotDialogManager makes from its prefab (Story, Menu, Battle):
	/// a background per DialogMapBG_Type and the portraits the dialogue data names (name_expression),
	/// hidden until a line shows them; the speaker plate, the text, the next, skip and branch buttons.</summary>
	static GameObject PlotDialog()
	{
		GameObject go = Prefab("PlotDialog");
		Func<GameObject, string, GameObject> part = (parent, name) =>
		{
			GameObject p = Prefab(name);
			p.transform.parent = parent.transform;
			return p;
		};
		Add<DialogViewController>(go, d =>
		{
			d.obj_Maps = new List<GameObject>();
			foreach (DialogMapBG_Type map in Enum.GetValues(typeof(DialogMapBG_Type)))
				if (map != DialogMapBG_Type.Map_None)
					d.obj_Maps.Add(part(go, map.ToString()));
			d.obj_CharacterExpressions = new List<GameObject>();
			foreach (string portrait in new[] { "Captain_Normal", "Hero_Normal", "Hero_Angry" })
			{
				GameObject p = part(go, portrait);
				p.AddComponent<PackedSprite>();
				p.AddComponent<RoleExpressionController>();
				d.obj_CharacterExpressions.Add(p);
			}
			d.obj_LovelyFaces = new List<GameObject> { part(go, DialogLovelyFace.Face_Laugh.ToString()), part(go, DialogLovelyFace.Face_Cry.ToString()) };
			foreach (GameObject hidden in d.obj_Maps.Concat(d.obj_CharacterExpressions).Concat(d.obj_LovelyFaces))
				hidden.SetActive(false);
			d.obj_HeadName = part(go, "HeadName");
			d.text_CharacterName = part(d.obj_HeadName, "Name").AddComponent<SpriteText>();
			d.obj_Skip = part(go, "Skip");
			UIButton skip = d.obj_Skip.AddComponent<UIButton>();
			skip.scriptWithMethodToInvoke = d;
			skip.methodToInvoke = "Invoke_SkipPlot";
		});
		Add<CharacterBehavior>(go, c =>
		{
			c.text_Content = part(go, "Text").AddComponent<SpriteText>();
			c.obj_NextBtn = part(go, "NextBtn");
			c.obj_NextBtn.AddComponent<UIButton>();
		});
		Add<DialogBranchControl>(go, b =>
		{
			b.obj_BranchDialog = part(go, "Branch");
			b.obj_BranchDialog.SetActive(false);
			b.pre_Button = Prefab("BranchButton");
			b.pre_Button.AddComponent<UIButton>();
			part(b.pre_Button, "Label").AddComponent<SpriteText>();
		});
		return go;
	}

	// The time server's stand-in on this machine, started once a run.
	static string timeUrl;

	static void Preload()
	{
		GameObject root = Obj("Preload");
		Add<GameRunningData>(Obj("GameRunningData"));
		GameObject audio = Obj("AudioManager");
		audio.AddComponent<DonotDestroy>();
		Add<AudioManager>(audio);
		GameObject music = Obj("MusicController");
		music.AddComponent<DonotDestroy>();
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioSource>();
		Add<MusicController>(music);
		GameObject sound = Obj("SoundController");
		sound.AddComponent<DonotDestroy>();
		sound.AddComponent<AudioSource>();
		Add<SoundController>(sound);
		Add<BillingManager>(Obj("BillingManager"));
		// Kept across scenes (DontDestroyOnLoad): the menu reads it when a stage is picked, the battle after.
		Add<CombatData>(Obj("CombatData"), CombatTuning);
		// The battle's tuning, kept across scenes (DontDestroyOnLoad) like CombatData.
		Add<CharactorAnimation>(Obj("CharactorAnimation"), c =>
		{
			c.componentRotationRate = new[] { 0.2f, 0.6f, 0.3f, 1f };
			c.recoilRotationRate_Little = new[] { 0f, 1f, 0f, 2f };
			c.recoilRotationRate_Normal = new[] { 0f, 2f, 1f, 4f };
			c.recoilRotationRate_Big = new[] { 1f, 4f, 2f, 8f };
			c.recoilRotationDuration_Little = 0.05f;
			c.recoilRotationDuration_Normal = 0.1f;
			c.recoilRotationDuration_Big = 0.2f;
			c.recoilParameter_Min = new[] { 0f, 0f, 1f, 2f };
			c.recoilParameter_Max = new[] { 0f, 0.5f, 3f, 6f };
		});
		Add<SkillData>(Obj("SkillData"), s => s.range = 150);
		Add<Tutorial>(Obj("Tutorial"), t => { t.Stage_0_LastWave = 2; t.Stage_0_Fire = 1; });
		// Both keep themselves across scenes (DontDestroyOnLoad); the battle also calls the shop.
		Add<DailyTime>(Obj("DailyTime"), t => t.m_serverTimeURL = timeUrl ?? (timeUrl = ServerTime.Start()));
		Add<ShopController>(Obj("ShopController"), s =>
		{
			s.Items = Items<GameObject>(s.gameObject, "Item", 6).ToArray();
			s.GemNums = Items<SpriteText>(s.gameObject, "GemNum", 6).ConvertAll(t => t.gameObject).ToArray();
			s.Moneys = Items<SpriteText>(s.gameObject, "Money", 6).ConvertAll(t => t.gameObject).ToArray();
			s.Dis = Items<GameObject>(s.gameObject, "Dis", 7).ToArray();
			s.Discounts = Items<GameObject>(s.gameObject, "Discount", 7).ToArray();
			s.giveGems = Items<SpriteText>(s.gameObject, "GiveGems", 6).ToArray();
			// The gift's buy button: the shop sets which gift it buys (Invoke_PurchaseGift(0|1)).
			s.buyBtn = Obj("buyBtn", s.gameObject).AddComponent<UIButton>();
			s.buyBtn.scriptWithMethodToInvoke = s;
		});
		Add<LoadingTipsManager>(Obj("LoadingTipsManager", root));
		Add<ChangeAccount>(Obj("ChangeAccount", root));
		Add<DialogManager>(Obj("DialogManager", root), d => d.obj_Dialog = Obj("Dialog", d.gameObject, false));
		GameObject logo = Obj("Logo", root);
		GameObject story = Obj("story", logo);
		Add<StoryListener>(story);
		Add<LogoScene>(logo, s =>
		{
			s.LoadingScene = "Loading";
			s.menuScene = "Menu";
			s.story = Clip(story, "Animation 02", 3f, "AnimationEnd");
		});
		Add<LogoAnimManager>(Obj("LogoAnimManager", root));
	}

	static void Loading()
	{
		Add<LoadingTipsManager>(Obj("LoadingTipsManager"));
		Add<LoadingScene>(Obj("LoadingScene"), s =>
		{
			s.StoryScene = "Story";
			s.BattleScene = "Battle";
			s.MenuScene = "Menu";
		});
	}
}
