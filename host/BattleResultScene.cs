// The host's scene table: the Battle scene's result screen. BattleLogicManager instantiates
// m_ResultManager after the last wave; ResultManager shows the victory, then steps through its
// panels on taps and opens the drop boxes (OpenBoxListener).
using EasyMotion2D;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The result prefab: the victory banner and dark background, then Root_ResultUI (hidden
	/// until FinishSuccess) with the coin and experience counters, the double-reward, level-up and gem
	/// panels and the touch prompt; the three box prefabs sit outside it, as the boxes are copied into
	/// Root_ResultUI.</summary>
	static partial void BattleResult(GameObject root, BattleLogicManager logic)
	{
		GameObject go = Prefab("ResultManager");
		logic.m_ResultManager = Add<ResultManager>(go, r =>
		{
			// One frame of the host is 1/30 s: the counters run for valueIncreaseTime seconds.
			r.FPS = 30;
			r.valueIncreaseTime = 1;
			r.Time_VictoryShow = 2.5f;
			r.levelUpShowPosition = new[] { 40f, 0f, -40f };

			r.Dark_Bg = Child(go, "Dark_Bg");
			r.Dark_Bg.SetActive(false);
			GameObject victory = Child(go, "Pic_Victory");
			victory.AddComponent<SpriteRenderer>();
			r.Pic_Victory = victory.AddComponent<SpriteAnimation>();
			r.Pic_Victory.AddClip(AnimClip("Victory", r.Time_VictoryShow, WrapMode.Once));
			r.Pic_Victory.clip = r.Pic_Victory.animations[0];

			GameObject ui = r.Root_ResultUI = Child(go, "Root_ResultUI");
			ui.SetActive(false);
			r.Text_GainCoins = ResultText(ui, "Text_GainCoins");
			r.Text_Extra_GainCoins = ResultText(ui, "Text_Extra_GainCoins");
			r.Add_Pic = Child(ui, "Add_Pic");
			r.Text_PackageCoins = ResultText(ui, "Text_PackageCoins");
			r.Text_GetExp = ResultText(ui, "Text_GetExp");
			r.Text_Extra_Exp = ResultText(ui, "Text_Extra_Exp");
			r.Text_RewardNUm = ResultText(ui, "Text_RewardNUm");
			r.Bar_EXP = Child(ui, "Bar_EXP").AddComponent<UIProgressBar>();
			r.GetExpAnimation = Child(ui, "GetExpAnimation").AddComponent<Animation>();
			r.Obj_NeedExp = Child(ui, "Obj_NeedExp");
			r.Text_NeedExp = ResultText(r.Obj_NeedExp, "Text_NeedExp");
			r.obj_Combo = Child(ui, "obj_Combo");
			r.Text_ComboBonus = ResultText(r.obj_Combo, "Text_ComboBonus");
			r.TouchScreen = Child(ui, "TouchScreen").AddComponent<PackedSprite>();

			GameObject reward = Child(ui, "RewardPanel");
			reward.SetActive(false);
			r.RewardPanel = reward.AddComponent<Animation>();
			r.Text_RewardEXPPanel = ResultText(reward, "Text_RewardEXPPanel");
			r.Text_RewardCoinPanel = ResultText(reward, "Text_RewardCoinPanel");

			// The level-up panel's animation brings it in; closing it hides it. Its rows stack by
			// levelUpShowPosition.
			GameObject levelUp = Child(ui, "LevelUpPanel");
			r.LevelUpPanel = levelUp.AddComponent<Animation>();
			r.Text_levelup = ResultText(levelUp, "Text_levelup");
			r.package = Child(levelUp, "package");
			r.UP_package = ResultText(r.package, "UP_package");
			r.angry = Child(levelUp, "angry");
			r.UP_angry = ResultText(r.angry, "UP_angry");
			r.ap = Child(levelUp, "ap");
			r.UP_ap = ResultText(r.ap, "UP_ap");

			GameObject gem = Child(ui, "GetGemPanel");
			r.GetGemPanel = gem.AddComponent<Animation>();
			r.obj_GetGemText = Child(gem, "obj_GetGemText");
			r.Gem_num = ResultText(r.obj_GetGemText, "Gem_num");
			r.text_TutorialGemAward = ResultText(gem, "text_TutorialGemAward");
			r.text_TutorialGemAward.gameObject.SetActive(false);

			r.normalBox = DropBox("normalBox");
			r.silveryBox = DropBox("silveryBox");
			r.goldBox = DropBox("goldBox");
		});
	}

	static SpriteText ResultText(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<SpriteText>();
	}

	/// <summary>A drop box: its opening animation ends in AnimationCallback, which shows the box's
	/// content (sprite, with the coin and friend-value amounts) and copies Item beside the template,
	/// showing the child for the drop's kind (1 gem, 2 coins or friend points, 3 a box whose frame
	/// follows the rarity).</summary>
	static GameObject DropBox(string name)
	{
		GameObject box = Prefab(name);
		MeshRenderer mesh = box.AddComponent<MeshRenderer>();
		Animation open = box.AddComponent<Animation>();
		box.AddComponent<AnimationEndEvent>().functionName = "AnimationCallback";
		GameObject items = Child(box, "Items");
		Animation fly = items.AddComponent<Animation>();
		GameObject item = Child(items, "Item");
		foreach (string part in new[] { "Shine", "Gem", "Coin", "Box" })
			Child(item, part).SetActive(false);
		item.transform.GetChild(3).gameObject.AddComponent<PackedSprite>();
		Add<OpenBoxListener>(box, o =>
		{
			o.meshRender = mesh;
			o.animation = open;
			o.sprite = Child(box, "sprite");
			o.coins = ResultText(o.sprite, "coins");
			o.friendValue = ResultText(o.sprite, "friendValue");
			o.Item = item;
			o.itemAnimation = fly;
		});
		return box;
	}
}
