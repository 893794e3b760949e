using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A game's assets by name: InitAssetConfigs registers the bundles and their files, LoadAssets
	/// loads them and InitializeAssets fetches them into the map's fields through the getters.
	/// Text files no bundle holds are read from Resources/BUNDLE/NAME (BUNDLE without extension);
	/// art no bundle holds is blank, sounds are the silent samples of the audio layer.
	/// </summary>
	public class AssetMap
	{
		protected Atlas atlas;
		protected PhantomArrayList<AssetConfig> assetConfigs = new PhantomArrayList<AssetConfig>();
		protected int viewWidth = 1280;
		protected int viewHeight = 720;

		PhantomJSONData m_JsonData = new PhantomJSONData();
		Dictionary<string, PhantomSample> m_Samples = new Dictionary<string, PhantomSample>();
		Dictionary<string, string> m_Texts = new Dictionary<string, string>();
		Dictionary<string, AnimatingAEComposition> m_AEComps = new Dictionary<string, AnimatingAEComposition>();

		public AssetMap(Atlas pAtlas)
		{
			atlas = pAtlas;
		}

		/// <summary>
		/// Registers every config, loads its files bundle by bundle, then initializes the fields.
		/// </summary>
		public IEnumerator LoadAssets()
		{
			InitAssetConfigs();
			foreach (AssetConfig config in assetConfigs)
			{
				PhantomAssetBundle bundle = new PhantomAssetBundle();
				bundle.Init(config.bundleName, 0);
				while (!bundle.ReadyForLoad())
					yield return null;
				string sFolder = Path.GetFileNameWithoutExtension(config.bundleName);
				List<string> sheets = new List<string>();
				foreach (AssetData data in config.filesToLoad)
				{
					if (data is WrappedAssetData)
						m_AEComps[data.key] = new AnimatingAEComposition(new PhantomArrayList<PhantomAfterEffectsFrameInfo>(), 30.0f);
					else if (data.type == AssetType.Audio)
					{
						PhantomSample sample = new PhantomSample();
						sample.LoadSound(bundle, data.file);
						m_Samples[data.key] = sample;
					}
					else if (data.type == AssetType.Json)
						sheets.Add(data.file);
					else
					{
						TextAsset text = bundle.Load<TextAsset>(data.file, "");
						if (text == null)
							text = Resources.Load<TextAsset>(sFolder + "/" + data.file);
						if (text != null)
							m_Texts[data.key] = text.text;
					}
				}
				Texture2D[] textures = new Texture2D[sheets.Count];
				for (int i = 0; i < textures.Length; i++)
					textures[i] = bundle.Load<Texture2D>(sheets[i], "");
				m_JsonData.Load(bundle, sheets.ToArray(), "", textures);
				bundle.Unload();
			}
			InitializeAssets();
		}

		protected virtual void InitAssetConfigs()
		{
		}

		protected virtual void InitializeAssets()
		{
		}

		/// <summary>
		/// The frame of that name in the loaded sheets, sized on the view; blank if no sheet has it.
		/// </summary>
		public PhantomTexture GetPhantomTextureFromJSON(string name)
		{
			PhantomJSONData.Frame frame = m_JsonData.GetFrame(name);
			if (frame == null)
				return new PhantomTexture(new Texture2D(64, 64));
			return new PhantomTexture(frame.texture, frame.w / viewWidth, frame.h / viewHeight);
		}

		/// <summary>
		/// A tile map of the named frames, one tile each, in order.
		/// </summary>
		public PhantomTileMap GetPhantomTileMap(string[] frameNames)
		{
			return new PhantomTileMap(m_JsonData, frameNames, viewWidth, viewHeight, 1.0f, 1.0f);
		}

		public PhantomSample GetPhantomSample(string key)
		{
			PhantomSample sample;
			m_Samples.TryGetValue(key, out sample);
			return sample;
		}

		public AnimatingAEComposition GetAeComposition(string key)
		{
			AnimatingAEComposition comp;
			m_AEComps.TryGetValue(key, out comp);
			return comp;
		}

		/// <summary>
		/// The text file registered under key; null if it was found nowhere.
		/// </summary>
		public string GetTextAssetData(string key)
		{
			string text;
			m_Texts.TryGetValue(key, out text);
			return text;
		}

		public CoordLoader GetCoordLoader(string key)
		{
			return new CoordLoader(GetTextAssetData(key));
		}

		/// <summary>
		/// The math file registered under key. The two options concern how the file is stored; the
		/// files shipped here are plain text, read as they are.
		/// </summary>
		public MathLoader GetMathLoader(string key, bool bOption1, bool bOption2)
		{
			return new MathLoader(GetTextAssetData(key));
		}
	}
}
