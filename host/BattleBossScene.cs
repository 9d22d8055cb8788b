// The host's scene table: the Battle scene's bosses. BossManager with one prefab a BOSS_TYPE, in
// the order its GetIndexByType reads them (type - 1; the bird has no script in the code, its slot stays empty).
using System;
using EasyMotion2D;
using UnityEngine;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;

public static partial class Scenes
{
	static partial void BattleBosses(GameObject root)
	{
		Add<BossManager>(Obj("BossManager", root), m => m.spirits = new BossBase[]
		{
			Boss<UncleZombie>("Uncle", 30),
			null,
			Boss<UncleZombie>("UncleBrother", 30),
			Boss<FatSon>("FatSon", 30),
			// Walks to x=240 and stays there (its own move state wanders up and down), throwing and ramming.
			Boss<FatFather>("FatFather", 30, true),
			ShieldBoss(),
			// Walks to x=240, then stops at x=0 at the nearest (HeadNurseMoveState reads x, not the fence).
			Boss<HeadNurse>("HeadNurse", 0, n => n.linePoint = At("linePoint", n.gameObject, -40, 20).gameObject),
		});
	}

	/// <summary>A boss prefab, tagged "Enemy" (as the code retags it at death): body box, a head tagged
	/// "Head" whose BossHead passes hits on, the HP bar, and its clips named bossName + Walk, Attack, Dead,
	/// Skill (Skill2: FatFather's ram) carrying the events the states and skills wait on (OnAnimaEvent).</summary>
	static T Boss<T>(string name, float attackDistance, bool walkEvent = false, Action<T> more = null) where T : BossBase
	{
		GameObject go = Prefab(name);
		go.tag = "Enemy";
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
		string prefix = name + "_";
		anim.AddClip(BossClip(prefix + "Walk", 1f, WrapMode.Loop, walkEvent ? new[] { 0.5f } : new float[0], "Walk"));
		// The states wait on "Attack" (the fence's damage) and "AttackEnd"; the shield commander lowers his
		// shield ("ExposeBegin" .. "ExposeEnd") around the blow.
		anim.AddClip(BossClip(prefix + "Attack", 1f, WrapMode.Loop, new[] { 0.25f, 0.5f, 0.75f, 1f }, "ExposeBegin", "Attack", "ExposeEnd", "AttackEnd"));
		// Longer than the second after which the dying boss drops its item (BossBase.DropItem).
		anim.AddClip(BossClip(prefix + "Dead", 1.5f, WrapMode.Once, new[] { 1.5f }, "Die"));
		anim.AddClip(BossClip(prefix + "Skill", 1.5f, WrapMode.Once, new[] { 0.5f, 1f, 1.5f }, "SkillBegin", "Skill", "SkillEnd"));
		// The ram: slides 420 at 1400/s onto the fence, hits, backs off at 420/s, ends back at x=240.
		anim.AddClip(BossClip(prefix + "Skill2", 1.8f, WrapMode.Once, new[] { 0.5f, 0.8f, 1.8f }, "SkillBegin", "Skill", "SkillEnd"));
		anim.clip = anim.animations[0];
		Box(go, 80, 120);
		GameObject head = Child(go, "Head");
		head.tag = "Head";
		head.transform.localPosition = new Vector3(0, 70, 0);
		Box(head, 40, 30);
		GameObject bar = Child(go, "HpBar");
		bar.transform.localPosition = new Vector3(0, 100, 0);
		UIProgressBar hp = bar.AddComponent<UIProgressBar>();
		T boss = Add<T>(go, b =>
		{
			b.bossName = prefix;
			b.attackDistance = attackDistance;
			b.head = head;
			b.HpBar = hp;
			b.spriteRenderer = renderer;
			b.spriteAnimation = anim;
			if (more != null)
				more(b);
		});
		Add<BossHead>(head, h => h.boss = boss);
		return boss;
	}

	static T Boss<T>(string name, float attackDistance, Action<T> more) where T : BossBase
	{
		return Boss<T>(name, attackDistance, false, more);
	}

	/// <summary>The shield commander and the shield he holds before him (its own box and clips).</summary>
	static ShieldCommander ShieldBoss()
	{
		return Boss<ShieldCommander>("ShieldCommander", 10, s =>
		{
			GameObject go = Child(s.gameObject, "ZombieShield");
			go.transform.localPosition = new Vector3(-50, 0, 0);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<SpriteAnimation>();
			Box(go, 30, 120);
			s.shield = Add<ZombieShield>(go);
		});
	}

	static SpriteAnimationClip BossClip(string name, float length, WrapMode wrap, float[] times, params string[] events)
	{
		return EventClip(name, length, wrap, "OnAnimaEvent", times, events);
	}
}
