// Stand-in for the Unity engine (part: UnityEngine.Events). Events are plain listener lists.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> m_Listeners = new List<Delegate>();

		protected void Add(Delegate call)
		{
			m_Listeners.Add(call);
		}

		protected void Remove(Delegate call)
		{
			m_Listeners.Remove(call);
		}

	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }

		/// <summary>
		/// Calls runtime listeners only; Unity also calls the persistent ones set in the Inspector.
		/// </summary>
		public void Invoke()
		{
			foreach (Delegate d in m_Listeners.ToArray())
				((UnityAction)d)();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in m_Listeners.ToArray())
				((UnityAction<T0>)d)(arg0);
		}
	}

	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate d in m_Listeners.ToArray())
				((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}

	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }

		public void Invoke(T0 arg0, T1 arg1, T2 arg2)
		{
			foreach (Delegate d in m_Listeners.ToArray())
				((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
