namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The data of a Hydra game that loads no art of its own: its math file (NAMEMath) and its
	/// paylines (NAMEPaylineConfig), from the bundle NAME.unity3d.
	/// </summary>
	public class HydraMathAssetMap : AssetMap
	{
		string m_sGameName;

		public MathLoader ml_MathLoader;
		public PaylineConfigData pcd_Paylines;

		public HydraMathAssetMap(Atlas atlas, string sGameName) : base(atlas)
		{
			m_sGameName = sGameName;
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig config = new AssetConfig(m_sGameName + ".unity3d");
			config.AddFileToLoad(new AssetData(m_sGameName + "Math", AssetType.Text));
			config.AddFileToLoad(new AssetData(m_sGameName + "PaylineConfig", AssetType.Text));
			assetConfigs.Add(config);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			ml_MathLoader = GetMathLoader(m_sGameName + "Math", false, false);
			pcd_Paylines = new PaylineConfigData(GetTextAssetData(m_sGameName + "PaylineConfig"));
		}
	}
}
