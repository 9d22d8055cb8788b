// Stand-in for Unity's engine: Resources (TextAssets from the Resources folder, blank placeholders for art and
// prefabs), TextAsset and WWW (a real synchronous GET).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly string[] Extensions = { ".xml", ".txt", ".json", ".bytes" };
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// The same path and type give the same asset each time, as in Unity.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = type.FullName + "|" + path;
			Object o;
			if (cache.TryGetValue(key, out o))
				return o;
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ext in Extensions)
				{
					string file = Path.Combine(Engine.ResourcesRoot, path + ext);
					if (File.Exists(file))
					{
						o = new TextAsset { text = File.ReadAllText(file), name = last };
						break;
					}
				}
			if (o == null)
			{
				if (type == typeof(TextAsset))
					return null;
				// A missing asset of any type but TextAsset yields a blank placeholder, where
				// Unity's Resources.Load returns null.
				if (type == typeof(Object) || type == typeof(GameObject))
					o = Engine.CreatePrefab(last);
				else
				{
					o = (Object)Activator.CreateInstance(type, true);
					o.name = last;
				}
			}
			cache[key] = o;
			return o;
		}

		// Nothing to unload: done at once.
		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { isDone = true };
		}
	}

	public class WWW
	{
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			text = "";
			if (!url.StartsWith("http://") && !url.StartsWith("https://"))
			{
				error = "Unsupported URL";
				return;
			}
			try
			{
				// Blocks the constructor for up to 3 s; Unity's WWW downloads in the background,
				// with isDone false until done.
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) })
				{
					HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
					text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!r.IsSuccessStatusCode)
						error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
