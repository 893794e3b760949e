/*
 * Registers the AlohaIsland bundle's files, then turns them into the objects the game reads once
 * they have loaded. InitAssetConfigs names each text, JSON and audio file to load.
 * InitializeAssets later fetches those same files by the same names, so a name changed in one
 * method must be changed in the other. The symbol animations are indexed by AlohaIslandSlotEnums
 * symbol ids.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	/// <summary>
	/// AlohaIsland's assets from its bundle: the symbols, the payline flower, the celebration art
	/// and sounds, the screen coords, the math file and the paylines.
	/// </summary>
	public class AlohaIslandAssetMap : AssetMap
	{
		public CoordLoader pCoords;
		public MathLoader ml_MathLoader;
		public PaylineConfigData pcd_AlohaIsland;

		/// <summary>
		/// Sized by SYMBOL_COUNT (9), and the loop at InitializeAssets reads SYMBOL_NAMES[i] for
		/// each slot, so SYMBOL_NAMES must hold at least as many entries as the enum counts
		/// symbols.
		/// </summary>
		public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[AlohaIslandSlotEnums.SYMBOL_COUNT];

		public AnimatingTileMap pAnimTileMap_PaylineFlower;
		public AnimatingTileMap pAnimTileMap_Fireworks;
		public AnimatingTileMap pAnimTileMap_GreenFireworks;
		public AnimatingTileMap pAnimTileMap_YellowFireworks;
		public AnimatingTileMap pAnimTileMap_BigWinSparks;
		public PhantomTexture pTexture_BigWinner;
		public PhantomTexture pTexture_BigWinZoom;
		public PhantomFont pFont_TallyNumberFont = new PhantomFont();

		public PhantomSample pSample_Celebration_Small;
		public PhantomSample pSample_Celebration_Medium;
		public PhantomSample pSample_Celebration_Large;
		public PhantomSample pSample_Celebration_Top;
		public PhantomSample pSample_Celebration_Fireworks;
		public PhantomSample pSample_Celebration_Trailing;

		/// <summary>
		/// Symbol frame names in SYMBOL_ order.
		/// </summary>
		static readonly string[] SYMBOL_NAMES = { "SymbolWild", "SymbolHula", "SymbolSurfer", "SymbolTiki", "SymbolPineapple", "SymbolA", "SymbolK", "SymbolQ", "SymbolJ" };
		/// <summary>
		/// Each entry becomes the file "SND_Celebration_" plus the entry, e.g. "Small" gives
		/// "SND_Celebration_Small". The six GetPhantomSample calls below read exactly these names.
		/// </summary>
		static readonly string[] CELEBRATION_SOUNDS = { "Small", "Medium", "Large", "Top", "Fireworks", "Trailing" };

		public AlohaIslandAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig config = new AssetConfig("AlohaIsland.unity3d");
			AssetMapHelper.AddJsonFilesToAssetConfig(config, "AlohaIsland", 1);
			// These three text files are read back at the end of InitializeAssets as the coords,
			// the math file and the paylines.
			config.AddFileToLoad(new AssetData("AlohaIslandScreenCoords", AssetType.Text));
			config.AddFileToLoad(new AssetData("AlohaIsland96", AssetType.Text));
			config.AddFileToLoad(new AssetData("AlohaIslandPaylineConfig", AssetType.Text));
			foreach (string sound in CELEBRATION_SOUNDS)
				config.AddFileToLoad(new AssetData("SND_Celebration_" + sound, "Celebration_" + sound, AssetType.Audio));
			assetConfigs.Add(config);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			for (int i = 0; i < pAnims_Main.Length; i++)
			{
				PhantomTileMap tiles = GetPhantomTileMap(new string[] { SYMBOL_NAMES[i] });
				// The frame range runs from 0 to the map's last frame, e.g. a tile map of 12
				// frames plays 0 to 11.
				pAnims_Main[i] = new AnimatingTileMap(tiles, tiles, 0, 0, tiles.GetNumFrames() - 1, 10);
			}
			pAnimTileMap_PaylineFlower = CreateAnimation("PaylineFlower_", 12);
			pAnimTileMap_Fireworks = CreateAnimation("Fireworks_", 20);
			pAnimTileMap_GreenFireworks = CreateAnimation("GreenFireworks_", 20);
			pAnimTileMap_YellowFireworks = CreateAnimation("YellowFireworks_", 20);
			pAnimTileMap_BigWinSparks = CreateAnimation("BigWinSparks_", 16);
			pTexture_BigWinner = GetPhantomTextureFromJSON("BigWinner");
			pTexture_BigWinZoom = GetPhantomTextureFromJSON("BigWinZoom");

			pSample_Celebration_Small = GetPhantomSample("SND_Celebration_Small");
			pSample_Celebration_Medium = GetPhantomSample("SND_Celebration_Medium");
			pSample_Celebration_Large = GetPhantomSample("SND_Celebration_Large");
			pSample_Celebration_Top = GetPhantomSample("SND_Celebration_Top");
			pSample_Celebration_Fireworks = GetPhantomSample("SND_Celebration_Fireworks");
			pSample_Celebration_Trailing = GetPhantomSample("SND_Celebration_Trailing");

			pCoords = GetCoordLoader("AlohaIslandScreenCoords");
			// Reads the file registered as "AlohaIsland96".
			ml_MathLoader = GetMathLoader("AlohaIsland96", false, false);
			// Parsed one payline per text line of whitespace-separated rows. A token that is not
			// an integer makes int.Parse throw here, during asset set-up.
			pcd_AlohaIsland = new PaylineConfigData(GetTextAssetData("AlohaIslandPaylineConfig"));
		}

		/// <summary>
		/// A looping animation of the frames prefix01 to prefixNN.
		/// </summary>
		AnimatingTileMap CreateAnimation(string prefix, int iFrames)
		{
			// The frame range is 0 to iFrames - 1, e.g. "PaylineFlower_" with 12 frames plays
			// frames 0 to 11 at 24.
			return new AnimatingTileMap(GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset(prefix, iFrames)), 0, iFrames - 1, 24f, true);
		}
	}
}
