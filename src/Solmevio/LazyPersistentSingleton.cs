using UnityEngine;
namespace Solmevio
{

// A component that makes itself on first use, on a GameObject of its own that outlives scene loads.
public class LazyPersistentSingleton<T> : MonoBehaviour where T : LazyPersistentSingleton<T>
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				var owner = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(owner);
				_instance = owner.AddComponent<T>();
			}
			return _instance;
		}
	}
}
}
