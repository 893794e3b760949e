// Stand-in for the Unity engine (part: GameObject).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		bool m_bActiveSelf = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			EngineLoop.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_bActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.parent)
				{
					if (!t.gameObject.m_bActiveSelf)
						return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == m_bActiveSelf)
				return;
			bool bWasActive = activeInHierarchy;
			m_bActiveSelf = value;
			if (bWasActive != activeInHierarchy)
				EngineLoop.HierarchyActiveChanged(this, !bWasActive);
		}

		//==========================================================================

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
				throw new ArgumentException("AddComponent: " + componentType + " is not a component type that can be added.");

			object[] requires = componentType.GetCustomAttributes(typeof(RequireComponent), true);
			foreach (RequireComponent r in requires)
			{
				foreach (Type t in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				{
					if (t != null && t != componentType && GetComponent(t) == null && !t.IsAbstract && !t.IsInterface)
						AddComponent(t);
				}
			}

			if (typeof(Transform).IsAssignableFrom(componentType))
				return ReplaceTransform(componentType);

			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			EngineLoop.ComponentAdded(c);
			return c;
		}

		// A RectTransform takes the place of the plain Transform, as in Unity.
		Transform ReplaceTransform(Type transformType)
		{
			if (transformType.IsInstanceOfType(m_Transform))
				return m_Transform;
			Transform old = m_Transform;
			Transform t = (Transform)Activator.CreateInstance(transformType, true);
			t.m_GameObject = this;
			t.CopyFrom(old);
			t.TakeHierarchyOf(old);
			m_Components[m_Components.IndexOf(old)] = t;
			m_Transform = t;
			old.m_bDestroyed = true;
			return t;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (c is T && IsAlive(c))
					return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && IsAlive(c))
					return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c is T && IsAlive(c))
					list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in m_Transform.m_Children)
			{
				found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null)
					return found;
			}
			return default(T);
		}

		//==========================================================================

		// Finds an active GameObject by name, or by a path "Parent/Child".
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in EngineLoop.s_Objects)
			{
				if (go.m_bDestroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.m_Transform;
				bool bMatch = true;
				for (int i = parts.Length - 2; i >= 0 && bMatch; i--)
				{
					t = t.parent;
					bMatch = t != null && t.name == parts[i];
				}
				if (bMatch)
					return go;
			}
			return null;
		}

		internal GameObject CloneObject(Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
			clone.m_bActiveSelf = m_bActiveSelf;
			clone.m_Transform.CopyFrom(m_Transform);
			// With no parent given, the clone goes under the original's parent in this stub;
			// Unity's Instantiate without a parent leaves the new object with no parent at the
			// scene root instead.
			clone.m_Transform.SetParent(parent != null ? parent : m_Transform.parent);
			List<Component> added = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (c is Transform)
				{
					if (c.GetType() != typeof(Transform))
					{
						clone.ReplaceTransform(c.GetType()).CopyFrom((Transform)c);
					}
					continue;
				}
				Component copy = c.CloneComponent(clone);
				clone.m_Components.Add(copy);
				added.Add(copy);
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.gameObject.CloneObject(clone.m_Transform);
			foreach (Component c in added)
				EngineLoop.ComponentAdded(c);
			return clone;
		}
	}
}
