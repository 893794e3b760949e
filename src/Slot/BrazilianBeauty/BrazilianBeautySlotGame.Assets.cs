/*
 * Loads and builds the game's presentation: AddInitAssetBundlesMethods queues a coroutine that
 * waits for two bundles, reads the sprite sheet's JSON, and then fills the tile-map,
 * animating-tile-map and sample fields. InitPhantomSprites then places sprites built from those
 * maps and from named tiles, and InitButtons adds the free-spin win meter. The sprite setup needs
 * the coroutine to have run first, because TileSprite reads jsonData and AnimSprite wraps the
 * animating maps the coroutine creates. The public fields near the top hold the respin, free-spin
 * and prize-meter state for the rest of the class.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.BrazilianBeauty
{
	public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Passed as the version to both bundles' Init calls, so the two bundles share one version
		/// number.
		/// </summary>
		public static int BrazilianBeautyBundleVersion = 1;
		public static bool CONFIG_transitionCompensatesForReelOffset = false;
		public static bool CONFIG_usingJPSCFormat = false;

		//==========================================================================
		// Respin bonus, free spins and the prize meter

		public bool m_bDoingRespinBonus;
		/// <summary>
		/// The reels the respin bonus spins again: those that showed no bonus symbol.
		/// </summary>
		public bool[] bRespinThisReel = new bool[5];
		public bool bDoneFreeSpins;
		protected float fFreeSpinSetupTimer;
		public int m_iNumberFreeSpinsWon;
		/// <summary>
		/// Beauties still to land before the meter pays its next prize (2, then 1).
		/// </summary>
		public int m_iRemainingGirls;
		public long m_iBonusCurrentPrizeValue;
		public long m_iBonusNextPrizeValue;
		public int m_iBonusNextPrizeLevel;

		/// <summary>
		/// bundle1 supplies the sheet texture and its JSON; bundle2 supplies every sample through
		/// LoadSample.
		/// </summary>
		protected PhantomAssetBundle bundle1;
		protected PhantomAssetBundle bundle2;

		//==========================================================================
		// Tile maps: the symbol sheets (basic, free spin, respin) and the animations

		protected PhantomTileMap m_pSymbolBasicAnim;
		protected PhantomTileMap m_pSymbolFreeSpinAnim;
		protected PhantomTileMap m_pSymbolRespinAnim;
		protected PhantomTileMap m_pSymbolBasicSunGodAnim;
		protected PhantomTileMap m_pBeautyLandTilemap;
		protected PhantomTileMap m_pBonusBeautyTilemap;
		protected PhantomTileMap m_pBonusPulseMeterTilemap;
		protected PhantomTileMap m_pFSMessageFireTilemap;
		protected PhantomTileMap m_pGlowHeartTilemap;
		protected PhantomTileMap m_pLightingLoopTilemap;
		protected PhantomTileMap m_pMeterEffectTilemap;
		protected PhantomTileMap m_pRespinFireTilemap;
		protected PhantomTileMap m_pSymbolLandTilemap;
		protected PhantomTileMap m_pTitleInfoTilemap;
		/// <summary>
		/// Filled with the sheets Gem1 to Gem4 by the loop in InitAssetBundles.
		/// </summary>
		protected PhantomTileMap[] m_pGemTilemap = new PhantomTileMap[4];

		protected AnimatingTileMap m_pBonusBeautyAnimTilemap;
		protected AnimatingTileMap m_pBonusPulseMeterAnimTilemap;
		protected AnimatingTileMap m_pFSMessageFireAnimTilemap;
		protected AnimatingTileMap m_pGlowHeartAnimTilemap;
		protected AnimatingTileMap m_pLightingLoopAnimTilemap;
		protected AnimatingTileMap m_pMeterEffectAnimTilemap;
		protected AnimatingTileMap m_pSunGodFlameAnimTilemap;
		protected AnimatingTileMap m_pTitleInfoEnterAnimTilemap;
		protected AnimatingTileMap m_pTitleInfoExitAnimTilemap;
		/// <summary>
		/// Each reel gets its own instance of these four maps, built in the per-reel loop, unlike
		/// the sun god flame's single map, which all five flame sprites share.
		/// </summary>
		protected AnimatingTileMap[] m_pBeautyLandAnimTilemap = new AnimatingTileMap[5];
		protected AnimatingTileMap[] m_pRespinFireAnimTilemap = new AnimatingTileMap[5];
		protected AnimatingTileMap[] m_pGemAnimTilemap = new AnimatingTileMap[4];
		protected AnimatingTileMap[] m_pSymbolLandAnimTilemap = new AnimatingTileMap[5];

		//==========================================================================
		// Sprites

		protected PhantomSprite[,] m_pRespinOverlay = new PhantomSprite[5, 3];
		protected PhantomSprite[] m_pBeautyLandSprite = new PhantomSprite[5];
		protected PhantomSprite[] m_pRespinFireSprite = new PhantomSprite[5];
		protected PhantomSprite[] m_pSunGodFlameSprite = new PhantomSprite[5];
		protected PhantomSprite[] m_pSymbolLandSprite = new PhantomSprite[5];
		protected PhantomSprite[] m_pGemAnimSprite = new PhantomSprite[4];
		/// <summary>
		/// Tiles BonusPrizeBar1 to BonusPrizeBar3, all placed at the prize meter's position.
		/// </summary>
		protected PhantomSprite[] m_pBonusPrizeBarSprite = new PhantomSprite[3];
		/// <summary>
		/// Tiles FreeSpinNumAnnounce1 to FreeSpinNumAnnounce3, stacked at one spot.
		/// </summary>
		protected PhantomSprite[] m_pFreeSpinNumAnnounceSprite = new PhantomSprite[3];
		protected PhantomSprite m_pBonusBeautySprite, m_pBonusGirlWhiteSprite, m_pBonusMiddleWhiteSprite, m_pBonusSideWhiteSprite,
			m_pOrangeGlowSprite, m_pBonusPulseMeterSprite, m_pBonusSwirlSprite, m_pBonusTopMeterSprite, m_pBonusStartButtonSprite,
			m_pFSMessageFireSprite, m_pFreeSpinAnnounceSprite, m_pGlowHeartSprite, m_pLightingLoopSprite, m_pMeterEffectSprite,
			m_pPurpleStripSprite, m_pRemainingGirlCountSprite, m_pRespinTriggerSprite, m_pTitleBarEnterSprite, m_pTitleBarExitSprite,
			m_pUpperBarSprite, m_pLowerBarSprite, m_pInfillSprite1, m_pInfillSprite2;
		protected PhantomSprite m_pBonusCreditTextSprite, m_pCreditWinTextSprite, m_pCurrentPrizeTextSprite, m_pGirlTotalTextSprite,
			m_pNextPrizeTextSprite, m_pTopAwardTextSprite, m_pTotalWinTextSprite;
		protected PhantomSprite pSplashStars, pExplosion, pMeterStars, ps_RetriggerAnim;
		/// <summary>
		/// Moves the bottom of the respin overlays' clip rect as the respin flames rise.
		/// </summary>
		protected PhantomSprite pRespinOverlayRectControl;
		/// <summary>
		/// The win meter during free spins.
		/// </summary>
		protected PhantomSprite winTextSprite;
		/// <summary>
		/// One font for every sprite made by TextSprite, so all bonus texts draw with it.
		/// </summary>
		protected PhantomFont m_pBonusFont;

		//==========================================================================
		// Samples

		protected PhantomSample m_pSampleBaseToFreeTransition, m_pSampleBonusTally, m_pSampleButtonPress, m_pSampleDrumRoll,
			m_pSampleFreeSpinMusicIntro, m_pSampleGirlLand, m_pSampleGirlLand2, m_pSampleGirlStop, m_pSamplePMBangup,
			m_pSampleRS_WILD, m_pSampleRespinFlames, m_pSampleRespinTrigger2, m_pSampleSlideSFX;

		/// <summary>
		/// The description of the one sheet in bundle1; LoadTileMap reads it, so it must be loaded
		/// before any tile map or TileSprite is made.
		/// </summary>
		PhantomJSONData jsonData;

		//==========================================================================
		// Loading

		public override void AddInitAssetBundlesMethods()
		{
			// The bundle coroutine is added to the queue before the base class adds its own
			// methods.
			InitCoroutineQueue.Add(InitAssetBundles());
			base.AddInitAssetBundlesMethods();
		}

		/// <summary>
		/// Opens the game's two bundles (art in the first, sounds in the second) and loads its
		/// sheets, tile maps and sounds. With no bundle on this machine every asset is blank.
		/// </summary>
		IEnumerator InitAssetBundles()
		{
			bundle1 = new PhantomAssetBundle();
			bundle2 = new PhantomAssetBundle();
			bundle1.Init("BrazilianBeauty1.unity3d", BrazilianBeautyBundleVersion);
			bundle2.Init("BrazilianBeauty2.unity3d", BrazilianBeautyBundleVersion);
			// Both bundles must be ready before anything loads, because art comes from the first
			// and sound from the second; yield return null retries on the next frame.
			while (!bundle1.ReadyForLoad() || !bundle2.ReadyForLoad())
				yield return null;

			jsonData = new PhantomJSONData();
			// Loads the JSON for a single sheet, BrazilianBeautySheet, whose texture also comes
			// from bundle1.
			jsonData.Load(bundle1, new string[] { "BrazilianBeautySheet" }, "", new Texture2D[] { bundle1.Load<Texture2D>("BrazilianBeautySheet", "") });
			m_pSymbolBasicAnim = LoadTileMap("SymbolBasic");
			m_pSymbolFreeSpinAnim = LoadTileMap("SymbolFreeSpin");
			m_pSymbolRespinAnim = LoadTileMap("SymbolRespin");
			m_pSymbolBasicSunGodAnim = LoadTileMap("SymbolBasicSunGod");
			m_pBeautyLandTilemap = LoadTileMap("BeautyLand");
			m_pBonusBeautyTilemap = LoadTileMap("BonusBeauty");
			m_pBonusPulseMeterTilemap = LoadTileMap("BonusPulseMeter");
			m_pFSMessageFireTilemap = LoadTileMap("FSMessageFire");
			m_pGlowHeartTilemap = LoadTileMap("GlowHeart");
			m_pLightingLoopTilemap = LoadTileMap("LightingLoop");
			m_pMeterEffectTilemap = LoadTileMap("MeterEffect");
			m_pRespinFireTilemap = LoadTileMap("RespinFire");
			m_pSymbolLandTilemap = LoadTileMap("SymbolLand");
			m_pTitleInfoTilemap = LoadTileMap("TitleInfo");
			// Loads Gem1 through Gem4; i + 1 makes the names start at 1.
			for (int i = 0; i < 4; i++)
				m_pGemTilemap[i] = LoadTileMap("Gem" + (i + 1));

			// 0-10 the base symbols, 11-21 the free-spin symbols, 22-32 the respin symbols
			animatingSymbols = new AnimatingTileMap[33];
			// All 33 entries are built on the basic symbol sheet, each with its own index i.
			for (int i = 0; i < animatingSymbols.Length; i++)
				animatingSymbols[i] = new AnimatingTileMap(m_pSymbolBasicAnim, null, i, 0, 15, 16.0f);
			m_pBonusBeautyAnimTilemap = new AnimatingTileMap(m_pBonusBeautyTilemap, 0, 15, 16.0f, false);
			m_pBonusPulseMeterAnimTilemap = new AnimatingTileMap(m_pBonusPulseMeterTilemap, 0, 15, 16.0f, true);
			m_pFSMessageFireAnimTilemap = new AnimatingTileMap(m_pFSMessageFireTilemap, 0, 15, 16.0f, true);
			m_pGlowHeartAnimTilemap = new AnimatingTileMap(m_pGlowHeartTilemap, 0, 15, 16.0f, true);
			m_pLightingLoopAnimTilemap = new AnimatingTileMap(m_pLightingLoopTilemap, 0, 15, 16.0f, true);
			m_pMeterEffectAnimTilemap = new AnimatingTileMap(m_pMeterEffectTilemap, 0, 15, 16.0f, false);
			m_pSunGodFlameAnimTilemap = new AnimatingTileMap(m_pSymbolBasicSunGodAnim, 0, 15, 16.0f, true);
			m_pTitleInfoEnterAnimTilemap = new AnimatingTileMap(m_pTitleInfoTilemap, 0, 15, 16.0f, false);
			// The title bar's enter and exit animations share the TitleInfo sheet, split by the
			// ranges 0-15 and 16-31.
			m_pTitleInfoExitAnimTilemap = new AnimatingTileMap(m_pTitleInfoTilemap, 16, 31, 16.0f, false);
			for (int i = 0; i < 5; i++)
			{
				// Each reel builds its own animating maps from the shared sheets, so the five
				// reels' sprites are backed by separate objects.
				m_pBeautyLandAnimTilemap[i] = new AnimatingTileMap(m_pBeautyLandTilemap, 0, 15, 16.0f, false);
				m_pRespinFireAnimTilemap[i] = new AnimatingTileMap(m_pRespinFireTilemap, 0, 15, 16.0f, true);
				m_pSymbolLandAnimTilemap[i] = new AnimatingTileMap(m_pSymbolLandTilemap, 0, 15, 16.0f, false);
			}
			for (int i = 0; i < 4; i++)
				m_pGemAnimTilemap[i] = new AnimatingTileMap(m_pGemTilemap[i], 0, 15, 16.0f, true);

			// A new font with no sheet read into it; every TextSprite draws with it.
			m_pBonusFont = new PhantomFont();

			// Every sample here, including spinMusic and storyboardMusic, is read from bundle2
			// through LoadSample.
			m_pSampleFreeSpinMusic = LoadSample("FreeSpinMusic");
			m_pSampleFreeSpinMusicIntro = LoadSample("FreeSpinMusicIntro");
			m_pSampleBaseToFreeTransition = LoadSample("BaseToFreeTransition");
			m_pSampleBonusTally = LoadSample("BonusTally");
			m_pSampleButtonPress = LoadSample("ButtonPress");
			m_pSampleDrumRoll = LoadSample("DrumRoll");
			m_pSampleGirlLand = LoadSample("GirlLand");
			m_pSampleGirlLand2 = LoadSample("GirlLand2");
			m_pSampleGirlStop = LoadSample("GirlStop");
			m_pSamplePMBangup = LoadSample("PMBangup");
			m_pSampleRS_WILD = LoadSample("RS_WILD");
			m_pSampleRespinFlames = LoadSample("RespinFlames");
			m_pSampleRespinTrigger2 = LoadSample("RespinTrigger2");
			m_pSampleSlideSFX = LoadSample("SlideSFX");
			spinMusic = LoadSample("SpinMusic");
			storyboardMusic = LoadSample("StoryboardMusic");
		}

		/// <summary>
		/// Builds the sprites, all faded out but the title bar; the intro bars wait off screen.
		/// </summary>
		public override void InitPhantomSprites()
		{
			// The base sprites are built first; the game's own sprites follow.
			base.InitPhantomSprites();
			// For each of the five reels: three respin overlays and four animation sprites.
			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iRow = 0; iRow < 3; iRow++)
					m_pRespinOverlay[iReel, iRow] = TileSprite("RespinOverlay", SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow + 1, m_eSlotType));
				// The landing, fire, flame and symbol-land sprites sit at row 2, the middle
				// visible row, of their reel.
				m_pBeautyLandSprite[iReel] = AnimSprite(m_pBeautyLandAnimTilemap[iReel], SlotUtilityFunctions.GetSymbolMidPosition(iReel, 2, m_eSlotType));
				m_pRespinFireSprite[iReel] = AnimSprite(m_pRespinFireAnimTilemap[iReel], SlotUtilityFunctions.GetSymbolMidPosition(iReel, 2, m_eSlotType));
				// All five flame sprites wrap the same animating map, m_pSunGodFlameAnimTilemap.
				m_pSunGodFlameSprite[iReel] = AnimSprite(m_pSunGodFlameAnimTilemap, SlotUtilityFunctions.GetSymbolMidPosition(iReel, 2, m_eSlotType));
				m_pSymbolLandSprite[iReel] = AnimSprite(m_pSymbolLandAnimTilemap[iReel], SlotUtilityFunctions.GetSymbolMidPosition(iReel, 2, m_eSlotType));
			}
			for (int i = 0; i < 4; i++)
				m_pGemAnimSprite[i] = AnimSprite(m_pGemAnimTilemap[i], new PhantomPoint(0.5f, 0.5f));
			for (int i = 0; i < 3; i++)
			{
				// The prize bars share the meter position 0.509375, 0.12222222 with the pulse
				// meter, glow, white and swirl sprites below.
				m_pBonusPrizeBarSprite[i] = TileSprite("BonusPrizeBar" + (i + 1), new PhantomPoint(0.509375f, 0.12222222f));
				m_pFreeSpinNumAnnounceSprite[i] = TileSprite("FreeSpinNumAnnounce" + (i + 1), new PhantomPoint(0.5f, 0.4f));
			}
			m_pBonusBeautySprite = AnimSprite(m_pBonusBeautyAnimTilemap, new PhantomPoint(0.5f, 0.5f));
			m_pBonusPulseMeterSprite = AnimSprite(m_pBonusPulseMeterAnimTilemap, new PhantomPoint(0.509375f, 0.12222222f));
			m_pFSMessageFireSprite = AnimSprite(m_pFSMessageFireAnimTilemap, new PhantomPoint(0.5f, 0.3f));
			m_pGlowHeartSprite = AnimSprite(m_pGlowHeartAnimTilemap, new PhantomPoint(0.509375f, 0.12222222f));
			m_pLightingLoopSprite = AnimSprite(m_pLightingLoopAnimTilemap, new PhantomPoint(0.5f, 0.12222222f));
			m_pMeterEffectSprite = AnimSprite(m_pMeterEffectAnimTilemap, new PhantomPoint(0.509375f, 0.12222222f));
			m_pTitleBarEnterSprite = AnimSprite(m_pTitleInfoEnterAnimTilemap, new PhantomPoint(0.5f, 0.07f));
			// AnimSprite faded the sprite to 0, so this raises it to full; it is the only one of
			// this method's sprites set visible.
			m_pTitleBarEnterSprite.SetFadeLevel(1.0f);
			m_pTitleBarExitSprite = AnimSprite(m_pTitleInfoExitAnimTilemap, new PhantomPoint(0.5f, 0.07f));
			m_pBonusGirlWhiteSprite = TileSprite("BonusGirlWhite", new PhantomPoint(0.509375f, 0.12222222f));
			m_pBonusMiddleWhiteSprite = TileSprite("BonusMiddleWhite", new PhantomPoint(0.509375f, 0.12222222f));
			m_pBonusSideWhiteSprite = TileSprite("BonusSideWhite", new PhantomPoint(0.509375f, 0.12222222f));
			m_pOrangeGlowSprite = TileSprite("OrangeGlow", new PhantomPoint(0.509375f, 0.12222222f));
			m_pBonusSwirlSprite = TileSprite("BonusSwirl", new PhantomPoint(0.509375f, 0.12222222f));
			m_pBonusTopMeterSprite = TileSprite("BonusTopMeter", new PhantomPoint(0.5f, 0.12222222f));
			m_pBonusStartButtonSprite = TileSprite("BonusStartButton", new PhantomPoint(0.5f, 0.6527778f));
			m_pFreeSpinAnnounceSprite = TileSprite("FreeSpinAnnounce", new PhantomPoint(0.5f, 0.3f));
			m_pPurpleStripSprite = TileSprite("PurpleStrip", new PhantomPoint(0.5f, 0.4f));
			m_pRemainingGirlCountSprite = TileSprite("RemainingGirlCount", new PhantomPoint(0.509375f, 0.12222222f));
			m_pRespinTriggerSprite = TileSprite("RespinTrigger", new PhantomPoint(0.5f, 0.4f));
			// The x values -0.1328125 and 1.1328125 lie outside 0 to 1, so the bars and infills
			// start off screen.
			m_pUpperBarSprite = TileSprite("UpperBar", new PhantomPoint(-0.1328125f, 0.10069445f));
			m_pLowerBarSprite = TileSprite("LowerBar", new PhantomPoint(-0.1328125f, 0.7916667f));
			m_pInfillSprite1 = TileSprite("Infill1", new PhantomPoint(1.1328125f, 0.4576389f));
			m_pInfillSprite2 = TileSprite("Infill2", new PhantomPoint(1.1328125f, 0.4576389f));
			pSplashStars = TileSprite("SplashStars", new PhantomPoint(0.5f, 0.4f));
			pExplosion = TileSprite("Explosion", new PhantomPoint(0.509375f, 0.12222222f));
			pMeterStars = TileSprite("MeterStars", new PhantomPoint(0.509375f, 0.12222222f));
			ps_RetriggerAnim = TileSprite("RetriggerAnim", new PhantomPoint(0.5f, 0.4f));
			// A bare sprite with no image; only its position is set, and it is not faded like the
			// others.
			pRespinOverlayRectControl = new PhantomSprite();
			pRespinOverlayRectControl.SetMidPosition(0.0f, 0.5472222f);
			m_pBonusCreditTextSprite = TextSprite(new PhantomPoint(0.5f, 0.45f));
			m_pCreditWinTextSprite = TextSprite(new PhantomPoint(0.5f, 0.35f));
			m_pCurrentPrizeTextSprite = TextSprite(new PhantomPoint(0.4f, 0.12222222f));
			m_pGirlTotalTextSprite = TextSprite(new PhantomPoint(0.5f, 0.4f));
			m_pNextPrizeTextSprite = TextSprite(new PhantomPoint(0.6f, 0.12222222f));
			// Placed at the infills' x, 1.1328125, so the top award text also starts off screen.
			m_pTopAwardTextSprite = TextSprite(new PhantomPoint(1.1328125f, 0.5416667f));
			m_pTotalWinTextSprite = TextSprite(new PhantomPoint(0.5f, 0.5f));
		}

		/// <summary>
		/// The free spins' win meter takes the dashboard's large win font, made with the buttons.
		/// </summary>
		public override void InitButtons()
		{
			base.InitButtons();
			// Built here rather than in InitPhantomSprites because it takes the dashboard's
			// winMeterLargeFont; it is not faded out the way TextSprite's sprites are.
			winTextSprite = new PhantomSprite(string.Empty, winMeterLargeFont);
		}

		PhantomTileMap LoadTileMap(string name)
		{
			// Every tile map is cut from jsonData with the same 1280 by 720 arguments; each call
			// builds a new map, even for a repeated name.
			return new PhantomTileMap(jsonData, name, 1280, 720);
		}

		PhantomSample LoadSample(string name)
		{
			PhantomSample sample = new PhantomSample();
			// Samples always come from bundle2, the sound bundle.
			sample.LoadSound(bundle2, name);
			return sample;
		}

		PhantomSprite TileSprite(string name, PhantomPoint mid)
		{
			// Builds a fresh tile map for each sprite, so two sprites of one tile name do not
			// share a map.
			PhantomSprite sprite = new PhantomSprite(LoadTileMap(name));
			sprite.SetMidPosition(mid);
			// Tile sprites start invisible; a caller must raise the fade level to show one.
			sprite.SetFadeLevel(0.0f);
			return sprite;
		}

		PhantomSprite AnimSprite(AnimatingTileMap animTileMap, PhantomPoint mid)
		{
			PhantomSprite sprite = new PhantomSprite(animTileMap);
			sprite.SetMidPosition(mid);
			// Like TileSprite, but wrapping a caller-supplied animating map, which several sprites
			// may share.
			sprite.SetFadeLevel(0.0f);
			return sprite;
		}

		PhantomSprite TextSprite(PhantomPoint mid)
		{
			// Text sprites start with empty text in the bonus font and are faded out until a
			// caller sets them.
			PhantomSprite sprite = new PhantomSprite(string.Empty, m_pBonusFont);
			sprite.SetMidPosition(mid);
			sprite.SetFadeLevel(0.0f);
			return sprite;
		}
	}
}
