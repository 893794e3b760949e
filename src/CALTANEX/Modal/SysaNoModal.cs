using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX.Modal
{
	/// <summary>
	/// Base of the full-screen modals: each is a GameObject of its own, and closing destroys it.
	/// </summary>
	public class SysaNoModal<T> : MonoBehaviour where T : SysaNoModal<T>
	{
		public bool SpinnerShown { get; private set; }

		protected static T Create()
		{
			return new GameObject(typeof(T).Name).AddComponent<T>();
		}

		protected void ShowSpinner()
		{
			SpinnerShown = true;
		}

		public void Close()
		{
			Destroy(gameObject);
		}
	}
}
