// Stand-in for the Unity engine (part: Object, the base of engine objects).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_bDestroyed;
		string m_Name = "";

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		internal static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_bDestroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool bA = IsAlive(a);
			bool bB = IsAlive(b);
			if (!bA || !bB)
				return bA == bB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (!ReferenceEquals(other, null) && ReferenceEquals(o, null))
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		//==========================================================================

		// Destroyed at the end of the current frame.
		public static void Destroy(Object obj)
		{
			if (IsAlive(obj))
				EngineLoop.QueueDestroy(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsAlive(obj))
				EngineLoop.QueueDestroy(obj, t);
		}

		// There are no scene loads here, so nothing to keep the object through.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			if (!IsAlive(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go != null)
				return EngineLoop.RemapClone(go, go.CloneObject(null));
			Component c = original as Component;
			if (c != null)
			{
				GameObject clone = c.gameObject.CloneObject(null);
				int index = c.gameObject.m_Components.IndexOf(c);
				return clone.m_Components[index];
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
