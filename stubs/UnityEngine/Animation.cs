// Stand-in for Unity's engine: the legacy Animation component and AnimationClip, state only
// (a played clip plays for 1 s of scaled time, or until Stop when it loops).
namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		internal string playing;
		double endTime;

		public bool isPlaying
		{
			get { return playing != null && (wrapMode == WrapMode.Loop || Time.timeD < endTime); }
		}

		public bool Play()
		{
			return Play("");
		}

		public bool Play(string animation)
		{
			playing = animation;
			endTime = Time.timeD + 1;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}
	}
}
