// Stand-in for the Unity engine (part: AssetBundle). A blank bundle: textures load as 64x64 blanks,
// text assets from a file of that name beside the bundle, GameObjects as null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly byte[] m_Bytes;
		readonly string m_Folder;
		bool m_bUnloaded;

		AssetBundle(byte[] bytes, string folder)
		{
			m_Bytes = bytes;
			m_Folder = folder;
		}

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			AssetBundle bundle = new AssetBundle(File.ReadAllBytes(path), Path.GetDirectoryName(Path.GetFullPath(path)));
			bundle.name = Path.GetFileName(path);
			return bundle;
		}

		internal static AssetBundle FromBytes(byte[] bytes, string name)
		{
			AssetBundle bundle = new AssetBundle(bytes, null);
			bundle.name = name ?? "";
			return bundle;
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return LoadAsset(name, typeof(T)) as T;
		}

		public Object LoadAsset(string name)
		{
			return LoadAsset(name, typeof(Object));
		}

		public Object LoadAsset(string name, Type type)
		{
			if (m_bUnloaded)
				return null;
			if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				Texture2D t = new Texture2D(64, 64);
				t.name = Path.GetFileNameWithoutExtension(name);
				return t;
			}
			if (type == typeof(Sprite))
			{
				Texture2D t = new Texture2D(64, 64);
				t.name = Path.GetFileNameWithoutExtension(name);
				return Sprite.Create(t, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
			}
			if ((type == typeof(TextAsset) || type == typeof(Object)) && m_Folder != null)
			{
				string file = Resources.FindFile(m_Folder, name);
				if (file != null)
					return Resources.AssetFromFile(file, typeof(TextAsset));
			}
			return null;
		}

		public bool Contains(string name)
		{
			// Bundles built from bytes contain nothing here; Unity checks the bundle's own
			// contents.
			if (m_Folder == null)
				return false;
			return Resources.FindFile(m_Folder, name) != null;
		}

		/// <summary>
		/// The flag is ignored: loaded assets survive even when true, unlike Unity, which then
		/// destroys them.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			m_bUnloaded = true;
		}
	}
}
