// Stand-in for the Unity engine (part: Input). The host sets the state through EngineLoop; "Down"/"Up" hold for the frame after a change.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		internal static Vector3 s_MousePosition;
		internal static readonly bool[] s_Buttons = new bool[3];
		static readonly bool[] s_LastButtons = new bool[3];
		static readonly bool[] s_ButtonsDown = new bool[3];
		static readonly bool[] s_ButtonsUp = new bool[3];
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_LastKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();

		internal static void Clear()
		{
			s_MousePosition = Vector3.zero;
			for (int i = 0; i < s_Buttons.Length; i++)
			{
				s_Buttons[i] = false;
				s_LastButtons[i] = false;
				s_ButtonsDown[i] = false;
				s_ButtonsUp[i] = false;
			}
			s_Keys.Clear();
			s_LastKeys.Clear();
			s_KeysUp.Clear();
		}

		// At the start of a frame: what changed since the last frame.
		internal static void NewFrame()
		{
			for (int i = 0; i < s_Buttons.Length; i++)
			{
				s_ButtonsDown[i] = s_Buttons[i] && !s_LastButtons[i];
				s_ButtonsUp[i] = !s_Buttons[i] && s_LastButtons[i];
				s_LastButtons[i] = s_Buttons[i];
			}
			s_KeysUp.Clear();
			foreach (KeyCode k in s_LastKeys)
			{
				if (!s_Keys.Contains(k))
					s_KeysUp.Add(k);
			}
			s_LastKeys.Clear();
			s_LastKeys.UnionWith(s_Keys);
		}

		public static Vector3 mousePosition
		{
			get { return s_MousePosition; }
		}

		public static bool GetMouseButton(int button)
		{
			return s_LastButtons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return s_ButtonsDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return s_ButtonsUp[button];
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return s_KeysUp.Contains(key);
		}
	}
}
