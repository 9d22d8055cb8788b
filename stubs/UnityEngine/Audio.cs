// Stand-in for Unity's engine: AudioSource and AudioClip, state only (a non-looping Play ends after 1 s).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		double endTime;

		public bool isPlaying
		{
			get { return playing && (loop || Time.timeD < endTime); }
		}

		public void Play()
		{
			playing = true;
			endTime = Time.timeD + 1;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
