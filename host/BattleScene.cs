// The host's scene table: the Battle scene. Scripts are added in the order their Start methods need
// (EnemyManager, the factories and Fence before BattleLogicManager, whose Start drives the others).
using System;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;

public static partial class Scenes
{
	static partial void BattleResult(GameObject root, BattleLogicManager logic);
	static partial void BattleBosses(GameObject root);

	static void Battle()
	{
		// The camera sits at z -100 and the ground at z 50 below; the ground's 2000 by 2000 box is
		// left out of the click points that Host's scene listing prints.
		GameObject cam = MainCamera();
		cam.transform.position = new Vector3(0, 0, -100);
		cam.AddComponent<Animation>();

		GameObject root = Obj("Battle");
		GameObject sceneRoot = Obj("Sceen_root", root);
		GameObject ground = Obj("Ground", sceneRoot);
		ground.transform.position = new Vector3(0, 0, 50);
		Box(ground, 2000, 2000);

		GameObject ui = Obj("Root_UI", root);
		GameObject battleUI = Obj("BattleUI", ui);
		Add<BattleUIControler>(battleUI);
		GameObject pause = Button(ui, "Button_Pause");
		GameObject nextWave = Button(ui, "Button_NextWave");
		GameObject loading = Obj("Loading", root);
		Add<LoadingTipsManager>(loading);
		Add<DialogManager>(Obj("DialogManager", root), d => d.obj_Dialog = Obj("Dialog", d.gameObject, false));
		// The setup lambda gives the same dialog object to both fields, then the next line clears
		// obj_PlotDialog after Add returns, so only obj_PrefabDialog keeps it.
		PlotDialogManager plot = Add<PlotDialogManager>(Obj("PlotDialogManager", root), p => p.obj_PlotDialog = p.obj_PrefabDialog = PlotDialog());
		plot.obj_PlotDialog = null;
		Add<GameTutorialManager>(Obj("GameTutorialManager", root));
		Add<UIBattle_Tutorial>(Obj("UIBattle_Tutorial", ui));
		Add<BattleRunningData>(Obj("BattleRunningData", root));
		GameObject skillUI = Obj("SkillUIController", root);
		skillUI.tag = "SkillUIController";
		skillUI.AddComponent<SkillUIController>();

		Fence fence = Add<Fence>(Obj("Fence", root), f =>
		{
			// One normal and one broken fence object each; LiBa is set to an empty array rather
			// than left null.
			f.fenceNormal = new[] { Obj("Fence_Normal", f.gameObject) };
			f.fenceBreak = new[] { Obj("Fence_Break", f.gameObject) };
			f.LiBa = new GameObject[0];
		});

		GameObject weapons = Obj("WeaponManager", root);
		WeaponManager weaponManager = Add<WeaponManager>(weapons, w =>
		{
			w.weaponPrefabs = WeaponPrefabs();
			// One clip per WEAPON_NAME value except the last: with n enum members there are n-1
			// clips, clip i named after (WEAPON_NAME)i, each 1 s and looping.
			w.AnimationClips = new SpriteAnimationClip[Enum.GetNames(typeof(WEAPON_NAME)).Length - 1];
			for (int i = 0; i < w.AnimationClips.Length; i++)
				w.AnimationClips[i] = AnimClip(((WEAPON_NAME)i).ToString(), 1f, WrapMode.Loop);
		});
		// Each weapon icon is an object named after the weapon, nested inside an "Icon_"+name
		// object under the player, in WEAPON_NAMES order.
		Character_Player player = Character<Character_Player>("Charactor_Player", root, weaponManager, p =>
		{
			p.Pic_Icons = new GameObject[WEAPON_NAMES.Length];
			for (int i = 0; i < WEAPON_NAMES.Length; i++)
				p.Pic_Icons[i] = Obj(WEAPON_NAMES[i], Obj("Icon_" + WEAPON_NAMES[i], p.gameObject));
			p.LeftBtn_red = Button(p.gameObject, "LeftBtn_red");
			p.LeftBtn_blue = Button(p.gameObject, "LeftBtn_blue");
			p.LeftBtn_green = Button(p.gameObject, "LeftBtn_green");
			p.RightBtn_red = Button(p.gameObject, "RightBtn_red");
			p.RightBtn_blue = Button(p.gameObject, "RightBtn_blue");
			p.RightBtn_green = Button(p.gameObject, "RightBtn_green");
		});
		// The friend gets only the shared shooter setup; a null callback skips the extra step in
		// Character.
		Character_Friend friend = Character<Character_Friend>("Charactor_Friend", root, weaponManager, null);
		CharacterManager characters = Add<CharacterManager>(Obj("CharacterManager", root), m =>
		{
			m.Obj_MyCharactor = player.gameObject;
			m.Obj_FriendCharactor = friend.gameObject;
			// Local offsets under CharacterManager: 1P at (-420,30), 2P at (-330,-120), solo at
			// (-420,10).
			m.Position_1P = At("Position_1P", m.gameObject, -420, 30);
			m.Position_2P = At("Position_2P", m.gameObject, -330, -120);
			m.Position_Solo = At("Position_Solo", m.gameObject, -420, 10);
		});

		GameObject bone = Prefab("Bone");
		Add<ThrowManager>(Obj("ThrowManager", root), t => t.bone = bone);
		Add<BulletManager>(Obj("BulletManager", root), b =>
		{
			// Slot i holds BULLET_TYPE i for i 0 to 8. A type whose name starts with "Snipe"
			// becomes a SnipeBullet with speed 20; every other type becomes a plain BulletBase
			// with speed 8.
			b.bullet = new BulletBase[9];
			for (int i = 0; i < 9; i++)
			{
				BULLET_TYPE type = (BULLET_TYPE)i;
				b.bullet[i] = type.ToString().StartsWith("Snipe") ? Bullet<SnipeBullet>(type.ToString(), 20) : Bullet<BulletBase>(type.ToString(), 8);
			}
			// The snipe line prefab carries its own LineRenderer, which the SnipeLine script
			// receives.
			GameObject line = Prefab("SnipeLine");
			LineRenderer renderer = line.AddComponent<LineRenderer>();
			b.snipeLine = Add<SnipeLine>(line, s => s.line = renderer);
		});
		Add<EffectFactory>(Obj("EffectFactory", root), e =>
		{
			e.m_EffectList = new List<GameObject>();
			e.EffectBomb = Effect<EffectBoom>("EffectBomb");
			e.EffectFireBall = Effect<EffectFireBall>("EffectFireBall", f => { f.Speed = 2; f.m_AnimationDuration = 0; });
			e.EffectBombLeft = Effect<EffectBombLeft>("EffectBombLeft");
			e.EffectIce = Effect<EffectIce>("EffectIce");
			// EffectHited serves four prefabs (hit, restrained, both shotgun hits); only
			// m_EffectName tells them apart.
			e.EffectHited = Effect<EffectHited>("EffectHited", h => h.m_EffectName = "EffectHited");
			e.EffectRestrained = Effect<EffectHited>("EffectRestrained", h => h.m_EffectName = "EffectRestrained");
			e.EffectHeadShot = Effect<EffectHeadShot>("EffectHeadShot", h => h.m_EffectName = "EffectHeadShot");
			e.EffectShotgun = Effect<EffectHited>("EffectShotgun", h => h.m_EffectName = "EffectShotgun");
			e.EffectShotgun2 = Effect<EffectHited>("EffectShotgun2", h => h.m_EffectName = "EffectShotgun2");
			// Each boss effect is a BossSkillCallEffect whose effectName is the prefab name;
			// EffectNBombEffect is built from the prefab "EffectNBomb".
			e.EffectThunder = BossEffect("EffectThunder");
			e.BossSkillCall = BossEffect("BossSkillCall");
			e.EffectThrowItemHit = BossEffect("EffectThrowItemHit");
			e.EffectEnemyDizziness = BossEffect("EffectEnemyDizziness");
			e.EffectSnipeHit = BossEffect("EffectSnipeHit");
			e.EffectNurseHeal = BossEffect("EffectNurseHeal");
			e.EffectEnemyAppear = BossEffect("EffectEnemyAppear");
			e.EffectBossDie = BossEffect("EffectBossDie");
			e.EffectBossDie2 = BossEffect("EffectBossDie2");
			e.EffectReleaseSkill = BossEffect("EffectReleaseSkill");
			e.EffectNBombEffect = BossEffect("EffectNBomb");
			// The shield's death animation is a bare SpriteRenderer and SpriteAnimation pair with
			// no effect script.
			GameObject shield = Prefab("ShieldDead");
			shield.AddComponent<SpriteRenderer>();
			e.shieldDead = shield.AddComponent<SpriteAnimation>();
		});
		// The skill factory shares the same fence, player and friend objects that the skill
		// manager and BattleLogicManager get below.
		Add<WeaponSkillFactory>(Obj("WeaponSkillFactory", root), w => { w.fence = fence; w.player = player; w.friend = friend; });
		Add<MagicCircle>(Obj("MagicCircle", root));
		BonusManager bonus = Add<BonusManager>(Obj("BonusManager", ui));
		Add<ComboManager>(Obj("ComboManager", ui), c =>
		{
			c.UIRoot_Combo = Obj("UIRoot_Combo", c.gameObject);
			c.UIRoot_Combo.AddComponent<Animation>();
			c.BonusManager = bonus.gameObject;
			c.BounsShowTime = 2;
		});
		// DropBoxs under the UI is shared: DropManager's boxes and slots hang from it, and
		// BattleLogicManager receives it as DropBoxs.
		GameObject dropBoxes = Obj("DropBoxs", ui);
		Add<DropManager>(Obj("DropManager", root), d =>
		{
			// Three clips, 0.5 s each and played once, named normal, silvery and gold, one per box
			// kind.
			d.dropAnimation = Anim(d.gameObject, "DropAnimation");
			foreach (string clip in new[] { "normal", "silvery", "gold" })
				d.dropAnimation.AddClip(AnimClip(clip, 0.5f, WrapMode.Once));
			d.normalBox = Obj("normalBox", dropBoxes);
			d.silveryBox = Obj("silveryBox", dropBoxes);
			d.goldBox = Obj("goldBox", dropBoxes);
			d.positionObjs = new GameObject[4];
			// Four slots on one row at y 280: x = 200 + 50·i gives 200, 250, 300 and 350.
			for (int i = 0; i < 4; i++)
				d.positionObjs[i] = At("DropSlot" + i, dropBoxes, 200 + 50 * i, 280).gameObject;
		});
		Add<BattleDigitManager>(Obj("BattleDigitManager", root), b =>
		{
			b.animationClips = new AnimationClip[0];
			b.digitSprite = Prefab("DigitSprite");
			Add<DigitSprite>(b.digitSprite);
		});

		GameObject skills = Obj("WeaponSkillManager", ui);
		GameObject nbomb = Obj("NBomb", ui);
		Add<NBombSkill>(nbomb);
		WeaponSkillManager skillManager = Add<WeaponSkillManager>(skills, w =>
		{
			w.isOpen = true;
			w.fence = fence;
			w.player = player;
			w.Nbomb = nbomb;
			// Four skill UIs and four positions share an index. Position i is (-300 + 90·i, -260),
			// giving x of -300, -210, -120 and -30. Each UI has a "Bling" child with an Animation.
			w.UISkills = new WeaponSkillUI[4];
			w.skillUIPosition = new Vector3[4];
			for (int i = 0; i < 4; i++)
			{
				w.skillUIPosition[i] = new Vector3(-300 + 90 * i, -260, 0);
				w.UISkills[i] = Add<WeaponSkillUI>(Obj("Skill" + i, skills), u =>
				{
					u.fence = fence;
					u.Bling = Obj("Bling", u.gameObject);
					u.Bling.AddComponent<Animation>();
				});
			}
		});

		// The shield zombie is built first so its shield can be attached before it goes into the
		// enemy array; the last argument becomes m_Attack.
		EnemyZombie03 shielded = Enemy<EnemyZombie03>("Zombie03", "Zombie3_", 5);
		shielded.shield = Shield(shielded);
		// In the order EnemyManager.GetIndexByType reads them; no script of the nurse's own is in the code.
		EnemyBase[] enemies = { Enemy<EnemyZombie01>("Zombie01", "Zombie1_", 3), Enemy<EnemyZombie02>("Zombie02", "Zombie2_", 4),
			shielded, Enemy<EnemyZombie04>("Zombie04", "Zombie4_", 6),
			Enemy<EnemyThrowZombie>("ThrowZombie", "ThrowZombie_", 4), Enemy<EnemyZombie01>("Nurse", "Zombie1_", 3) };
		EnemyManager enemyManager = Add<EnemyManager>(Obj("EnemyManager", root), m =>
		{
			m.enemyData = enemies;
			m.Button_Pause = pause;
			m.Button_NextWave = nextWave;
			m.Charactor_Player = player.gameObject;
			// Local offsets under EnemyManager: (-60,0) and (40,0).
			m.Position_ExtraEnemyP1 = At("Position_ExtraEnemyP1", m.gameObject, -60, 0);
			m.Position_ExtraEnemyP2 = At("Position_ExtraEnemyP2", m.gameObject, 40, 0);
		});
		BattleBosses(root);

		// The failed banner gets an Animation and an AnimationEndEvent, which sends "OnEnd" to the
		// banner once that Animation stops.
		GameObject gameOver = Prefab("GameOverManager");
		GameObject failed = Child(gameOver, "Pic_Failed");
		failed.AddComponent<Animation>();
		failed.AddComponent<AnimationLinstener>();
		failed.AddComponent<AnimationEndEvent>().functionName = "OnEnd";
		// BattleLogicManager is added last. Its setup also sets EnemyManager's back reference,
		// builds the game-over manager, and calls BattleResult, which fills m_ResultManager.
		Add<BattleLogicManager>(Obj("BattleLogicManager", root), l =>
		{
			enemyManager.battleLogicManager = l;
			l.m_pEnemyManager = enemyManager;
			l.m_pCharactoyManager = characters;
			l.m_GameOverManager = Add<GameOverManager>(gameOver, g => g.Pic_Failed = failed);
			BattleResult(root, l);
			l.m_weaponSkillManager = skillManager;
			l.fence = fence;
			l.m_BonusManager = bonus;
			l.Button_Pause = pause;
			l.BattleUI = battleUI;
			l.Obj_player = player;
			l.Obj_friend = friend;
			l.DropBoxs = dropBoxes;
			l.Root_UI = ui;
			l.Sceen_root = sceneRoot;
			l.loading = loading;
			// Wire reads a UIButton from the pause and next-wave objects, so each must already
			// carry one. Taps then call Invoke_Option and Invoke_CreateNextWave on
			// BattleLogicManager.
			Wire(pause, l, "Invoke_Option");
			Wire(nextWave, l, "Invoke_CreateNextWave");
		});
	}

