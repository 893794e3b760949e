// Stand-in for the Unity engine (part: the player loop). Not Unity API: the host and the tests drive the engine through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameSeconds = 1f / 60f;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Object> s_PendingDestroys = new List<Object>();
		static readonly List<KeyValuePair<double, Object>> s_TimedDestroys = new List<KeyValuePair<double, Object>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_MethodCache = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

		internal static double s_Time;
		static int s_FrameCount;

		public static bool Verbose;

		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static int FrameCount
		{
			get { return s_FrameCount; }
		}

		//==========================================================================
		// Control

		// Destroys every object and starts the clock, input, coroutines and Random afresh.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.parent == null && Object.IsAlive(go))
					DestroyNow(go);
			}
			s_Objects.Clear();
			s_Coroutines.Clear();
			s_PendingDestroys.Clear();
			s_TimedDestroys.Clear();
			s_Time = 0;
			s_FrameCount = 0;
			Input.Clear();
			WWW.FinishPending();
			Random.InitState(0);
		}

		// One frame: the clock moves on by 1/60 s; then Start, Update, coroutines, LateUpdate, end of frame, destroys.
		public static void Step()
		{
			// No FixedUpdate or OnGUI pass runs in a step, unlike Unity's player loop.
			s_FrameCount++;
			// Time is derived from the frame count, never from the wall clock as in Unity: frame
			// 90 reads 1.5 s however long it took to run.
			s_Time = s_FrameCount / 60.0;
			Input.NewFrame();
			WWW.FinishPending();

			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (!mb.m_bStarted && IsRunning(mb))
				{
					mb.m_bStarted = true;
					object result = Call(mb, "Start");
					if (result is IEnumerator)
						StartCoroutine(mb, (IEnumerator)result);
				}
			}
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.m_bStarted && IsRunning(mb))
					Call(mb, "Update");
			}
			AdvanceCoroutines(false);
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.m_bStarted && IsRunning(mb))
					Call(mb, "LateUpdate");
			}
			// End-of-frame waits resume straight after LateUpdate, since nothing is rendered,
			// whereas Unity resumes them after the frame is rendered.
			AdvanceCoroutines(true);

			for (int i = s_TimedDestroys.Count - 1; i >= 0; i--)
			{
				if (s_TimedDestroys[i].Key <= s_Time + 1e-6)
				{
					s_PendingDestroys.Add(s_TimedDestroys[i].Value);
					s_TimedDestroys.RemoveAt(i);
				}
			}
			while (s_PendingDestroys.Count > 0)
			{
				Object[] pending = s_PendingDestroys.ToArray();
				s_PendingDestroys.Clear();
				foreach (Object o in pending)
				{
					if (Object.IsAlive(o))
						DestroyNow(o);
				}
			}
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				Step();
		}

		// Runs whole frames covering the given time, at least one.
		public static void RunFor(float seconds)
		{
			double end = s_Time + seconds;
			do
			{
				Step();
			}
			while (s_Time + 1e-6 < end);
		}

		// Runs frames until done() holds (checked before each frame) or the time runs out; returns done().
		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			double end = s_Time + maxSeconds;
			while (!done())
			{
				if (s_Time + 1e-6 >= end)
					return false;
				Step();
			}
			return true;
		}

		// Pixels from the bottom-left corner, as Unity's Input.mousePosition.
		public static void SetMousePosition(float x, float y)
		{
			Input.s_MousePosition = new Vector3(x, y, 0);
		}

		public static void SetMouseButton(int button, bool down)
		{
			Input.s_Buttons[button] = down;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				Input.s_Keys.Add(key);
			else
				Input.s_Keys.Remove(key);
		}

		// A prefab the project ships under Resources/: it leaves the scene and Resources.Load(path) hands it out.
		public static void AddPrefab(string path, GameObject prefab)
		{
			LeaveScene(prefab);
			s_Prefabs[path] = prefab;
		}

		static void LeaveScene(GameObject go)
		{
			s_Objects.Remove(go);
			foreach (Transform child in go.transform.m_Children)
				LeaveScene(child.gameObject);
		}

		internal static GameObject FindPrefab(string path)
		{
			GameObject prefab;
			s_Prefabs.TryGetValue(path, out prefab);
			return prefab;
		}

		// As Unity's Instantiate does, the clone's fields that pointed into the original now point at the
		// clone's counterparts (here after the clone's Awake).
		internal static GameObject RemapClone(GameObject original, GameObject clone)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			PairClone(original, clone, map);
			foreach (object copy in map.Values)
			{
				// Only fields of MonoBehaviour components are remapped; other components and the
				// GameObjects keep what was copied, pointers into the original included, unlike
				// Unity.
				for (Type t = copy.GetType(); copy is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(copy);
						object mapped;
						// Only a field holding the object itself is remapped; references inside
						// arrays or lists keep pointing at the original, unlike Unity, which
						// remaps those too.
						if (value != null && map.TryGetValue(value, out mapped))
							f.SetValue(copy, mapped);
					}
				}
			}
			return clone;
		}

		static void PairClone(GameObject original, GameObject clone, Dictionary<object, object> map)
		{
			map[original] = clone;
			for (int i = 0; i < original.m_Components.Count; i++)
				map[original.m_Components[i]] = clone.m_Components[i];
			for (int i = 0; i < original.transform.m_Children.Count; i++)
				PairClone(original.transform.m_Children[i].gameObject, clone.transform.m_Children[i].gameObject, map);
		}

		//==========================================================================
		// Objects and their magic methods

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_bDestroyed)
					continue;
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
						list.Add(mb);
				}
			}
			return list;
		}

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.m_bDestroyed && mb.m_bAwoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// Finds the most derived parameterless declaration of a magic method, public or not.
		static MethodInfo FindMethod(Type type, string methodName)
		{
			(Type, string) key = (type, methodName);
			MethodInfo found;
			if (s_MethodCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null)
					break;
			}
			s_MethodCache[key] = found;
			return found;
		}

		// Calls a magic method; what it throws is logged and the loop goes on, as in Unity.
		static object Call(Component c, string methodName)
		{
			if (!(c is MonoBehaviour))
				return null;
			MethodInfo m = FindMethod(c.GetType(), methodName);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return null;
		}

		static void AwakeAndEnable(Component c)
		{
			if (!c.m_bAwoken)
			{
				c.m_bAwoken = true;
				Call(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.m_bEnabledCalled && !c.m_bDestroyed && c.gameObject.activeInHierarchy)
			{
				c.m_bEnabledCalled = true;
				Call(c, "OnEnable");
			}
		}

		static void Disable(Component c)
		{
			if (!c.m_bEnabledCalled)
				return;
			c.m_bEnabledCalled = false;
			Call(c, "OnDisable");
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.activeInHierarchy)
				AwakeAndEnable(c);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.m_bAwoken || !b.gameObject.activeInHierarchy)
				return;
			if (b.enabled)
				AwakeAndEnable(b);
			else
				Disable(b);
		}

		// The object and those below it became active (Awake/OnEnable) or inactive (OnDisable, coroutines stop).
		internal static void HierarchyActiveChanged(GameObject go, bool bActive)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (bActive)
					AwakeAndEnable(c);
				else
				{
					Disable(c);
					if (c is MonoBehaviour)
						StopCoroutines((MonoBehaviour)c, null);
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				if (child.gameObject.activeSelf)
					HierarchyActiveChanged(child.gameObject, bActive);
			}
		}

		internal static void QueueDestroy(Object o)
		{
			if (!s_PendingDestroys.Contains(o))
				s_PendingDestroys.Add(o);
		}

		internal static void QueueDestroy(Object o, float t)
		{
			s_TimedDestroys.Add(new KeyValuePair<double, Object>(s_Time + t, o));
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray())
					DestroyComponent(c);
				go.m_bDestroyed = true;
				if (go.transform.parent != null)
					go.transform.parent.m_Children.Remove(go.transform);
				s_Objects.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is Transform)
					throw new InvalidOperationException("Destroying the transform component is not permitted.");
				DestroyComponent(comp);
				comp.gameObject.m_Components.Remove(comp);
				return;
			}
			o.m_bDestroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_bDestroyed)
				return;
			Disable(c);
			if (c.m_bAwoken)
				Call(c, "OnDestroy");
			c.m_bDestroyed = true;
			if (c is MonoBehaviour)
				StopCoroutines((MonoBehaviour)c, null);
		}

		//==========================================================================
		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			s_Coroutines.Add(co);
			co.Advance(false);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if (co.m_Owner == (object)owner && (routine == null || co.m_Routine == routine))
					co.Stop();
			}
		}

		static void AdvanceCoroutines(bool bEndOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (!co.m_bDone && co.Ready(bEndOfFrame))
					co.Advance(bEndOfFrame);
			}
			// A routine waiting on one that has just ended goes on in the same frame.
			bool bProgress = true;
			while (bProgress)
			{
				bProgress = false;
				foreach (Coroutine co in s_Coroutines.ToArray())
				{
					if (!co.m_bDone && co.m_Wait is Coroutine && co.Ready(bEndOfFrame))
					{
						co.Advance(bEndOfFrame);
						bProgress = true;
					}
				}
			}
			s_Coroutines.RemoveAll(co => co.m_bDone);
		}
	}
}
