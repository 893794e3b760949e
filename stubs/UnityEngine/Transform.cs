// Stand-in for the Unity engine (part: Transform and RectTransform).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 position
		{
			get
			{
				if (m_Parent == null)
					return localPosition;
				// World position here is only each parent's scale and offset; Unity also applies
				// each parent's rotation.
				return m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition);
			}
			set
			{
				if (m_Parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = m_Parent.lossyScale;
				Vector3 d = value - m_Parent.position;
				localPosition = new Vector3(s.x != 0 ? d.x / s.x : 0, s.y != 0 ? d.y / s.y : 0, s.z != 0 ? d.z / s.z : 0);
			}
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		// worldPositionStays keeps the world position, as in Unity.
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_Parent)
				return;
			bool bWasActive = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (m_Parent != null)
				m_Parent.m_Children.Remove(this);
			m_Parent = newParent;
			if (newParent != null)
				newParent.m_Children.Add(this);
			// Only the position is kept here, and localScale stays unchanged; Unity also changes
			// the local scale and rotation to keep the world values.
			if (worldPositionStays)
				position = world;
			if (bWasActive != gameObject.activeInHierarchy)
				EngineLoop.HierarchyActiveChanged(gameObject, !bWasActive);
		}

		// Finds a child by name, or by a path "Child/GrandChild".
		public Transform Find(string childName)
		{
			Transform t = this;
			foreach (string part in childName.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_Children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		internal virtual void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
		}

		internal void TakeHierarchyOf(Transform old)
		{
			m_Parent = old.m_Parent;
			if (m_Parent != null)
				m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
			foreach (Transform child in old.m_Children)
			{
				child.m_Parent = this;
				m_Children.Add(child);
			}
			old.m_Children.Clear();
			old.m_Parent = null;
		}
	}

	//==========================================================================

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		// Anchors and pivot meet at one point here, so the anchored position is the local position.
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		internal override void CopyFrom(Transform other)
		{
			base.CopyFrom(other);
			RectTransform r = other as RectTransform;
			if (r != null)
				sizeDelta = r.sizeDelta;
		}
	}
}