	/// <summary>CombatData's inspector numbers. It is placed in Preload (kept across scenes): the menu
	/// reads soloStages to offer a helper. Stages 1 and 2 are played alone: the guide brings in the
	/// helper at stage 3 (MenuTutorialLogic, UIMenu_Stage, MenuStageManager.SelectStageFailed).</summary>
	static void CombatTuning(CombatData c)
	{
		c.damageUp = 1.5f; c.damageDown = 0.5f; c.headshotDamage = 2f;
		c.angerRecover_restraint = 8; c.angerRecover_normal = 5;
		c.repelSpeed = 60; c.repelSpeed_Shotgun = 120; c.repelCD = 0.5f; c.repelTime = 0.1f;
		c.ShotgunAngle = 20; c.ShotgunOffest = 20; c.ShotgunHeadshotProbability = 20; c.ShotgunHitNumber = 3;
		// Each of the four combo arrays and snipeRatio has four entries, read by a shared index;
		// at index 2, for example, they hold 10, 4f, 50 and 0.6.
		c.soloStages = new[] { 0, 1, 2 };
		c.ManaReduceRate = 1;
		c.comboPoint = new[] { 3, 5, 10, 20 };
		c.comboTime = new[] { 3f, 3f, 4f, 5f };
		c.comboBonus = new[] { 10, 20, 50, 120 };
		c.snipeRatio = new[] { 1f, 0.8f, 0.6f, 0.4f };
		c.shootOffSet = 30;
	}

