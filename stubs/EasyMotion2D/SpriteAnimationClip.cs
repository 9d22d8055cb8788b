// Stand-in for EasyMotion2D's clip data: SpriteAnimationClip and its parts (components, key frames, events).
// No art: a clip is its name, length, frame rate, wrap mode, parts and events.
using UnityEngine;

namespace EasyMotion2D
{
	public class SpriteAnimationClip : Object
	{
		public int frameRate = 30;
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Once;
		public SpriteAnimationComponent[] subComponents = new SpriteAnimationComponent[0];
		public SpriteAnimationEvent[] events = new SpriteAnimationEvent[0];

		public static SpriteAnimationClip Duplicate(SpriteAnimationClip src, bool deep)
		{
			SpriteAnimationClip c = new SpriteAnimationClip();
			c.name = src.name;
			c.frameRate = src.frameRate;
			c.length = src.length;
			c.wrapMode = src.wrapMode;
			c.events = (SpriteAnimationEvent[])src.events.Clone();
			c.subComponents = new SpriteAnimationComponent[src.subComponents.Length];
			for (int i = 0; i < c.subComponents.Length; i++)
				c.subComponents[i] = deep ? src.subComponents[i].Copy() : src.subComponents[i];
			return c;
		}

		// Readies the clip after its parts changed; nothing to build without art.
		public void Init(bool force)
		{
		}
	}

	public class SpriteAnimationComponent
	{
		public string name = "";
		public string fullPath = "";
		public bool visible = true;
		public int[] children = new int[0];
		public SpriteAnimationKeyFrame[] keyFrames = new SpriteAnimationKeyFrame[0];

		internal SpriteAnimationComponent Copy()
		{
			SpriteAnimationComponent c = (SpriteAnimationComponent)MemberwiseClone();
			c.children = (int[])children.Clone();
			c.keyFrames = new SpriteAnimationKeyFrame[keyFrames.Length];
			for (int i = 0; i < keyFrames.Length; i++)
				c.keyFrames[i] = new SpriteAnimationKeyFrame { sprite = keyFrames[i].sprite, color = keyFrames[i].color };
			return c;
		}
	}

	public class SpriteAnimationKeyFrame
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// An event of a clip: at `time` seconds into the clip, functionName is sent to the owner with this event.
	public class SpriteAnimationEvent
	{
		public float time;
		public string functionName = "";
		public string stringParameter = "";
	}
}
