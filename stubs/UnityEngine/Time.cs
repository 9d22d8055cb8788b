// Stand-in for Unity's engine: Time (fixed 1/30 s frames, scaled by timeScale) and Debug (the console log).
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal const double FrameSeconds = 1.0 / 30;
		internal static double timeD, fixedTimeD, realD;
		internal static bool inFixed;
		static float m_timeScale = 1;
		static int m_frameCount;

		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : (float)(FrameSeconds * m_timeScale); } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float realtimeSinceStartup { get { return (float)realD; } }
		public static int frameCount { get { return m_frameCount; } }

		public static float timeScale
		{
			get { return m_timeScale; }
			set { m_timeScale = value; }
		}

		/// <summary>
		/// Time and realtimeSinceStartup advance by a fixed 1/30 s a frame, not by the wall clock
		/// as in Unity.
		/// </summary>
		internal static void BeginFrame()
		{
			m_frameCount++;
			timeD += FrameSeconds * m_timeScale;
			realD += FrameSeconds;
		}

		internal static void Clear()
		{
			timeD = fixedTimeD = realD = 0;
			m_frameCount = 0;
			m_timeScale = 1;
			inFixed = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		internal static void LogException(Exception e)
		{
			Console.WriteLine("Error: " + e);
		}
	}
}