	/// <summary>
	/// WEAPON_NAMES keeps only the enum values greater than EnergyCube, as strings, in the
	/// ascending order Enum.GetValues returns. The prefab list, the icons and the weapon mounts all
	/// share this order.
	/// </summary>
	static readonly string[] WEAPON_NAMES = Array.ConvertAll(Array.FindAll((WEAPON_NAME[])Enum.GetValues(typeof(WEAPON_NAME)), n => n > WEAPON_NAME.EnergyCube), n => n.ToString());

	/// <summary>One prefab a weapon, named as WEAPON_NAME, its class by the weapon type.</summary>
	static WeaponBattle[] WeaponPrefabs()
	{
		List<WeaponBattle> list = new List<WeaponBattle>();
		foreach (string name in WEAPON_NAMES)
		{
			GameObject go = Prefab(name);
			go.AddComponent<SpriteRenderer>();
			SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
			GameObject muzzle = Child(go, "bulletOri");
			// The muzzle point sits 40 units along the weapon's local x axis.
			muzzle.transform.localPosition = new Vector3(40, 0, 0);
			Action<WeaponBattle> set = w => { w.bulletOri = muzzle; w.animation = anim; w.fireAnimationName = "Fire"; w.shootSoundName = name; };
			// Barrett and RSASS become snipe weapons. M870, Striker and Laser become shotguns with
			// recoil 10, and of these only Laser gets no screen shake. Any other name becomes a
			// NormalWeapon.
			if (name == "Barrett" || name == "RSASS")
				list.Add(Add<SnipeWeapon>(go, set));
			else if (name == "M870" || name == "Striker" || name == "Laser")
				list.Add(Add<ShotGunWeapon>(go, w => { set(w); w.shotGunRecoil = 10; w.screenShake = name != "Laser"; }));
			else
				list.Add(Add<NormalWeapon>(go, set));
		}
		return list.ToArray();
	}

