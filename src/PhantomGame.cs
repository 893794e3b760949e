using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Base of the Phantom-drawn game components (the slot games and the top bar).
	/// </summary>
	public class PhantomGame : MonoBehaviour
	{
		public static bool CONFIG_IsCheatingEnabled = false;

		public virtual void Awake()
		{
		}
	}
}
