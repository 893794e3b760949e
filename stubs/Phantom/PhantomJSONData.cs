// Stand-in for the Phantom 2D renderer (part: sprite-sheet data). Reads the frame names and pixel sizes of the sheets' JSON ({"frames": {name: {"frame": {x, y, w, h}}}}) when the bundle holds it; the art is blank.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public class PhantomJSONData
	{
		public class Frame
		{
			public Texture2D texture;
			public float x;
			public float y;
			public float w;
			public float h;
		}

		private Dictionary<string, Frame> m_Frames = new Dictionary<string, Frame>();

		/// <summary>
		/// names[i] is the JSON text asset describing sheet textures[i].
		/// </summary>
		public void Load(PhantomAssetBundle bundle, string[] names, string directory, Texture2D[] textures)
		{
			for (int i = 0; i < names.Length; i++)
			{
				TextAsset json = bundle != null ? bundle.Load<TextAsset>(names[i], directory) : null;
				if (json == null)
					continue;
				JObject frames = JObject.Parse(json.text)["frames"] as JObject;
				if (frames == null)
					continue;
				foreach (KeyValuePair<string, JToken> entry in frames)
				{
					JToken rect = entry.Value["frame"];
					Frame frame = new Frame();
					frame.texture = textures[i];
					frame.x = (float)rect["x"];
					frame.y = (float)rect["y"];
					frame.w = (float)rect["w"];
					frame.h = (float)rect["h"];
					m_Frames[System.IO.Path.GetFileNameWithoutExtension(entry.Key)] = frame;
				}
			}
		}

		public Frame GetFrame(string name)
		{
			Frame frame;
			m_Frames.TryGetValue(name, out frame);
			return frame;
		}

		/// <summary>
		/// The frames named prefix0, prefix1, ... in order, as far as they go.
		/// </summary>
		public int CountFrames(string prefix)
		{
			int i = 0;
			while (m_Frames.ContainsKey(prefix + i))
				i++;
			return i;
		}
	}
}
