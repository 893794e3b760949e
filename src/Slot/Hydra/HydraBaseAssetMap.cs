namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The art every Hydra game shares: the payline and paybox drawables and the coloured box.
	/// </summary>
	public class HydraBaseAssetMap : AssetMap
	{
		public PhantomTexture paylineDrawable;
		public PhantomTexture payboxDrawable;
		public PhantomTexture pTexture_coloredBox;

		public HydraBaseAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig config = new AssetConfig("HydraBase.unity3d");
			AssetMapHelper.AddJsonFilesToAssetConfig(config, "HydraBase", 1);
			assetConfigs.Add(config);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			paylineDrawable = GetPhantomTextureFromJSON("Payline");
			payboxDrawable = GetPhantomTextureFromJSON("Paybox");
			pTexture_coloredBox = GetPhantomTextureFromJSON("ColoredBox");
		}
	}
}
