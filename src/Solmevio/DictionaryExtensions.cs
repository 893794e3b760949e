using System.Collections.Generic;
namespace Solmevio
{

public static class DictionaryExtensions
{
	// Removes the key and returns the value it held.
	public static V RemoveElement<K, V>(this Dictionary<K, V> dictionary, K key)
	{
		V value = dictionary[key];
		dictionary.Remove(key);
		return value;
	}
}
}
