// Stand-in for EasyMotion2D's Sprite (an image), SpriteTransform (a part of a rendered sprite tree),
// SpriteRenderer and BitmapFontTextRenderer: no drawing, state only.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	public class Sprite
	{
		public Sprite()
		{
		}
	}

	public class SpriteTransform
	{
		public Sprite overrideSprite;
	}

	public class SpriteRenderer : MonoBehaviour
	{
		public int depth;
		public Color color = Color.white;
		public List<Sprite> sprites = new List<Sprite>();
		Dictionary<string, SpriteTransform> transforms = new Dictionary<string, SpriteTransform>();

		public void AttachSprite(Sprite sprite)
		{
			sprites.Add(sprite);
		}

		public void Apply()
		{
		}

		public void Clear()
		{
			sprites.Clear();
			transforms.Clear();
		}

		// One part per path, made when first asked for (there is no art to look it up in).
		public SpriteTransform GetSpriteTransform(string path)
		{
			SpriteTransform t;
			if (!transforms.TryGetValue(path, out t))
			{
				t = new SpriteTransform();
				transforms[path] = t;
			}
			return t;
		}
	}

	public class BitmapFontTextRenderer : MonoBehaviour
	{
		public string text = "";
	}
}

namespace EasyMotion2D.Sprites
{
	// Placeholder so the namespace exists for `using`.
	internal class Placeholder
	{
	}
}