	/// <summary>A shooter: four body parts (the last holds the weapon), a mount per weapon name.</summary>
	static T Character<T>(string name, GameObject root, WeaponManager weaponManager, Action<T> more) where T : CharacterBase
	{
		GameObject go = Obj(name, root, false);
		return Add<T>(go, c =>
		{
			c.weaponManager = weaponManager;
			// Parts go in index order Body, Arm, Head and WeaponSlot.
			c.Position_Charactor = At("Position_Charactor", go, 70, 10);
			c.Component_Charactor = new GameObject[4];
			string[] parts = { "Body", "Arm", "Head", "WeaponSlot" };
			for (int i = 0; i < 4; i++)
			{
				c.Component_Charactor[i] = Obj(parts[i], go);
				c.Component_Charactor[i].AddComponent<SpriteRenderer>();
			}
			c.characterHand = Obj("Hand", go);
			c.characterHand.AddComponent<SpriteRenderer>();
			c.Position_Weapons = new GameObject[WEAPON_NAMES.Length];
			// Weapon mounts hang from the arm, which is index 1. There is one mount per
			// WEAPON_NAMES entry, and all sit at the same local point (30,10).
			GameObject arm = c.Component_Charactor[1];
			for (int i = 0; i < WEAPON_NAMES.Length; i++)
				c.Position_Weapons[i] = At(WEAPON_NAMES[i], arm, 30, 10).gameObject;
			c.Position_ShotgunP1 = At("Position_ShotgunP1", go, 300, 0);
			c.Position_ShotgunP2 = At("Position_ShotgunP2", go, 600, 0);
			// Three sprite levels, four sprites each.
			c.sprites_level0 = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			c.sprites_level1 = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			c.sprites_level2 = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			// The caller's extra setup runs after the shared fields are set, so it can read or
			// override them.
			if (more != null)
				more(c);
		});
	}

