/*
 * Declares the files Titanic loads from its bundle, then pulls out what the game draws and plays
 * with: textures, tile maps, frame animations, an After Effects composition, coordinates, a math
 * loader and a payline config. InitAssetConfigs registers each file by name, and InitializeAssets
 * fetches the assets by those same names, so a name changed in one place must change in the other.
 * Every asset field except the fonts and the particle system stays null until InitializeAssets has
 * run; those two are built with the object.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Titanic
{
	/// <summary>
	/// Titanic's assets: the art of its features from the sheets of Titanic.unity3d (blank where no
	/// sheet holds it), its fonts and transition particles, its screen coordinates (pCoords, one
	/// rect a feature sprite), its math file and its paylines.
	/// </summary>
	public class TitanicAssetMap : AssetMap
	{
		/// <summary>
		/// Frames of each feature tile map and of each full-reel wild animation, named NAME01 ...
		/// </summary>
		const int NUM_FRAMES_HotoMultiplierBanner = 4;
		const int NUM_FRAMES_InfoText = 3;
		const int NUM_FRAMES_JackpotAwardScreen = 2;
		/// <summary>
		/// A single frame: MysteryFeatureText still goes through a tile map like the others, built
		/// from one name.
		/// </summary>
		const int NUM_FRAMES_MysteryFeatureText = 1;
		const int NUM_FRAMES_PickupMultiplier = 5;
		const int NUM_FRAMES_DRWild = 20;
		const int NUM_FRAMES_DRWildLand = 12;
		const int NUM_FRAMES_DRWildPass = 12;

		public CoordLoader pCoords;
		/// <summary>
		/// Built from the Titanic96 text; TitanicSlotGame hands it to the base class through
		/// GetMathLoader.
		/// </summary>
		public MathLoader ml_MathLoader;
		/// <summary>
		/// Parsed from the TitanicPaylineConfig text in InitializeAssets; TitanicSlotGame returns
		/// it from GetPaylineConfig.
		/// </summary>
		public PaylineConfigData pcd_Titanic;

		public PhantomTexture pTexture_BlackCoverUp;
		public PhantomTexture pTexture_CheckMark;
		public PhantomTexture pTexture_CreditBlur;
		public PhantomTexture pTexture_DRFReelPlate;
		public PhantomTexture pTexture_DrawingFeatureReelPlate;
		public PhantomTexture pTexture_FOKind;
		public PhantomTexture pTexture_HOTOIntroScreen;
		public PhantomTexture pTexture_HOTOReelPlate;
		public PhantomTexture pTexture_HOTOTallyGraphic;
		public PhantomTexture pTexture_HotoBonusReelsBanner;
		public PhantomTexture pTexture_JDFTallyBackground;
		public PhantomTexture pTexture_LevelBar;
		public PhantomTexture pTexture_MICStartFGBackground;
		public PhantomTexture pTexture_MICStartText;
		public PhantomTexture pTexture_MICTallyGraphic;
		public PhantomTexture pTexture_MJPPickOneText;
		public PhantomTexture pTexture_MJPYouWonText;
		public PhantomTexture pTexture_PickAnItemText;
		public PhantomTexture pTexture_PickOneText;
		public PhantomTexture pTexture_PickUpFeatureReelPlate;
		public PhantomTexture pTexture_PickUpMeter;
		public PhantomTexture pTexture_PickUpTallyScreen;
		public PhantomTexture pTexture_PrizeDrawingHands;
		public PhantomTexture pTexture_PrizeDrawingHandsDark;
		public PhantomTexture pTexture_PrizeDrawingLadies;
		public PhantomTexture pTexture_PrizeDrawingLadiesDark;
		public PhantomTexture pTexture_PrizeDrawingRose;
		public PhantomTexture pTexture_PrizeDrawingRoseDark;
		public PhantomTexture pTexture_PrizeFrame;
		public PhantomTexture pTexture_SFOutroTrans;
		public PhantomTexture pTexture_SafeDarkBackground;
		public PhantomTexture pTexture_SafeFeatureReelPlate;
		public PhantomTexture pTexture_SafePickItemReelPlate;
		public PhantomTexture pTexture_SafeTallyScreen;
		public PhantomTexture pTexture_ScratchTillYouMatchText;
		public PhantomTexture pTexture_SpinAgain;
		public PhantomTexture pTexture_WheelReelPlate;
		public PhantomTexture pTexture_WheelSpinner;
		public PhantomTexture pTexture_WheelTallyScreen;

		public PhantomTileMap pTileMap_HotoMultiplierBanner;
		public PhantomTileMap pTileMap_InfoText;
		public PhantomTileMap pTileMap_JackpotAwardScreen;
		public PhantomTileMap pTileMap_MysteryFeatureText;
		public PhantomTileMap pTileMap_PickupMultiplier;

		public AnimatingTileMap pAnim_DRWild;
		public AnimatingTileMap pAnim_DRWildLand;
		public AnimatingTileMap pAnim_DRWildPass;
		public AnimatingAEComposition pAEComp_TouchToSpin;

		/// <summary>
		/// Created here rather than in InitializeAssets, so these references exist before any
		/// loading; InitializeAssets neither replaces nor fills them.
		/// </summary>
		public PhantomFont pFont_HOTOTally = new PhantomFont();
		public PhantomFont pFont_JDFPrize = new PhantomFont();
		public PhantomFont pFont_JDFTally = new PhantomFont();
		public PhantomFont pFont_MICClockCredits = new PhantomFont();
		public PhantomFont pFont_MICTally = new PhantomFont();
		public PhantomFont pFont_PickUpTally = new PhantomFont();
		public PhantomFont pFont_WheelTally = new PhantomFont();

		public NewPhantomParticleSystem pParticle_Transition = new NewPhantomParticleSystem();

		public TitanicAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			// Keeps whatever configs the base class registers, then adds Titanic's own.
			base.InitAssetConfigs();
			// One config covers the whole Titanic.unity3d bundle, and every file listed below is
			// loaded from it.
			AssetConfig titanicConfig = new AssetConfig("Titanic.unity3d");
			// Registers the bundle's JSON sheets, the ones the texture lookups in InitializeAssets
			// name, passing NonAlpha and 1 as the helper takes them.
			AssetMapHelper.AddJsonFilesToAssetConfig(titanicConfig, "NonAlpha", 1);
			// WrappedAssetData loads as text but carries AnimatingAEComposition as its type and
			// this map's viewWidth and viewHeight, so the composition is laid out for this view
			// size.
			titanicConfig.AddFileToLoad(new WrappedAssetData("TouchToSpin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// Three plain text files follow: coordinates, math and paylines, each read back by the
			// same name in InitializeAssets.
			titanicConfig.AddFileToLoad(new AssetData("TitanicScreenCoords", AssetType.Text));
			titanicConfig.AddFileToLoad(new AssetData("Titanic96", AssetType.Text));
			titanicConfig.AddFileToLoad(new AssetData("TitanicPaylineConfig", AssetType.Text));
			assetConfigs.Add(titanicConfig);
		}

		protected override void InitializeAssets()
		{
			// Base assets come first, then Titanic's, which read from the files registered above.
			base.InitializeAssets();
			pCoords = GetCoordLoader("TitanicScreenCoords");
			// Loads the math from the Titanic96 text registered in InitAssetConfigs.
			ml_MathLoader = GetMathLoader("Titanic96", false, false);
			// PaylineConfigData parses the raw text of TitanicPaylineConfig, and each call to
			// InitializeAssets builds a new object.
			pcd_Titanic = new PaylineConfigData(GetTextAssetData("TitanicPaylineConfig"));

			// Each texture is looked up by its sprite name, and that name is the part of the field
			// name after pTexture_, so BlackCoverUp fills pTexture_BlackCoverUp.
			pTexture_BlackCoverUp = GetPhantomTextureFromJSON("BlackCoverUp");
			pTexture_CheckMark = GetPhantomTextureFromJSON("CheckMark");
			pTexture_CreditBlur = GetPhantomTextureFromJSON("CreditBlur");
			pTexture_DRFReelPlate = GetPhantomTextureFromJSON("DRFReelPlate");
			pTexture_DrawingFeatureReelPlate = GetPhantomTextureFromJSON("DrawingFeatureReelPlate");
			pTexture_FOKind = GetPhantomTextureFromJSON("FOKind");
			pTexture_HOTOIntroScreen = GetPhantomTextureFromJSON("HOTOIntroScreen");
			pTexture_HOTOReelPlate = GetPhantomTextureFromJSON("HOTOReelPlate");
			pTexture_HOTOTallyGraphic = GetPhantomTextureFromJSON("HOTOTallyGraphic");
			pTexture_HotoBonusReelsBanner = GetPhantomTextureFromJSON("HotoBonusReelsBanner");
			pTexture_JDFTallyBackground = GetPhantomTextureFromJSON("JDFTallyBackground");
			pTexture_LevelBar = GetPhantomTextureFromJSON("LevelBar");
			pTexture_MICStartFGBackground = GetPhantomTextureFromJSON("MICStartFGBackground");
			pTexture_MICStartText = GetPhantomTextureFromJSON("MICStartText");
			pTexture_MICTallyGraphic = GetPhantomTextureFromJSON("MICTallyGraphic");
			pTexture_MJPPickOneText = GetPhantomTextureFromJSON("MJPPickOneText");
			pTexture_MJPYouWonText = GetPhantomTextureFromJSON("MJPYouWonText");
			pTexture_PickAnItemText = GetPhantomTextureFromJSON("PickAnItemText");
			pTexture_PickOneText = GetPhantomTextureFromJSON("PickOneText");
			pTexture_PickUpFeatureReelPlate = GetPhantomTextureFromJSON("PickUpFeatureReelPlate");
			pTexture_PickUpMeter = GetPhantomTextureFromJSON("PickUpMeter");
			pTexture_PickUpTallyScreen = GetPhantomTextureFromJSON("PickUpTallyScreen");
			pTexture_PrizeDrawingHands = GetPhantomTextureFromJSON("PrizeDrawingHands");
			pTexture_PrizeDrawingHandsDark = GetPhantomTextureFromJSON("PrizeDrawingHandsDark");
			pTexture_PrizeDrawingLadies = GetPhantomTextureFromJSON("PrizeDrawingLadies");
			pTexture_PrizeDrawingLadiesDark = GetPhantomTextureFromJSON("PrizeDrawingLadiesDark");
			pTexture_PrizeDrawingRose = GetPhantomTextureFromJSON("PrizeDrawingRose");
			pTexture_PrizeDrawingRoseDark = GetPhantomTextureFromJSON("PrizeDrawingRoseDark");
			pTexture_PrizeFrame = GetPhantomTextureFromJSON("PrizeFrame");
			pTexture_SFOutroTrans = GetPhantomTextureFromJSON("SFOutroTrans");
			pTexture_SafeDarkBackground = GetPhantomTextureFromJSON("SafeDarkBackground");
			pTexture_SafeFeatureReelPlate = GetPhantomTextureFromJSON("SafeFeatureReelPlate");
			pTexture_SafePickItemReelPlate = GetPhantomTextureFromJSON("SafePickItemReelPlate");
			pTexture_SafeTallyScreen = GetPhantomTextureFromJSON("SafeTallyScreen");
			pTexture_ScratchTillYouMatchText = GetPhantomTextureFromJSON("ScratchTillYouMatchText");
			pTexture_SpinAgain = GetPhantomTextureFromJSON("SpinAgain");
			pTexture_WheelReelPlate = GetPhantomTextureFromJSON("WheelReelPlate");
			pTexture_WheelSpinner = GetPhantomTextureFromJSON("WheelSpinner");
			pTexture_WheelTallyScreen = GetPhantomTextureFromJSON("WheelTallyScreen");

			// CreateStringArrayForAsset builds the frame names from a base name and a frame count,
			// and GetPhantomTileMap turns them into one map. HotoMultiplierBanner gets 4 names and
			// PickupMultiplier 5.
			pTileMap_HotoMultiplierBanner = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("HotoMultiplierBanner", NUM_FRAMES_HotoMultiplierBanner));
			pTileMap_InfoText = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("InfoText", NUM_FRAMES_InfoText));
			pTileMap_JackpotAwardScreen = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("JackpotAwardScreen", NUM_FRAMES_JackpotAwardScreen));
			pTileMap_MysteryFeatureText = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("MysteryFeatureText", NUM_FRAMES_MysteryFeatureText));
			pTileMap_PickupMultiplier = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("PickupMultiplier", NUM_FRAMES_PickupMultiplier));

			// These tile maps are wrapped as animations running from frame 0 to the frame count
			// minus one: DRWild covers frames 0 to 19, and DRWildLand and DRWildPass cover 0 to
			// 11. All three get the same 16 and true.
			pAnim_DRWild = new AnimatingTileMap(GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("DRWild", NUM_FRAMES_DRWild)), 0, NUM_FRAMES_DRWild - 1, 16, true);
			pAnim_DRWildLand = new AnimatingTileMap(GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("DRWildLand", NUM_FRAMES_DRWildLand)), 0, NUM_FRAMES_DRWildLand - 1, 16, true);
			pAnim_DRWildPass = new AnimatingTileMap(GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("DRWildPass", NUM_FRAMES_DRWildPass)), 0, NUM_FRAMES_DRWildPass - 1, 16, true);
			// Read back under the name given to the WrappedAssetData in InitAssetConfigs.
			pAEComp_TouchToSpin = GetAeComposition("TouchToSpin_AECompData");
		}
	}
}
