using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine and a save of its own.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsPath);
		Engine.Reset();
		// Draws, drops and the server's strangers are random: each test runs on the same rolls.
		UnityEngine.Random.seed = 1;
		C2SManager.m_pIns.random = new System.Random(1);
		// The program makes its singletons once a run; each test starts from none.
		foreach (Type t in typeof(GameRunningData).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.FieldType == t && !t.IsValueType && !t.ContainsGenericParameters && !f.IsInitOnly)
					f.SetValue(null, null);
	}

	protected static GameRunningData Data { get { return GameRunningData.m_pIns; } }

	/// <summary>Starts, writes the save through ProfileManager, then taps the title's start button.</summary>
	protected static void StartWith(int progress, Action<ProfileManager> more = null)
	{
		Host.Start();
		ProfileManager save = ProfileManager.GetSingleton();
		save.GetUserData();
		Data.userInfo.tutorialProgress = progress;
		if (more != null)
			more(save);
		save.SaveAll();
		Host.Command("tap Preload/Logo Invoke_LoadNextScene");
		Host.Command("wait 0.2");
	}

	/// <summary>What a host command prints.</summary>
	protected static string Printed(string command)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		Host.Command(command);
		Console.SetOut(console);
		return printed.ToString();
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefsPath);
	}
}