	/// <summary>An enemy prefab: body and head boxes, walk, attack (its "Attack" and "End" events) and
	/// death clips named by the enemy's EnemyName, and the three status effects.</summary>
	static T Enemy<T>(string name, string clipPrefix, int attack) where T : EnemyBase
	{
		GameObject go = Prefab(name);
		go.AddComponent<SpriteRenderer>();
		SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
		// The walk clip is added first, so animations[0] below makes it the starting clip. Through
		// AnimClip, the 0.8 s attack gets "Attack" at 0.4 s and "End" at 0.8 s.
		anim.AddClip(AnimClip(clipPrefix + "Walk", 1f, WrapMode.Loop));
		anim.AddClip(AnimClip(clipPrefix + "Attack", 0.8f, WrapMode.Once, "Attack", "End"));
		anim.AddClip(AnimClip(clipPrefix + "Dead", 1f, WrapMode.Once));
		anim.AddClip(AnimClip(clipPrefix + "Dead_1", 1f, WrapMode.Once));
		anim.clip = anim.animations[0];
		// The body box is 50 by 70, centred 10 below the origin. The tagged head box, 30 by 20,
		// sits 40 above; its Head script points back to the enemy.
		Box(go, 50, 70).center = new Vector3(0, -10, 0);
		GameObject head = Child(go, "Head");
		head.tag = "Head";
		head.transform.localPosition = new Vector3(0, 40, 0);
		Box(head, 30, 20);
		Add<Head>(head, h => h.Enemy = go);
		GameObject effects = Child(go, "EnemyEffect");
		SpriteAnimation[] anims = new SpriteAnimation[3];
		// Effect children i = 0, 1 and 2 are named after ENEMY_EFFECT i; their animations go to
		// EnemyEffect in that order.
		for (int i = 0; i < 3; i++)
		{
			GameObject e = Child(effects, ((ENEMY_EFFECT)i).ToString());
			e.AddComponent<SpriteRenderer>();
			anims[i] = e.AddComponent<SpriteAnimation>();
		}
		EnemyEffect effect = Add<EnemyEffect>(effects, e => e.animations = anims);
		return Add<T>(go, e =>
		{
			// EnemyName is the clip prefix, for example "Zombie1_", not the prefab name.
			e.EnemyName = clipPrefix;
			e.m_Attack = attack;
			e.Head = head;
			e.effectManager = effect;
			e.m_EffectList = new List<GameObject>();
		});
	}

