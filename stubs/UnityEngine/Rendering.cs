// Stand-in for Unity's engine: rendering types that keep state only (Camera, Renderer, Material, Mesh, ...).
// The camera is orthographic with 1 world unit = 1 screen pixel and the screen centre at its x, y.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		// The enabled camera on the active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled)
							return c;
					}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + position.x - Screen.width / 2f, p.y + position.y - Screen.height / 2f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(position.x - p.x + Screen.width / 2f, position.y - p.y + Screen.height / 2f, position.z - p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 w = ScreenToWorldPoint(position);
			return new Ray(new Vector3(w.x, w.y, transform.position.z), Vector3.forward);
		}
	}

	public class Texture : Object
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new Shader, never null; Unity returns null for a shader it cannot
			// find.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		internal Vector2 textureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			// The property name is ignored, so every name shares one offset.
			textureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		bool m_enabled = true;
		public Material material = new Material();

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		internal Color startColor = Color.white, endColor = Color.white;
		internal Vector3[] positions = new Vector3[2];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= positions.Length)
				System.Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		/// <summary>
		/// Does nothing here: this Mesh keeps no bounds.
		/// </summary>
		public void RecalculateBounds()
		{
		}
	}

	public class MeshFilter : Component
	{
		Mesh m_mesh;

		public Mesh mesh
		{
			get { return m_mesh ?? (m_mesh = new Mesh()); }
			set { m_mesh = value; }
		}
	}
}
