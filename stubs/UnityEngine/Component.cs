// Stand-in for the Unity engine (part: Component and Behaviour).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		// Lifecycle state kept by EngineLoop.
		internal bool m_bAwoken;
		internal bool m_bEnabledCalled;
		internal bool m_bStarted;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject != null ? m_GameObject.transform : null; }
		}

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set
			{
				if (m_GameObject != null)
					m_GameObject.name = value;
				else
					base.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return m_GameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		internal Component CloneComponent(GameObject owner)
		{
			// Shallow copy of every field: clone and original share lists and arrays, unlike
			// Unity, which copies serialized fields only, by value.
			Component copy = (Component)MemberwiseClone();
			copy.m_GameObject = owner;
			copy.m_bAwoken = false;
			copy.m_bEnabledCalled = false;
			copy.m_bStarted = false;
			copy.m_bDestroyed = false;
			return copy;
		}
	}

	//==========================================================================

	public class Behaviour : Component
	{
		bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled == value)
					return;
				m_bEnabled = value;
				EngineLoop.EnabledChanged(this);
			}
		}

	}
}