	/// <summary>The shield zombie's shield: its own box in front of the zombie's.</summary>
	static ZombieShield Shield(EnemyZombie03 zombie)
	{
		GameObject go = Child(zombie.gameObject, "ZombieShield");
		// The shield sits 40 to the left of the zombie, with its own 30 by 80 box.
		go.transform.localPosition = new Vector3(-40, 0, 0);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<SpriteAnimation>();
		Box(go, 30, 80);
		return Add<ZombieShield>(go);
	}

	static BulletBase Bullet<T>(string name, float speed) where T : BulletBase
	{
		GameObject go = Prefab(name);
		// Each bullet is tagged "Bullet" with an 8 by 8 box; speed becomes m_moveSpeed.
		go.tag = "Bullet";
		Box(go, 8, 8);
		return Add<T>(go, b => b.m_moveSpeed = speed);
	}

	/// <summary>
	/// This returns the prefab object, not the effect script. The optional callback runs after the
	/// renderer and animation are assigned.
	/// </summary>
	static GameObject Effect<T>(string name, Action<T> more = null) where T : EffectBase
	{
		GameObject go = Prefab(name);
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
		Add<T>(go, e =>
		{
			e.spriteRenderer = renderer;
			e.spriteAnimation = anim;
			if (more != null)
				more(e);
		});
		return go;
	}

