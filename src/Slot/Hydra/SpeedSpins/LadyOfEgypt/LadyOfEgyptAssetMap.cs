/*
 * Registers this game's asset bundle contents, then binds the loaded textures, tile maps,
 * animations, sounds and math table to public fields for the rest of the game to read.
 * InitAssetConfigs adds one AssetConfig that names each file to load. InitializeAssets later
 * fetches those same files by key, so a key string must match in both methods. Tile maps are built
 * before the animations because every AnimatingTileMap entry wraps one of them. Both animation
 * arrays are indexed by the LadyOfEgyptSlotEnums symbol constants, so a symbol's value selects its
 * animation.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt
{
	public class LadyOfEgyptAssetMap : AssetMap
	{

		// Backgrounds and Reel Plates
		public PhantomTexture pTexture_ReelPlate;
		public PhantomTexture pTexture_FSReelPlate;

		// Help Pages
		public PhantomTexture[] pTextures_HelpPage = new PhantomTexture[7];

		/// <summary>
		/// Tile maps are filled in InitializeAssets from lists of tile names, and the animation
		/// entries below are built on top of them.
		/// </summary>
		public PhantomTileMap pTileMap_MainStaticSymbols;
		public PhantomTileMap pTileMap_MainStaticLargeSymbols;
		public PhantomTileMap pTileMap_BonusLargeSymbolAnim;
		public PhantomTileMap pTileMap_BonusSymbolAnim;
		public PhantomTileMap pTileMap_BonusSymbolHit;
		public PhantomTileMap pTileMap_WildLargeSymbolAnim;
		public PhantomTileMap pTileMap_WildSymbolAnim;

		/// <summary>
		/// Has length SYMBOL_COUNT, with one slot for each symbol constant from 0 to 11, and
		/// InitializeAssets assigns every slot.
		/// </summary>
		public AnimatingTileMap[] pAnims_Main;
		/// <summary>
		/// Has the same length and indexing as pAnims_Main, but is built from the large-symbol tile
		/// map.
		/// </summary>
		public AnimatingTileMap[] pAnims_Large;
		public AnimatingTileMap pAnim_BonusLanding;

		// Sound Samples
		public PhantomSample pSample_AntipationZap;
		public PhantomSample pSample_GG_SpinsLoop;
		public PhantomSample pSample_JackpotAnticipation;
		public PhantomSample pSample_JackpotHit;
		public PhantomSample pSample_JackpotSetup;
		public PhantomSample pSample_LastReelAnticipation;
		public PhantomSample pSample_TFTenthReelCredits;
		public PhantomSample pSample_TFTenthReelProgressive;
		public PhantomSample pSample_ThreeByThreeSparkle;
		public PhantomSample pSample_Zanzibar_FSMusicLoop;
		public PhantomSample pSample_ZanzibarEnd;

		/// <summary>
		/// Built from the LadyOfEgypt96 text asset that InitAssetConfigs registers.
		/// </summary>
		public MathLoader mathLoader_LoE;

		public LadyOfEgyptAssetMap(Atlas atlas) : base(atlas)
		{

		}
			
		protected override void InitAssetConfigs ()
		{
			base.InitAssetConfigs ();

			AssetConfig lAssetConfig = new AssetConfig("LadyOfEgypt.unity3d");
                
			AssetMapHelper.AddJsonFilesToAssetConfig (lAssetConfig, "NonAlpha", 21);
			// Registered as text under the same name that GetMathLoader reads at the end of
			// InitializeAssets.
			lAssetConfig.AddFileToLoad(new AssetData("LadyOfEgypt96", AssetType.Text));

			// Each sound is registered under an SND_ key, and InitializeAssets fetches each sample
			// by that same key, so these two lists must change together.
			lAssetConfig.AddFileToLoad (new AssetData ("SND_AntipationZap", "AntipationZap", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_GG_SpinsLoop", "GG_SpinsLoop", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_JackpotAnticipation", "JackpotAnticipation", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_JackpotHit", "JackpotHit", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_JackpotSetup", "JackpotSetup", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_LastReelAnticipation", "LastReelAnticipation", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_TFTenthReelCredits", "TFTenthReelCredits", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_TFTenthReelProgressive", "TFTenthReelProgressive", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_ThreeByThreeSparkle", "ThreeByThreeSparkle", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_Zanzibar_FSMusicLoop", "Zanzibar_FSMusicLoop", AssetType.Audio));
			lAssetConfig.AddFileToLoad (new AssetData ("SND_ZanzibarEnd", "ZanzibarEnd", AssetType.Audio));

			// Every file above is added to lAssetConfig before the config itself is appended to
			// assetConfigs.
			assetConfigs.Add(lAssetConfig);
		}

		protected override void InitializeAssets()
		{
			// Help Pages
			for (int  i = 0; i < 7; i++) 
			{
				// i runs from 0 to 6, giving Page01 through Page07. The loop bound must stay equal
				// to the array length of 7. The fixed Page0 prefix would turn a tenth page into
				// Page010.
				pTextures_HelpPage [i] = GetPhantomTextureFromJSON ("Page0" + (i + 1).ToString ());
			}

            // Backgrounds and reel plates
            pTexture_ReelPlate = GetPhantomTextureFromJSON("BSReelPlate");
			pTexture_FSReelPlate = GetPhantomTextureFromJSON("FSReelPlate");

			// These name lists have 26, 26, 8, 34 and 28 entries. They must exist before
			// pAnims_Main, pAnims_Large and pAnim_BonusLanding are built below.
			pTileMap_BonusLargeSymbolAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("BonusLargeSymbolAnim_", 26));
			pTileMap_BonusSymbolAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("BonusSymbolAnim_", 26));
			pTileMap_BonusSymbolHit = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("BonusSymbolHitAnim_", 8));
			pTileMap_WildLargeSymbolAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildLargeSymbolAnim_", 34));
			pTileMap_WildSymbolAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WildSymbolAnim_", 28));

			// Names are listed in symbol-constant order. Position 0 is the wild's first animation
			// frame and position 11 is the bonus's first frame. The third AnimatingTileMap
			// argument below points at these positions.
			pTileMap_MainStaticSymbols = GetPhantomTileMap(new string[] {
				"WildSymbolAnim_01",
				"WomanSymbol",
				"CatSymbol",
				"SphinxSymbol",
				"SnakeSymbol",
				"CrossSymbol",
				"AaronsRodSymbol",
				"AceSymbol",
				"KingSymbol",
				"QueenSymbol",
				"JackSymbol",
				"BonusSymbolAnim_01"
			}
			);

			// Positions 0 to 11 follow the same order as the small map. Positions 12 to 14 line up
			// with SYMBOL_TIER1 to SYMBOL_TIER3, which lie outside pAnims_Large's 12 slots, so no
			// entry below uses them.
			pTileMap_MainStaticLargeSymbols = GetPhantomTileMap(new string[] {
				"WildLargeSymbolAnim_01",
				"LadyLargeSymbol",
				"CatLargeSymbol",
				"SphinxLargSymbol",
				"SnakeLargeSymbol",
				"CrossLargeSymbol",
				"AaronsRodLargeSymbol",
				"AceLargeSymbol",
				"KingLargeSymbol",
				"QueenLargeSymbol",
				"JackLargeSymbol",
				"BonusLargeSymbolAnim_01",
				"LadyWithCatLargeSymbol",
				"CrossSnakeRodLargeSymbol",
				"RoyalCombinationLargeSymbol"
			}
			);

			// SYMBOL ANIMS
			pAnims_Main = new AnimatingTileMap[LadyOfEgyptSlotEnums.SYMBOL_COUNT];
			// The wild uses its animated map. Symbols 1 to 10 each take one tile of the static map
			// at the index equal to their constant; for example, SYMBOL_ACE = 7 takes AceSymbol.
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_WILD] = new AnimatingTileMap(pTileMap_WildSymbolAnim, null, 0, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_CLEOPATRA] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_BASTET] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 2, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_ANUBIS] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 3, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_WADJET] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 4, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_ANKH] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 5, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_CROOKANDFLAIL] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 6, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_ACE] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 7, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_KING] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 8, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_QUEEN] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 9, 0, 0, 16f);
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_JACK] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 10, 0, 0, 16f); ;
			// The bonus passes its animated map in both tile-map slots, and 25 is one less than
			// the 26 names requested for that map.
			pAnims_Main[LadyOfEgyptSlotEnums.SYMBOL_BONUS] = new AnimatingTileMap(pTileMap_BonusSymbolAnim, pTileMap_BonusSymbolAnim, 0, 0, 25, 16f);

			pAnims_Large = new AnimatingTileMap[LadyOfEgyptSlotEnums.SYMBOL_COUNT];
			// Every large entry, wild and bonus included, points at a tile of the static large map
			// whose index equals the symbol constant.
			pAnims_Large[LadyOfEgyptSlotEnums.SYMBOL_WILD] = new AnimatingTileMap(pTileMap_MainStaticLargeSymbols, null, 0, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_CLEOPATRA] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 1, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_BASTET] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 2, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_ANUBIS] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 3, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_WADJET] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 4, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_ANKH] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 5, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_CROOKANDFLAIL] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 6, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_ACE] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 7, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_KING] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 8, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_QUEEN] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 9, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_JACK] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 10, 0, 0, 16f);
			pAnims_Large [LadyOfEgyptSlotEnums.SYMBOL_BONUS] = new AnimatingTileMap (pTileMap_MainStaticLargeSymbols, null, 11, 0, 0, 16f);

			// SYMBOL HITS
			pAnim_BonusLanding = new AnimatingTileMap(pTileMap_BonusSymbolHit, 0, 7, 16f, false);

			// Sounds
			pSample_AntipationZap = GetPhantomSample("SND_AntipationZap");
			pSample_GG_SpinsLoop = GetPhantomSample("SND_GG_SpinsLoop");
			pSample_JackpotAnticipation = GetPhantomSample("SND_JackpotAnticipation");
			pSample_JackpotHit = GetPhantomSample("SND_JackpotHit");
			pSample_JackpotSetup = GetPhantomSample("SND_JackpotSetup");
			pSample_LastReelAnticipation = GetPhantomSample("SND_LastReelAnticipation");
			pSample_TFTenthReelCredits = GetPhantomSample("SND_TFTenthReelCredits");
			pSample_TFTenthReelProgressive = GetPhantomSample("SND_TFTenthReelProgressive");
			pSample_ThreeByThreeSparkle = GetPhantomSample("SND_ThreeByThreeSparkle");
			pSample_Zanzibar_FSMusicLoop = GetPhantomSample("SND_Zanzibar_FSMusicLoop");
			pSample_ZanzibarEnd = GetPhantomSample("SND_ZanzibarEnd");

			// Math
			mathLoader_LoE = GetMathLoader("LadyOfEgypt96", false, false);
		}
	}
}
