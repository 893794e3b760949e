// Stand-in for the Unity engine (part: Resources, TextAsset). Reads real files under EngineLoop.ResourcesPath.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this(new byte[0])
		{
		}

		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
		{
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_Bytes); }
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public override string ToString()
		{
			return text;
		}
	}

	//==========================================================================

	public class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		// The path is given without extension, as in Unity. A GameObject loads only as a prefab added with EngineLoop.AddPrefab.
		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab = EngineLoop.FindPrefab(path);
			if (prefab != null)
				return prefab;
			string file = FindFile(EngineLoop.ResourcesPath, path);
			if (file == null)
				return null;
			return AssetFromFile(file, systemTypeInstance);
		}

		/// <summary>
		/// This stub does nothing and returns nothing; Unity's version returns an AsyncOperation
		/// and frees assets that nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}

		internal static string FindFile(string root, string path)
		{
			string full = Path.Combine(root, path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			// A path that names the file with its extension also loads in this stub; Unity's
			// Resources.Load wants the extension left off and does not find the asset that way.
			if (File.Exists(full))
				return full;
			// When several files share the name, this stub takes the first in ordinal order
			// whatever type was asked for; Unity picks the asset that matches the requested type.
			string[] matches = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(matches, StringComparer.Ordinal);
			return matches.Length > 0 ? matches[0] : null;
		}

		internal static Object AssetFromFile(string file, Type type)
		{
			byte[] data = File.ReadAllBytes(file);
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			bool bImage = ext == ".png" || ext == ".jpg" || ext == ".jpeg";
			Object asset = null;
			if (type == typeof(Texture2D) || type == typeof(Texture) || (type == typeof(Object) && bImage))
				asset = Texture2D.FromImageBytes(data, name);
			else if (type == typeof(Sprite))
			{
				Texture2D t = Texture2D.FromImageBytes(data, name);
				asset = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
			}
			else if (type == typeof(TextAsset) || type == typeof(Object))
				asset = new TextAsset(data);
			if (asset != null)
				asset.name = name;
			return asset;
		}
	}
}
