// Stand-in for EZ GUI's UIButton: keeps the handler settings set in the inspector or by the game;
// Tap() is the host's press, calling the handler as the control does.
using System;
using System.Reflection;
using UnityEngine;

public class UIButton : SpriteRoot
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	// "Method(arg)": calls Method("arg") on scriptWithMethodToInvoke.
	public string methodWithParam = "";

	public void Tap()
	{
		if (scriptWithMethodToInvoke == null)
			return;
		if (!string.IsNullOrEmpty(methodToInvoke))
			Call(scriptWithMethodToInvoke, methodToInvoke, null);
		if (!string.IsNullOrEmpty(methodWithParam))
		{
			int open = methodWithParam.IndexOf('(');
			if (open < 0)
				Call(scriptWithMethodToInvoke, methodWithParam, null);
			else
			{
				int close = methodWithParam.LastIndexOf(')');
				if (close < open)
					close = methodWithParam.Length;
				string arg = methodWithParam.Substring(open + 1, close - open - 1);
				Call(scriptWithMethodToInvoke, methodWithParam.Substring(0, open), arg);
			}
		}
	}

	static void Call(MonoBehaviour target, string method, string arg)
	{
		int count = arg == null ? 0 : 1;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == method && m.GetParameters().Length == count)
				{
					m.Invoke(target, arg == null ? null : new object[] { arg });
					return;
				}
			}
		}
		Debug.LogError("UIButton: " + target.GetType().Name + " has no method " + method);
	}
}
