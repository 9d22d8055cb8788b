// Stand-in for Unity's engine: the frame loop and life cycle that the engine ran, plus the hooks the host drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity runs this loop itself and loads each level from a scene file; here nothing happens
	/// until the host calls Step or Run, and a level holds only what the SceneBuilder callback
	/// builds.
	/// </summary>
	public static class Engine
	{
		// Host-facing: builds the named scene (called by Application.LoadLevel).
		public static Action<string> SceneBuilder;
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool QuitRequested;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Timer> invokes = new List<Timer>();
		static List<Object> pendingDestroy = new List<Object>();
		internal static List<AsyncOperation> pendingAsync = new List<AsyncOperation>();
		static string pendingLevel;
		internal static bool inFrame;
		static HashSet<long> overlaps = new HashSet<long>();
		static Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public bool cancelled;
		}

		// ---------------- host-facing ----------------

		public static void Step()
		{
			inFrame = true;
			Time.BeginFrame();
			Input.BeginFrame();
			for (int guard = 0; guard < 100; guard++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (!mb.started && mb.awoken && Live(mb))
					{
						any = true;
						mb.started = true;
						CallMessage(mb, "Start");
					}
				if (!any)
					break;
			}
			while (Time.timeScale > 0 && Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD + 1e-6)
			{
				Time.fixedTimeD += Time.fixedDeltaTime;
				Time.inFixed = true;
				RunPass("FixedUpdate");
				foreach (Coroutine c in coroutines.ToArray())
					if (!c.done && c.waitFixed && !c.owner.destroyed)
						c.Advance();
				Time.inFixed = false;
			}
			RunPass("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.owner.destroyed)
					c.done = true;
				if (!c.done && c.Ready)
					c.Advance();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Timer t in invokes.ToArray())
			{
				if (t.cancelled || t.owner.destroyed)
				{
					t.cancelled = true;
					continue;
				}
				if (Time.timeD + 1e-6 < t.due)
					continue;
				if (t.rate < 0)
					t.cancelled = true;
				else
					t.due = Math.Max(t.due + t.rate, Time.timeD + 1e-5);
				MethodInfo m = FindMethod(t.owner.GetType(), t.method, true);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				else
					Call(t.owner, m, null, false);
			}
			invokes.RemoveAll(t => t.cancelled);
			RunPass("LateUpdate");
			CheckTriggers();
			ProcessDestroys();
			ProcessLoads();
			ProcessDestroys();
			inFrame = false;
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 30 - 1e-4);
			for (int i = 0; i < n; i++)
				Step();
		}

		public static void Click(Vector3 screenPos)
		{
			Input.pendingClick = screenPos;
		}

		public static void PressKey(string name)
		{
			Input.pendingKeys.Add(name);
		}

		// A GameObject outside the scene: no life cycle, not found by Find.
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, true);
		}

		// Null public fields of stand-in types get blank objects named after the field.
		public static void FillPlaceholders(Component c)
		{
			// Unity would fill these fields from the scene's serialized references; nothing is
			// loaded here, so each field still null gets a new blank object, placed under this
			// object's transform when the field needs a GameObject.
			Assembly ours = typeof(Object).Assembly;
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (f.IsDefined(typeof(HideInInspector), true) || ft.Assembly != ours || !typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract)
						continue;
					if (f.GetValue(c) is Object && (Object)f.GetValue(c) != null)
						continue;
					if (ft == typeof(GameObject) || ft == typeof(Transform) || typeof(Component).IsAssignableFrom(ft))
					{
						GameObject child;
						if (c.gameObject.isPrefab)
						{
							child = new GameObject(f.Name, true);
							child.transform.parentT = c.transform;
							c.transform.children.Add(child.transform);
						}
						else
						{
							child = new GameObject(f.Name);
							child.transform.parent = c.transform;
						}
						object v = child;
						if (ft == typeof(Transform))
							v = child.transform;
						else if (ft != typeof(GameObject))
							v = child.AddComponent(ft);
						f.SetValue(c, v);
					}
					else
					{
						Object o = (Object)Activator.CreateInstance(ft, true);
						o.name = f.Name;
						f.SetValue(c, o);
					}
				}
		}

		public static IEnumerable<GameObject> SceneObjects()
		{
			return objects.FindAll(o => !o.destroyed && !o.isPrefab);
		}

		public static void Reset()
		{
			inFrame = false;
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingAsync.Clear();
			pendingLevel = null;
			overlaps.Clear();
			Input.Clear();
			Time.Clear();
			QuitRequested = false;
			Application.loadedLevelName = "";
			Resources.cache.Clear();
			PlayerPrefs.Load();
		}

		// ---------------- object registry and life cycle ----------------

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			go.lifeActive = go.activeInHierarchy;
		}

		// A copied tree (Instantiate) joins the scene, then wakes where active.
		internal static void Attach(GameObject root)
		{
			AttachTree(root);
			RefreshActive(root);
		}

		static void AttachTree(GameObject go)
		{
			go.isPrefab = false;
			go.lifeActive = false;
			objects.Add(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					behaviours.Add((MonoBehaviour)c);
			foreach (Transform t in go.transform.children)
				AttachTree(t.gameObject);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isPrefab || !(c is MonoBehaviour))
				return;
			MonoBehaviour mb = (MonoBehaviour)c;
			behaviours.Add(mb);
			if (c.gameObject.lifeActive)
				Wake(mb);
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabledFlag && mb.gameObject.lifeActive;
		}

		static void RunPass(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb))
					CallMessage(mb, message);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallMessage(mb, "Awake");
			}
			if (mb.enabledFlag && !mb.enableSent && mb.gameObject.lifeActive && !mb.destroyed)
			{
				mb.enableSent = true;
				CallMessage(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.enableSent)
			{
				mb.enableSent = false;
				CallMessage(mb, "OnDisable");
			}
			mb.StopAllCoroutines();
		}

		// Brings the life cycle of a subtree in line with its activity (after SetActive or a new parent).
		internal static void RefreshActive(GameObject go)
		{
			if (go.isPrefab || go.destroyed)
				return;
			bool now = go.activeInHierarchy;
			if (now != go.lifeActive)
			{
				go.lifeActive = now;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed)
						continue;
					if (now)
					{
						if (!go.lifeActive)
							break;
						Wake((MonoBehaviour)c);
					}
					else
						Sleep((MonoBehaviour)c);
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
				RefreshActive(t.gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.gameObject == null || !mb.gameObject.lifeActive || !mb.awoken || mb.destroyed)
				return;
			if (mb.enabledFlag)
				Wake(mb);
			else if (mb.enableSent)
			{
				mb.enableSent = false;
				CallMessage(mb, "OnDisable");
			}
		}

		internal static void Reparented(GameObject go)
		{
			Transform p = go.transform.parent;
			if (p != null && p.gameObject.isPrefab && !go.isPrefab)
				MakePrefab(go);
			else
				RefreshActive(go);
		}

		static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			go.lifeActive = false;
			objects.Remove(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					behaviours.Remove((MonoBehaviour)c);
			foreach (Transform t in go.transform.children)
				MakePrefab(t.gameObject);
		}

		// ---------------- destroy and level loading ----------------

		internal static void QueueDestroy(Object obj)
		{
			// Unity always delays Destroy until after the current Update loop; here a call made
			// outside Step takes effect at once, and one made inside waits until after LateUpdate
			// and the trigger check.
			if (!inFrame)
				DestroyNow(obj);
			else if (!pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		static void ProcessDestroys()
		{
			for (int i = 0; i < pendingDestroy.Count; i++)
				DestroyNow(pendingDestroy[i]);
			pendingDestroy.Clear();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (!go.isPrefab)
					CallDestroyMessages(go);
				MarkDestroyed(go);
				if (!ReferenceEquals(go.transform.parentT, null))
					go.transform.parentT.children.Remove(go.transform);
				return;
			}
			Component c = obj as Component;
			// Unity refuses to destroy a Transform and logs an error; here the request is silently
			// dropped.
			if (c is Transform)
				return;
			if (c is MonoBehaviour && !c.gameObject.isPrefab)
				EndBehaviour((MonoBehaviour)c);
			if (c != null)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		static void CallDestroyMessages(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					EndBehaviour((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray())
				CallDestroyMessages(t.gameObject);
		}

		static void EndBehaviour(MonoBehaviour mb)
		{
			Sleep(mb);
			if (mb.awoken)
			{
				mb.awoken = false;
				CallMessage(mb, "OnDestroy");
			}
			CancelInvokes(mb, null);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform t in go.transform.children)
				MarkDestroyed(t.gameObject);
		}

		internal static void RequestLoad(string level)
		{
			if (inFrame)
				pendingLevel = level;
			else
				LoadNow(level);
		}

		static void ProcessLoads()
		{
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
			foreach (AsyncOperation op in pendingAsync.ToArray())
				if (op.allowSceneActivation && !op.isDone)
				{
					pendingAsync.Remove(op);
					op.isDone = true;
					LoadNow(op.level);
				}
		}

		static void LoadNow(string level)
		{
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			Application.loadedLevelName = level;
			if (SceneBuilder != null)
				SceneBuilder(level);
		}

		// ---------------- messages, coroutines, timers ----------------

		// The most derived method of that name taking no argument (or one, unless zeroOnly), public or not.
		internal static MethodInfo FindMethod(Type type, string name, bool zeroOnly = false)
		{
			var key = (type, name, zeroOnly);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (zeroOnly ? 0 : 1))
					{
						found = m;
						break;
					}
			methodCache[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour target, MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (value == null && pt.IsValueType)
					value = Activator.CreateInstance(pt);
				args = new object[] { value };
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		static void CallMessage(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, true);
			if (m == null)
				return;
			IEnumerator e = Call(mb, m, null, false) as IEnumerator;
			if (e != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
				StartCoroutine(mb, e, null);
		}

		internal static void Send(GameObject go, string message, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				MethodInfo m = FindMethod(mb.GetType(), message);
				if (m == null)
					continue;
				received = true;
				IEnumerator e = Call(mb, m, value, hasValue) as IEnumerator;
				if (e != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
					StartCoroutine(mb, e, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + message + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (owner.destroyed || !owner.gameObject.lifeActive)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.methodName = name;
			c.stack.Push(routine);
			coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Timer { owner = owner, method = method, due = Time.timeD + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			foreach (Timer t in invokes)
				if (ReferenceEquals(t.owner, owner) && (method == null || t.method == method))
					t.cancelled = true;
		}

		// ---------------- triggers ----------------

		// A newly overlapping pair of active boxes (x, y) sends OnTriggerEnter to both objects.
		static void CheckTriggers()
		{
			// Unity raises trigger events from its physics step, needs a trigger collider and a
			// Rigidbody on at least one side, and also sends OnTriggerStay and OnTriggerExit; here
			// any two enabled colliders on different objects qualify, boxes are tested on x and y
			// only, once per frame after LateUpdate, and only OnTriggerEnter is sent.
			List<Collider> boxes = new List<Collider>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.lifeActive)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled)
							boxes.Add((Collider)c);
			HashSet<long> now = new HashSet<long>();
			var entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				Vector3 amin, amax, bmin, bmax;
				boxes[i].GetBox(out amin, out amax);
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (ReferenceEquals(boxes[i].gameObject, boxes[j].gameObject))
						continue;
					boxes[j].GetBox(out bmin, out bmax);
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y)
						continue;
					int x = boxes[i].id, y = boxes[j].id;
					long key = ((long)Math.Min(x, y) << 32) | (uint)Math.Max(x, y);
					now.Add(key);
					if (!overlaps.Contains(key))
						entered.Add(new KeyValuePair<Collider, Collider>(boxes[i], boxes[j]));
				}
			}
			overlaps = now;
			foreach (var p in entered)
			{
				if (!p.Key.destroyed && !p.Value.destroyed)
					p.Key.gameObject.SendMessage("OnTriggerEnter", p.Value, SendMessageOptions.DontRequireReceiver);
				if (!p.Key.destroyed && !p.Value.destroyed)
					p.Value.gameObject.SendMessage("OnTriggerEnter", p.Key, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