	static GameObject BossEffect(string name)
	{
		GameObject go = Prefab(name);
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
		Add<BossSkillCallEffect>(go, e => { e.effectName = name; e.spriteAnimation = anim; e.spriteRenderer = renderer; });
		return go;
	}

	/// <summary>A clip whose events, spread evenly and the last at its end, call OnAnimEventTrigger with
	/// the given string (the enemy's "Attack" and "End").</summary>
	static SpriteAnimationClip AnimClip(string name, float length, WrapMode wrap, params string[] events)
	{
		// The i-th of n events falls at length·(i+1)/n. For a 0.8 s clip with two events, the
		// times are 0.4 and 0.8. With no events, both arrays are empty and the clip has no events.
		float[] times = new float[events.Length];
		for (int i = 0; i < events.Length; i++)
			times[i] = length * (i + 1) / events.Length;
		return EventClip(name, length, wrap, "OnAnimEventTrigger", times, events);
	}

	/// <summary>A clip whose events call functionName with each string, at the given times.</summary>
	static SpriteAnimationClip EventClip(string name, float length, WrapMode wrap, string functionName, float[] times, string[] events)
	{
		SpriteAnimationClip clip = new SpriteAnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrap;
		// The event count follows times. Each entry reads events[i], so events must be at least as
		// long as times.
		clip.events = new SpriteAnimationEvent[times.Length];
		for (int i = 0; i < times.Length; i++)
			clip.events[i] = new SpriteAnimationEvent { time = times[i], functionName = functionName, stringParameter = events[i] };
		return clip;
	}

	static void Wire(GameObject go, MonoBehaviour script, string method)
	{
		UIButton button = go.GetComponent<UIButton>();
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
	}

	/// <summary>
	/// The new object is parented with transform.parent, which keeps its world position; callers
	/// set localPosition afterwards where it matters.
	/// </summary>
	static GameObject Child(GameObject prefab, string name)
	{
		GameObject go = Prefab(name);
		go.transform.parent = prefab.transform;
		return go;
	}

	static Transform At(string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go.transform;
	}

	static BoxCollider Box(GameObject go, float w, float h)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// The box depth is 1; only width and height vary.
		box.size = new Vector3(w, h, 1);
		return box;
	}
}

/// <summary>Stands for the event at the end of a legacy Animation clip: when the object's Animation
/// stops playing, functionName is sent to the object (the failed banner's "OnEnd").</summary>
public class AnimationEndEvent : MonoBehaviour
{
	public string functionName;
	/// <summary>
	/// This holds the previous frame's playing state, so the message goes out once on the frame
	/// after the Animation stops. Nothing is sent if it never plays.
	/// </summary>
	bool wasPlaying;

	void Update()
	{
		// GetComponent is called each frame, so the object must carry an Animation.
		bool playing = GetComponent<Animation>().isPlaying;
		if (wasPlaying && !playing)
			SendMessage(functionName);
		wasPlaying = playing;
	}
}
