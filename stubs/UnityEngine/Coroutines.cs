// Stand-in for the Unity engine (part: coroutines and yield instructions).
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate)
		{
			m_Predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return !m_Predicate(); }
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitWhile(Func<bool> predicate)
		{
			m_Predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return m_Predicate(); }
		}
	}

	//==========================================================================

	// A running coroutine: what StartCoroutine returns; yielding it waits until it ends.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal bool m_bDone;

		// What the routine waits on, and when it began waiting.
		internal object m_Wait;
		internal int m_WaitFrame;
		internal double m_WaitTime;
		internal bool m_bWaitInEndPhase;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		internal void Stop()
		{
			m_bDone = true;
		}

		// Whether the current wait is over, at the frame phase given.
		internal bool Ready(bool bEndOfFrame)
		{
			object w = m_Wait;
			if (w is WaitForEndOfFrame)
				return bEndOfFrame && (EngineLoop.FrameCount > m_WaitFrame || !m_bWaitInEndPhase);
			if (bEndOfFrame)
				return false;
			if (w is WaitForSeconds)
				return EngineLoop.s_Time + 1e-6 >= m_WaitTime + ((WaitForSeconds)w).m_Seconds;
			if (w is Coroutine)
				return ((Coroutine)w).m_bDone;
			if (w is CustomYieldInstruction)
				return !((CustomYieldInstruction)w).keepWaiting;
			return EngineLoop.FrameCount > m_WaitFrame;
		}

		// Runs the routine to its next yield; a nested routine is started at once and waited for.
		internal void Advance(bool bEndPhase)
		{
			bool bMore;
			try
			{
				bMore = m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				bMore = false;
			}
			if (!bMore || m_bDone)
			{
				m_bDone = true;
				return;
			}
			object w = m_Routine.Current;
			if (w is IEnumerator && !(w is CustomYieldInstruction))
				w = EngineLoop.StartCoroutine(m_Owner, (IEnumerator)w);
			m_Wait = w;
			m_WaitFrame = EngineLoop.FrameCount;
			m_WaitTime = EngineLoop.s_Time;
			m_bWaitInEndPhase = bEndPhase;
		}
	}
}
