using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Base of the Phantom objects that live on a GameObject; PhantomComponent.Destroy is Unity's.
	/// </summary>
	public class PhantomComponent : MonoBehaviour
	{
	}
}
