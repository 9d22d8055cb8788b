// Stand-in for Unity's engine: the base Object (name, Destroy, Instantiate, DontDestroyOnLoad, Unity's null rules).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o) || (o == null && destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// A GameObject goes at the end of the frame (at once outside a frame), a Component likewise.
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			// Unity honours this only for root objects (or components on them) and warns
			// otherwise; this stub sets the flag even on an object that has a parent.
			if (obj is GameObject)
				((GameObject)obj).keepOnLoad = true;
			else if (obj is Component)
				((Component)obj).gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if (srcRoot == null && original is Component)
				srcRoot = ((Component)original).gameObject;
			if (srcRoot == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcRoot, map, pairs);
			root.name = srcRoot.name + "(Clone)";
			root.transform.localPosition = srcRoot.transform.position;
			if (position.HasValue)
				root.transform.localPosition = position.Value;
			if (rotation.HasValue)
				root.transform.rotation = rotation.Value;
			foreach (var p in pairs)
				CopyFields(p.Key, p.Value, map);
			Engine.Attach(root);
			if (original is Component)
				return (Object)map[original];
			return root;
		}

		// Builds the copy of a tree outside the scene (a prefab-like state: no life cycle yet).
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name, true);
			go.tag = src.tag;
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map, pairs);
				cc.transform.parentT = go.transform;
				go.transform.children.Add(cc.transform);
			}
			return go;
		}

		// Copies every instance field below the engine's own base classes (and Behaviour.enabled).
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour)
				((Behaviour)dst).enabledFlag = ((Behaviour)src).enabledFlag;
			// Copies private and non-serialized fields too, where Unity's Instantiate copies only
			// serialized ones, so such fields on a clone carry the source's values instead of
			// starting fresh.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, MapValue(f.GetValue(src), map));
			if (dst is Collider)
				((Collider)dst).id = Collider.NewId();
			if (src is Renderer && ((Renderer)src).material != null)
				((Renderer)dst).material = (Material)((Renderer)src).material.Copy();
		}

		static object MapValue(object v, Dictionary<object, object> map)
		{
			if (v == null)
				return null;
			object m;
			if ((v is GameObject || v is Component) && map.TryGetValue(v, out m))
				return m;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(MapValue(a.GetValue(i), map), i);
				return a;
			}
			Type t = v.GetType();
			if (v is IList && t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null)
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v)
					l.Add(MapValue(o, map));
				return l;
			}
			if (v is IDictionary && t.GetConstructor(Type.EmptyTypes) != null)
			{
				IDictionary d = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in (IDictionary)v)
					d[e.Key] = MapValue(e.Value, map);
				return d;
			}
			return v;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}
}
