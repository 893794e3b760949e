using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX
{
	/// <summary>
	/// A component that makes itself on first use, on a GameObject of its own.
	/// </summary>
	public class SGMonoBehaviourSingleton<T> : MonoBehaviour where T : SGMonoBehaviourSingleton<T>
	{
		private static T s_instance;

		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return s_instance;
			}
		}
	}
}
