// Stand-in for UnityEngine's yield instructions: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, AsyncOperation, CustomYieldInstruction, WaitForSecondsRealtime, WaitUntil, WaitWhile.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>
	/// The operation itself never raises completed: only a subclass's call to InvokeCompletionEvent
	/// does. Unity raises completed when an operation finishes, and it calls a handler that is
	/// added after that at once. Here a handler added after InvokeCompletionEvent is never called.
	/// </summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A running coroutine (the handle StartCoroutine returns).
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;           // what the top enumerator yielded
		internal float m_WaitUntilTime;   // for WaitForSeconds (scaled time)
		internal int m_YieldFrame;
		internal bool m_Done;

		internal Coroutine() { }
	}

	// isDone is virtual, so subclasses (web requests, scene loads) decide when they are done.
	public class AsyncOperation : YieldInstruction
	{
		private bool m_IsDone;
		private float m_Progress;

		public virtual bool isDone { get { return m_IsDone; } protected set { m_IsDone = value; } }
		public virtual float progress { get { return isDone ? 1f : m_Progress; } protected set { m_Progress = value; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;

		public event Action<AsyncOperation> completed;

		protected void InvokeCompletionEvent()
		{
			Action<AsyncOperation> c = completed;
			if (c != null) c(this);
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private float m_WaitUntilTime = -1f;

		public float waitTime { get; set; }

		public WaitForSecondsRealtime(float time) { waitTime = time; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntilTime < 0f) m_WaitUntilTime = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntilTime;
				if (!wait) m_WaitUntilTime = -1f;
				return wait;
			}
		}

		public override void Reset() { m_WaitUntilTime = -1f; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;

		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return m_Predicate(); } }
	}
}
