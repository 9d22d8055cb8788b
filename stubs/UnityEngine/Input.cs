// Stand-in for Unity's engine: Input (mouse, keys and buttons as the host sets them; one frame each).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Vector3? pendingClick;
		internal static List<string> pendingKeys = new List<string>();
		static List<string> keys = new List<string>();
		static bool down, up, upNext;
		static Vector3 m_mousePosition;

		public static Vector3 mousePosition { get { return m_mousePosition; } }
		public static bool anyKeyDown { get { return down || keys.Count > 0; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static bool multiTouchEnabled { get; set; }

		public static bool GetKey(string name)
		{
			return keys.Exists(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString());
		}

		public static bool GetKeyDown(string name)
		{
			return GetKey(name);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonName == "Fire1" && down;
		}

		public static bool GetMouseButton(int button)
		{
			// Unity reports the button for every frame it is held; here a click counts as held
			// only in the single frame it lands in.
			return button == 0 && down;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		internal static void BeginFrame()
		{
			up = upNext;
			upNext = false;
			if (pendingClick.HasValue)
			{
				down = true;
				m_mousePosition = pendingClick.Value;
				pendingClick = null;
			}
			keys.AddRange(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void EndFrame()
		{
			upNext = down;
			down = up = false;
			keys.Clear();
		}

		internal static void Clear()
		{
			pendingClick = null;
			pendingKeys.Clear();
			keys.Clear();
			down = up = upNext = false;
			m_mousePosition = Vector3.zero;
		}
	}
}
