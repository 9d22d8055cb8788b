// Stand-in for Unity's engine: MonoBehaviour (life-cycle state, coroutines, Invoke timers) and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Resumes after the next fixed step (Engine.Step runs them at Time.fixedDeltaTime).
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	// A running coroutine: a stack of enumerators (nested ones on top) and what it waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;
		internal Coroutine waitFor;
		internal bool waitFixed;

		internal bool Ready
		{
			get
			{
				if (waitFor != null)
					return waitFor.done;
				if (waitFixed)
					return false;
				return Time.frameCount >= resumeFrame && Time.timeD + 1e-6 >= resumeTime;
			}
		}

		// Runs until the next yield that waits, or to the end.
		internal void Advance()
		{
			waitFor = null;
			waitFixed = false;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					done = true;
					return;
				}
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0)
						done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					stack.Push((IEnumerator)y);
					continue;
				}
				if (y is Coroutine)
				{
					if (((Coroutine)y).done)
						continue;
					waitFor = (Coroutine)y;
					return;
				}
				waitFixed = y is WaitForFixedUpdate;
				resumeFrame = Time.frameCount + 1;
				resumeTime = y is WaitForSeconds ? Time.timeD + ((WaitForSeconds)y).seconds : 0;
				return;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent;

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvokes(this, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = Engine.Call(this, m, value, value != null) as IEnumerator;
			return e == null ? null : Engine.StartCoroutine(this, e, methodName);
		}

		// Like Unity, only coroutines started by name stop by name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (ReferenceEquals(c.owner, this) && c.methodName == methodName)
					c.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			routine.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (ReferenceEquals(c.owner, this))
					c.done = true;
		}
	}
}
