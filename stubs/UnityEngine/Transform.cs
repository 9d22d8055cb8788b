// Stand-in for Unity's engine: Transform (position in the parent's space, scale, rotation, children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		internal Transform()
		{
		}

		// World scale: the product of the local scales up the chain.
		internal Vector3 lossyScale
		{
			get { return ReferenceEquals(parentT, null) ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		// Rotation is left out of composing positions (2D game).
		public Vector3 position
		{
			get { return ReferenceEquals(parentT, null) ? localPosition : parentT.position + Vector3.Scale(localPosition, parentT.lossyScale); }
			set
			{
				if (ReferenceEquals(parentT, null))
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentT.lossyScale, d = value - parentT.position;
				localPosition = new Vector3(s.x != 0 ? d.x / s.x : d.x, s.y != 0 ? d.y / s.y : d.y, s.z != 0 ? d.z / s.z : d.z);
			}
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (ReferenceEquals(value, parentT))
					return;
				Vector3 world = position;
				if (!ReferenceEquals(parentT, null))
					parentT.children.Remove(this);
				parentT = value;
				if (!ReferenceEquals(value, null))
					value.children.Add(this);
				position = world;
				Engine.Reparented(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// A direct child by name, or a "a/b/c" path of children.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
