// Stand-in for Unity's engine: Application (level loading, platform, quit), Screen, SystemInfo and device settings.
namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11 }
	public enum NetworkReachability { ReachableViaLocalAreaNetwork = 2 }
	public enum QualityLevel { Fastest }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		// At the end of the current frame, or at once outside a frame.
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		// Loads at the end of a frame once allowSceneActivation is true.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = name;
			Engine.pendingAsync.Add(op);
			return op;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		bool m_allow = true;

		public bool isDone { get; internal set; }

		// Loading is instant; like Unity it holds at 0.9 while activation waits.
		public float progress { get { return isDone ? 1f : 0.9f; } }

		public bool allowSceneActivation
		{
			get { return m_allow; }
			set
			{
				m_allow = value;
				if (value && !isDone && !Engine.inFrame && Engine.pendingAsync.Remove(this))
				{
					isDone = true;
					Engine.RequestLoad(level);
				}
			}
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "host-device"; } }
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
		}
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; }
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken { get; set; }
	}
}
