// Stand-in for EasyMotion2D's SpriteAnimationState: the playing state of one clip of a SpriteAnimation.
namespace EasyMotion2D
{
	public class SpriteAnimationState
	{
		public SpriteAnimationClip clip;
		public string name;
		public float speed = 1f;
		public float time;
		public bool paused;

		public float length
		{
			get { return clip.length; }
		}

		// Where the clip ends on its own timeline.
		public float endTime
		{
			get { return clip.length; }
		}
	}
}
