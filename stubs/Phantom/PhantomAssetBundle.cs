// Stand-in for the Phantom asset-bundle loader. Opens bundles from the preloaded set or from files under PersistentDataRelativePath through the Unity AssetBundle stand-in; art that no bundle holds loads as a blank placeholder.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public class PhantomAssetBundle
	{
		public static string PersistentDataRelativePath = string.Empty;

		private static Dictionary<string, AssetBundle> s_PreloadedBundles = new Dictionary<string, AssetBundle>();

		private AssetBundle m_Bundle;
		private bool m_bPreloaded;
		private bool m_bReady;

		public static void AddPreloadedAssetBundle(string name, AssetBundle bundle)
		{
			s_PreloadedBundles[name] = bundle;
		}

		public static void ClearPreloadedAssetBundles()
		{
			s_PreloadedBundles.Clear();
		}

		/// <summary>
		/// Opens the bundle; with no such bundle it is still ready, and every texture loads blank.
		/// </summary>
		public void Init(string name, int iVersion)
		{
			m_bPreloaded = s_PreloadedBundles.TryGetValue(name, out m_Bundle);
			if (!m_bPreloaded && File.Exists(PersistentDataRelativePath + name))
				m_Bundle = AssetBundle.LoadFromFile(PersistentDataRelativePath + name);
			m_bReady = true;
		}

		public bool ReadyForLoad()
		{
			return m_bReady;
		}

		public T Load<T>(string name, string directory) where T : Object
		{
			T asset = (m_Bundle != null) ? m_Bundle.LoadAsset<T>(directory + name) : null;
			if (asset == null && typeof(T) == typeof(Texture2D))
			{
				Texture2D blank = new Texture2D(64, 64);
				blank.name = name;
				asset = blank as T;
			}
			return asset;
		}

		/// <summary>
		/// Closes the bundle; what was loaded from it stays. A preloaded bundle stays open for the
		/// next Init.
		/// </summary>
		public void Unload()
		{
			if (m_Bundle != null && !m_bPreloaded)
				m_Bundle.Unload(false);
			m_Bundle = null;
			m_bReady = false;
		}

		public void Flush()
		{
			Unload();
		}
	}
}
