// The host's part of the engine: it opens the first scene and carries out the typed commands
// (tap, type, click, key, wait, show, prefs, scene, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Start()
	{
		// SceneBuilder is set before the first load so that Preload is built by Scenes.Build; one
		// Step then runs its first frame.
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel("Preload");
		Engine.Step();
	}

	/// <summary>Runs one typed command; false on quit.</summary>
	public static bool Command(string line)
	{
		// Words split on spaces and tabs. A blank line or one starting with "#" does nothing and
		// still returns true.
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return true;
		switch (w[0])
		{
			case "quit":
				return false;
			case "tap":
				if (w.Length < 3) { Console.WriteLine("error: tap <object path> <method> [arg]"); break; }
				// Every word after the method is joined into one argument, so "tap A Go x y"
				// passes "x y".
				Tap(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				Engine.Step();
				break;
			case "type":
				if (w.Length < 2) { Console.WriteLine("error: type <object path> <text>"); break; }
				// With only a path, the text is empty.
				TypeText(w[1], string.Join(" ", w.Skip(2)));
				break;
			case "click":
				// With no coordinates, the click goes to the screen centre; unparsable numbers
				// become 0 through Num.
				float x = Screen.width / 2f, y = Screen.height / 2f;
				if (w.Length >= 3) { x = Num(w[1]); y = Num(w[2]); }
				Engine.Click(new Vector3(x, y, 0));
				Engine.Step();
				Engine.Step();
				break;
			case "key":
				if (w.Length < 2) { Console.WriteLine("error: key <name>"); break; }
				Engine.PressKey(w[1]);
				Engine.Step();
				break;
			case "wait":
				// With no argument, Run gets 1.
				Engine.Run(w.Length > 1 ? Num(w[1]) : 1f);
				break;
			case "show":
				if (w.Length < 2) { Console.WriteLine("error: show <object path>"); break; }
				Show(w[1]);
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.Entries())
					Console.WriteLine(kv.Key + " = " + Decoded(kv.Value));
				break;
			case "scene":
				Console.WriteLine("scene: " + Application.loadedLevelName);
				// The ground is looked up only to keep its box out of the click points. Outside
				// the Battle scene, Find returns null and nothing is left out.
				GameObject ground = GameObject.Find("Battle/Sceen_root/Ground");
				foreach (GameObject go in Engine.SceneObjects().Where(g => g.transform.parent == null))
					Print(go.transform, 1, ground);
				break;
			default:
				Console.WriteLine("error: unknown command " + w[0]);
				break;
		}
		return true;
	}

	static float Num(string s)
	{
		float f;
		// Invariant culture makes "1.5" parse the same under every locale; any failure gives 0.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}

	// What only a payment or the server gives: the callbacks the game hands to BillingManager,
	// SMSIAPManager and C2SManager, and the methods they call to give the paid or server's result.
	// A tap refuses them. "Type.Method" -> the call site it comes from.
	static readonly Dictionary<string, string> refused = new Dictionary<string, string>
	{
		{ "GameOverManager.ResurgenceSuccess", "GameOverManager.Resurgence: BillingManager.Resurgence" },
		{ "GameOverManager.ResurgenceFailed", "GameOverManager.Resurgence: BillingManager.Resurgence" },
		{ "EnemyManager.Resurgence", "GameOverManager.ResurgenceSuccess (BillingManager.Resurgence)" },
		{ "Fence.Resurgence", "EnemyManager.Resurgence (BillingManager.Resurgence)" },
		{ "WeaponShopManager.BuyWeaponSuccess", "WeaponShopManager.BuyWeapon: BillingManager.BuyShop" },
		{ "WeaponShopManager.BuyWeaponFailed", "WeaponShopManager.BuyWeapon: BillingManager.BuyShop" },
		{ "BillingManager.BuyShopSuccess", "BillingManager.BuyShop: SMSIAPManager.BuyItemTrigger" },
		{ "BillingManager.BuyShopFailed", "BillingManager.BuyShop: SMSIAPManager.BuyItemTrigger" },
		{ "BillingManager.BuyGemSuccess", "BillingManager.BuyGem: SMSIAPManager.BuyItemTrigger" },
		{ "BillingManager.BuyGemFailed", "BillingManager.BuyGem: SMSIAPManager.BuyItemTrigger" },
		{ "ShopController.PurchaseGemSuccess", "ShopController.Purchase: BillingManager.BuyGem" },
		{ "ShopController.PurchaseGemFailed", "ShopController.Purchase: BillingManager.BuyGem" },
		{ "ShopController.PurchaseSuccess", "ShopController.PurchaseGemSuccess (BillingManager.BuyGem)" },
		{ "ShopController.Successs_NewPlayerGift", "ShopController.Invoke_PurchaseGift: BillingManager.BuyNewbieGift" },
		{ "ShopController.Success_GenericGift", "ShopController.Invoke_PurchaseGift: BillingManager.BuyNormalGift" },
		{ "ShopController.Purchase_ItemsSuccess", "ShopController.INvoke_SimpleClearScreenItem: BillingManager.BuyNBomb" },
		{ "ShopController.Purchase_Failed", "ShopController.Invoke_PurchaseGift, INvoke_SimpleClearScreenItem: BillingManager" },
		{ "MenuStageManager.BuyFatigueSuccess", "MenuStageManager.HandleOneGem: C2SManager.BuyFatigue" },
		{ "MenuStageManager.BuyFatigueFailed", "MenuStageManager.HandleOneGem: C2SManager.BuyFatigue" },
		{ "UIMenuControl.SetFTGChange", "MenuStageManager.BuyFatigueSuccess (C2SManager.BuyFatigue)" },
		{ "MenuStageManager.SelectStageSuccess", "MenuStageManager.GoToBattle: C2SManager.SelectStage" },
		{ "MenuStageManager.SelectStageFailed", "MenuStageManager.GoToBattle: C2SManager.SelectStage" },
		{ "MenuStageManager.GoToNextScene", "MenuStageManager.SelectStageSuccess (C2SManager.SelectStage)" },
		{ "MenuStageManager.Tutorial_FriendAssistant", "MenuStageManager.GoToBattle: C2SManager.SelectStage" },
		{ "MenuStageManager.UploadTutorialFriend_Failed", "MenuStageManager.GoToBattle: C2SManager.SelectStage" },
		{ "ResultManager.UploadDataSuccess", "ResultManager.ZeroStageFinish: C2SManager.PostTeachingNode" },
		{ "ResultManager.UploadDataFailed", "ResultManager.ZeroStageFinish: C2SManager.PostTeachingNode" },
		{ "ResultManager.UploadStageTutorialSuccess", "ResultManager.GetNextTutorial: C2SManager.PostTeachingNode" },
		{ "ResultManager.UploadStageTutorialFailed", "ResultManager.GetNextTutorial: C2SManager.PostTeachingNode" },
		{ "RewardAnalyseDataSource.GetConfigAwardInfoSuccess", "RewardAnalyseDataSource.AnalyseStaticAwardInfo: C2SManager.GetConfigAwardInfo" },
		{ "RewardAnalyseDataSource.GetConfigAwardInfoFailed", "RewardAnalyseDataSource.AnalyseStaticAwardInfo: C2SManager.GetConfigAwardInfo" },
		{ "RewardController.Send_NormalAwardInfoToServer_Success", "RewardController.GetOneReward: C2SManager.AcceptDailyTaskAward, AcceptSystemAward, AcceptAward" },
	};

	/// <summary>Calls a handler on the object as an EZ GUI button would: Method() or Method("arg").</summary>
	public static void Tap(string path, string method, string arg)
	{
		// GameObject.Find sees only active objects, so a hidden panel's handler cannot be tapped.
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("error: no active object " + path);
			return;
		}
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			// Each component's class chain is walked from the most derived class up to
			// MonoBehaviour. DeclaredOnly looks at each level's own methods once. A refused name
			// at any level stops the tap before lookup goes further.
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				string site;
				if (refused.TryGetValue(t.Name + "." + method, out site))
				{
					Console.WriteLine("error: " + t.Name + "." + method + " is the answer to " + site + "; only a payment or the server gives it");
					return;
				}
				// A match needs the name and a parameter count of 0 without an argument or 1 with
				// one; the first such method wins.
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null)
					continue;
				try
				{
					// The text is converted to the parameter's type, so "3" calls Method(3) when
					// it takes an int.
					object a = arg == null ? null : Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture);
					object r = m.Invoke(mb, arg == null ? null : new[] { a });
					if (r is System.Collections.IEnumerator)
						mb.StartCoroutine((System.Collections.IEnumerator)r);
				}
				catch (Exception e)
				{
					// As the engine does, a handler's exception is printed and the game goes on.
					Debug.LogError((e.InnerException ?? e).ToString());
				}
				// The tap ends after the first matching method, even if it threw.
				return;
			}
		}
		Console.WriteLine("error: " + path + " has no handler " + method);
	}

	static void Show(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			Console.WriteLine("error: no active object " + path);
			return;
		}
		ShowTexts(go.transform, path);
	}

	/// <summary>Sets a text field's text, as the device keyboard does.</summary>
	static void TypeText(string path, string text)
	{
		GameObject go = GameObject.Find(path);
		UITextField field = go == null ? null : go.GetComponent<UITextField>();
		if (field == null)
		{
			Console.WriteLine("error: no active text field " + path);
			return;
		}
		field.Text = text;
	}

	static void ShowTexts(Transform t, string path)
	{
		// Each node checks its own activeSelf, so an inactive object hides its whole subtree from
		// the listing.
		if (!t.gameObject.activeSelf)
			return;
		SpriteText text = t.GetComponent<SpriteText>();
		if (text != null)
			Console.WriteLine(path + ": " + text.Text);
		UIButton button = t.GetComponent<UIButton>();
		// A button is listed only when it has a target script; both the plain and the parameter
		// method names are printed when set.
		if (button != null && button.scriptWithMethodToInvoke != null)
			foreach (string call in new[] { button.methodToInvoke, button.methodWithParam })
				if (!string.IsNullOrEmpty(call))
					Console.WriteLine(path + ": calls " + call);
		for (int i = 0; i < t.childCount; i++)
			ShowTexts(t.GetChild(i), path + "/" + t.GetChild(i).name);
	}

	/// <summary>An active object that a click can hit shows the screen point that `click x y` takes
	/// for it: its box's centre.</summary>
	static void Print(Transform t, int depth, GameObject ground)
	{
		string at = "";
		Collider c = t.GetComponent<Collider>();
		// A click point needs an enabled collider, an object active in the hierarchy, not the
		// ground, and a main camera.
		if (c != null && c.enabled && t.gameObject.activeInHierarchy && t.gameObject != ground && Camera.main != null)
		{
			BoxCollider box = c as BoxCollider;
			// The box centre is added to the world position without scale or rotation, then
			// projected and rounded to whole pixels.
			Vector3 p = Camera.main.WorldToScreenPoint(t.position + (box != null ? box.center : Vector3.zero));
			at = " at " + Math.Round(p.x) + " " + Math.Round(p.y);
		}
		// Indentation is two spaces per depth level, starting at two for root objects.
		Console.WriteLine(new string(' ', depth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + at);
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), depth + 1, ground);
	}

	/// <summary>The save's values go through DataEncry; prints them readable where they decode.</summary>
	static string Decoded(object value)
	{
		string s = value as string;
		// Non-string values print with invariant culture. Strings that fail to decode print as
		// stored.
		if (s == null)
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		try
		{
			return DataEncry.SaveDecryString(s);
		}
		catch (Exception)
		{
			return s;
		}
	}
}
