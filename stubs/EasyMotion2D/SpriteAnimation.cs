// Stand-in for EasyMotion2D's SpriteAnimation: keeps its clips and the one playing. A clip runs for its length
// (scaled time, times its state's speed), sends its events to the owner as their times pass, then stops
// (or starts over when it loops). An unknown clip name stands for a blank clip of that name.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	// The states by clip name; a name with no clip gets a blank clip (no art here to hold it).
	public class SpriteAnimationStates : Dictionary<string, SpriteAnimationState>
	{
		internal SpriteAnimation owner;

		public new SpriteAnimationState this[string name]
		{
			get { return owner.StateOf(name); }
			set { base[name] = value; }
		}
	}

	public class SpriteAnimation : MonoBehaviour
	{
		public SpriteAnimationClip clip;
		public SpriteAnimationClip[] animations = new SpriteAnimationClip[0];
		SpriteAnimationStates states;
		SpriteAnimationState playing;

		public SpriteAnimationStates animationStates
		{
			get
			{
				OwnStates();
				return states;
			}
		}

		public bool isPlaying
		{
			get
			{
				OwnStates();
				return playing != null;
			}
		}

		// A copy made by Instantiate holds the original's states: it gets its own, still playing what was playing.
		void OwnStates()
		{
			if (states != null && states.owner == this)
				return;
			SpriteAnimationState was = playing;
			resetClip();
			if (was != null)
			{
				playing = StateOf(was.name);
				playing.time = was.time;
				playing.paused = was.paused;
			}
		}

		// Rebuilds the states from `animations`; the default clip becomes the new clip of the same name.
		public void resetClip()
		{
			states = new SpriteAnimationStates();
			states.owner = this;
			SpriteAnimationClip newDefault = null;
			foreach (SpriteAnimationClip c in animations)
			{
				if (c == null)
					continue;
				states.Remove(c.name);
				states.Add(c.name, new SpriteAnimationState { clip = c, name = c.name });
				if (clip != null && c.name == clip.name)
					newDefault = c;
			}
			if (newDefault != null)
				clip = newDefault;
			else if (clip == null && animations.Length > 0)
				clip = animations[0];
			playing = null;
		}

		internal SpriteAnimationState StateOf(string name)
		{
			SpriteAnimationState s;
			if (!animationStates.TryGetValue(name, out s))
			{
				SpriteAnimationClip c = null;
				foreach (SpriteAnimationClip a in animations)
					if (a != null && a.name == name)
						c = a;
				if (c == null)
				{
					c = new SpriteAnimationClip();
					c.name = name;
					List<SpriteAnimationClip> list = new List<SpriteAnimationClip>(animations);
					list.Add(c);
					animations = list.ToArray();
				}
				s = new SpriteAnimationState { clip = c, name = name };
				animationStates.Add(name, s);
			}
			return s;
		}

		public void AddClip(SpriteAnimationClip c)
		{
			List<SpriteAnimationClip> list = new List<SpriteAnimationClip>(animations);
			list.Add(c);
			animations = list.ToArray();
			animationStates[c.name] = new SpriteAnimationState { clip = c, name = c.name };
		}

		public void Clear()
		{
			animations = new SpriteAnimationClip[0];
			clip = null;
			resetClip();
		}

		public void Play()
		{
			if (clip != null)
				Play(clip.name);
		}

		public void Play(string name)
		{
			SpriteAnimationState s = StateOf(name);
			s.time = 0f;
			s.paused = false;
			playing = s;
			plays++;
			fireFrom = -1f;
		}

		public void Stop()
		{
			playing = null;
		}

		public void StopAll()
		{
			playing = null;
		}

		public void Pause(string name)
		{
			SpriteAnimationState s;
			if (animationStates.TryGetValue(name, out s))
				s.paused = true;
		}

		public void Resume(string name)
		{
			SpriteAnimationState s;
			if (animationStates.TryGetValue(name, out s))
				s.paused = false;
		}

		// Counts Play calls, so a handler that plays another clip (or the same anew) ends this frame's run.
		int plays;
		// Events with time in (fireFrom, time] are sent; fireFrom is -1 at the start of a run so time 0 fires.
		float fireFrom;

		void Update()
		{
			OwnStates();
			SpriteAnimationState s = playing;
			if (s == null || s.paused)
				return;
			int run = plays;
			s.time += Time.deltaTime * s.speed;
			while (true)
			{
				float end = s.clip.length;
				float upTo = s.time < end ? s.time : end;
				foreach (SpriteAnimationEvent e in s.clip.events)
				{
					if (e.time > fireFrom && e.time <= upTo)
					{
						gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
						if (plays != run || playing != s)
							return;
					}
				}
				if (s.time < end)
				{
					fireFrom = s.time;
					return;
				}
				if (s.clip.wrapMode != WrapMode.Loop || end <= 0f)
				{
					s.time = end;
					playing = null;
					return;
				}
				s.time -= end;
				fireFrom = -1f;
			}
		}
	}
}
