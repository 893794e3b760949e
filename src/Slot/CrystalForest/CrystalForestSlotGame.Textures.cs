/*
 * Loads the Crystal Forest bundle's textures, JSON atlas data and sounds in a coroutine, then
 * builds the drawable textures, sprites, tile maps and animating symbol maps from them.
 * InitAssetBundles waits for the bundle and loads the eight atlas textures, one per frame. It
 * hands them with their names to jsonData, loads the loose textures and samples into fields, fills
 * the reel stop sound list, unloads the bundle and signals InitCoroutineQueue. InitPhantomTextures
 * reads jsonData and those Texture2D fields, so it depends on the coroutine having finished first.
 * InitPhantomTileMaps builds the tile maps that InitAnimatingTileMaps then wraps, so those two
 * must run in that order.
 */
using UnityEngine;
using System.Collections;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation.Slot.CrystalForest
{
	public partial class CrystalForestSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Coroutine that fills the shared bundle, jsonData, Texture2D and PhantomSample fields
		/// that the Init methods below read; it ends by calling
		/// InitCoroutineQueue.EndInitCoroutine, so callers waiting on that queue see it finish only
		/// after every load and the Unload call.
		/// </summary>
		IEnumerator InitAssetBundles()
		{			
			bundle = new PhantomAssetBundle();			
			
			// CrystalForestBundleVersion is passed along with the bundle file name, so a change to
			// the bundle contents is tied to that version value.
			bundle.Init("CrystalForest.unity3d", CrystalForestBundleVersion);			
			
			// Polls once per frame; if ReadyForLoad never turns true the coroutine never reaches
			// EndInitCoroutine and initialisation stalls here.
			while(!bundle.ReadyForLoad())
				yield return null;

			// These names serve twice: as the asset names of the atlas textures loaded below and
			// as the name list given to jsonData.Load, so adding an atlas means adding one name
			// here and nothing else in this method.
			string[] jsonFilenameArray = { "CrystalForest0",
										   "CrystalForest1",
										   "CrystalForest2",
										   "CrystalForest3",
										   "CrystalForest4",
										   "CrystalForest5",
                                           "CrystalForest6",
                                           "CrystalForest7"};

			// Sized from the name array so that textureArray[i] always holds the texture loaded
			// under jsonFilenameArray[i].
			Texture2D[] textureArray = new Texture2D[jsonFilenameArray.Length];

			for(int looper = 0; looper < jsonFilenameArray.Length; looper++)
			{
				textureArray[looper] = bundle.Load<Texture2D>(jsonFilenameArray[looper], string.Empty);
				// Yielding after each load spreads the eight texture loads over eight frames
				// instead of one.
				yield return null;
			}
			
			jsonData = new PhantomJSONData();

			// Names and textures go in as two arrays in the same order; reordering either one
			// alone would pair a name with the wrong texture.
			jsonData.Load(bundle, jsonFilenameArray, string.Empty, textureArray);

			yield return null;
			
			// Loose textures read straight from the bundle; InitPhantomTextures wraps several of
			// them (BaseGame_BG, CF_Bonus_BG, the Help pages and the two 800x600 screens), so they
			// must be loaded before it runs.
			BaseGame_BG					= bundle.Load<Texture2D>("BaseGame_BG", string.Empty);
			CF_BigWinFont				= bundle.Load<Texture2D>("CF_BigWinFont", string.Empty);
			CF_CN_meter_font			= bundle.Load<Texture2D>("CF_CN_meter_font", string.Empty);
			CF_CN_meter_font_scaled		= bundle.Load<Texture2D>("CF_CN_meter_font_scaled", string.Empty);
			CF_MessageFont_17			= bundle.Load<Texture2D>("CF_MessageFont_17", string.Empty);
			CF_MessageFont_23			= bundle.Load<Texture2D>("CF_MessageFont_23", string.Empty);
			CF_MeterFont_MonoSpace		= bundle.Load<Texture2D>("CF_MeterFont_MonoSpace", string.Empty);
			CF_MeterFont_MonoSpace_Paid	= bundle.Load<Texture2D>("CF_MeterFont_MonoSpace_Paid", string.Empty);
			CF_MeterFont_NoSpace		= bundle.Load<Texture2D>("CF_MeterFont_NoSpace", string.Empty);
			CF_MeterFont_NoSpace_Paid	= bundle.Load<Texture2D>("CF_MeterFont_NoSpace_Paid", string.Empty);
			CF_PLAYS_LEFT_NUM_SCALED	= bundle.Load<Texture2D>("CF_PLAYS_LEFT_NUM_SCALED", string.Empty);
			CF_PLAYS_LEFT_NUMBS			= bundle.Load<Texture2D>("CF_PLAYS_LEFT_NUMBS", string.Empty);
			CF_SysFont					= bundle.Load<Texture2D>("CF_SysFont", string.Empty);
			CF_TEXT_TALLY_NUMBS			= bundle.Load<Texture2D>("CF_TEXT_TALLY_NUMBS", string.Empty);
			CF_TEXT_TRANS_NUMBERS		= bundle.Load<Texture2D>("CF_TEXT_TRANS_NUMBERS", string.Empty);			
			CF_Bonus_BG					= bundle.Load<Texture2D>("CF_Bonus_BG", string.Empty);
			Help1						= bundle.Load<Texture2D>("Help1", string.Empty);
			Help2						= bundle.Load<Texture2D>("Help2", string.Empty);
			Help3						= bundle.Load<Texture2D>("Help3", string.Empty);			
			Help4						= bundle.Load<Texture2D>("Help4", string.Empty);
			CreditsWon800x600			= bundle.Load<Texture2D>("CreditsWon800x600", string.Empty);
			MoreFreePlays800x600		= bundle.Load<Texture2D>("MoreFreePlays800x600", string.Empty);
            // Nulls pTextureDenoms below index CRYSTAL_FOREST_SYMBOL_FS_GOATBOY;
            // InitPhantomTextures later fills only indices 0, 1, 3, 4 and 6, so any other slot in
            // that range stays null.
            int ei = 0;
            for (ei = 0; ei < CRYSTAL_FOREST_SYMBOL_FS_GOATBOY; ei++)
            {
                pTextureDenoms[ei] = null;
            }

			// These t2d_ fields feed InitPhantomTextures: whitebox becomes pTexture_WhiteBox, and
			// the skittle textures become the left, right and number skittle drawables.
			t2d_CF_MeterFontNew 		= bundle.Load<Texture2D>("NewCFMeterFont14x28", string.Empty);

			t2d_WhiteBox				= bundle.Load<Texture2D>("whitebox", string.Empty);
			t2d_skittles				= bundle.Load<Texture2D>("CrystalForestSkittles", string.Empty);
			t2d_SkittleNums				= bundle.Load<Texture2D>("Skittles_NumsOnlyCF", string.Empty);
			t2d_alphaOrb				= bundle.Load<Texture2D>("alphaOrb", string.Empty);

			t2d_LinesPlayedNoArrows		= bundle.Load<Texture2D>("LinesPlayedNoArrows", string.Empty);

			// Each sample follows the same pattern: construct, then LoadSound with the bundle and
			// an asset name, all before bundle.Unload below.
			cf_end_tallyPhantomSample = new PhantomSample();
			cf_end_tallyPhantomSample.LoadSound(bundle, "CF_END_TALLY");
			
			crystal_introPhantomSample = new PhantomSample();
			crystal_introPhantomSample.LoadSound(bundle, "CRYSTAL_INTRO");

			cf_antspinPhantomSample = new PhantomSample();
			cf_antspinPhantomSample.LoadSound(bundle, "CF_ANTSPIN");

			cf_4th_symbol_hitPhantomSample = new PhantomSample();
			cf_4th_symbol_hitPhantomSample.LoadSound(bundle, "CF_4TH_SYMBOL_HIT");

			cf_4th_trigger_siren4PhantomSample = new PhantomSample();
			cf_4th_trigger_siren4PhantomSample.LoadSound(bundle, "CF_4TH_TRIGGER_SIREN4");

			cf_3rd_symbol_hitPhantomSample = new PhantomSample();
			cf_3rd_symbol_hitPhantomSample.LoadSound(bundle, "CF_3RD_SYMBOL_HIT");

			cf_3rd_trigger_hitPhantomSample = new PhantomSample();
			cf_3rd_trigger_hitPhantomSample.LoadSound(bundle, "CF_3RD_TRIGGER_HIT");

			cf_3rd_trigger_bellPhantomSample = new PhantomSample();
			cf_3rd_trigger_bellPhantomSample.LoadSound(bundle, "CF_3RD_TRIGGER_BELL");

			crystal_poof4PhantomSample = new PhantomSample();
			crystal_poof4PhantomSample.LoadSound(bundle, "CRYSTAL_POOF4");

			crystal_poof5PhantomSample = new PhantomSample();
			crystal_poof5PhantomSample.LoadSound(bundle, "CRYSTAL_POOF5");

			crystal_poof1PhantomSample = new PhantomSample();
			crystal_poof1PhantomSample.LoadSound(bundle, "CRYSTAL_POOF1");

			crystal_poof3PhantomSample = new PhantomSample();
			crystal_poof3PhantomSample.LoadSound(bundle, "CRYSTAL_POOF3");

			banguploopPhantomSample = new PhantomSample();
			banguploopPhantomSample.LoadSound(bundle, "bangupLOOP");

			bangupendPhantomSample = new PhantomSample();
			bangupendPhantomSample.LoadSound(bundle, "bangupEND");

			crystal_bonus_bangup_loopPhantomSample = new PhantomSample();
			crystal_bonus_bangup_loopPhantomSample.LoadSound(bundle, "CRYSTAL_BONUS_BANGUP_LOOP");

			crystal_bonus_bangup_endPhantomSample = new PhantomSample();
			crystal_bonus_bangup_endPhantomSample.LoadSound(bundle, "CRYSTAL_BONUS_BANGUP_END");

			reeldrop1PhantomSample = new PhantomSample();
			reeldrop1PhantomSample.LoadSound(bundle, "reeldrop1");

			reeldrop2PhantomSample = new PhantomSample();
			reeldrop2PhantomSample.LoadSound(bundle, "reeldrop2");

			reeldrop3PhantomSample = new PhantomSample();
			reeldrop3PhantomSample.LoadSound(bundle, "reeldrop3");

			reeldrop4PhantomSample = new PhantomSample();
			reeldrop4PhantomSample.LoadSound(bundle, "reeldrop4");

			reeldrop5PhantomSample = new PhantomSample();
			reeldrop5PhantomSample.LoadSound(bundle, "reeldrop5");

			reeldrop6PhantomSample = new PhantomSample();
			reeldrop6PhantomSample.LoadSound(bundle, "reeldrop6");

			reeldrop7PhantomSample = new PhantomSample();
			reeldrop7PhantomSample.LoadSound(bundle, "reeldrop7");

			reeldrop8PhantomSample = new PhantomSample();
			reeldrop8PhantomSample.LoadSound(bundle, "reeldrop8");

			reeldrop9PhantomSample = new PhantomSample();
			reeldrop9PhantomSample.LoadSound(bundle, "reeldrop9");

			reeldrop10PhantomSample = new PhantomSample();
			reeldrop10PhantomSample.LoadSound(bundle, "reeldrop10");

			reelstopPhantomSample = new PhantomSample();
			reelstopPhantomSample.LoadSound(bundle, "ReelStop");

			// The free spin music field is loaded from the sound asset named
			// CRYSTAL_FOREST_MAINTHEME.
			m_pSampleFreeSpinMusic = new PhantomSample();
			m_pSampleFreeSpinMusic.LoadSound(bundle, "CRYSTAL_FOREST_MAINTHEME");

			reelspin1PhantomSample = new PhantomSample();
			reelspin1PhantomSample.LoadSound(bundle, "reelspin1");

			reelspin3PhantomSample = new PhantomSample();
			reelspin3PhantomSample.LoadSound(bundle, "reelspin3");

			reelspin4PhantomSample = new PhantomSample();
			reelspin4PhantomSample.LoadSound(bundle, "reelspin4");

			reelspin6PhantomSample = new PhantomSample();
			reelspin6PhantomSample.LoadSound(bundle, "reelspin6");

			reelspin8PhantomSample = new PhantomSample();
			reelspin8PhantomSample.LoadSound(bundle, "reelspin8");

			reelspin9PhantomSample = new PhantomSample();
			reelspin9PhantomSample.LoadSound(bundle, "reelspin9");

			reelspin10PhantomSample = new PhantomSample();
			reelspin10PhantomSample.LoadSound(bundle, "reelspin10");

			crystal_wild_treeblowPhantomSample = new PhantomSample();
			crystal_wild_treeblowPhantomSample.LoadSound(bundle, "CRYSTAL_WILD_TREEBLOW");

			line10PhantomSample = new PhantomSample();
			line10PhantomSample.LoadSound(bundle, "line10");			

			spinMusic = new PhantomSample();

			// Loaded the same way as the samples above, under the asset name ZBELL_03a2.
			pSample_ZbellCF = new PhantomSample();
			pSample_ZbellCF.LoadSound(bundle, "ZBELL_03a2");

			// Clear first so that running this coroutine again does not leave a second set of the
			// ten drop samples in the list.
			pArray_ReelStopSampleList.Clear();
			pArray_ReelStopSampleList.Add(reeldrop1PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop2PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop3PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop4PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop5PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop6PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop7PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop8PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop9PhantomSample);
			pArray_ReelStopSampleList.Add(reeldrop10PhantomSample);
			// Reorders the ten drop samples once, after all of them are added, so the list order
			// differs from the reeldrop1 to reeldrop10 order above.
			pArray_ReelStopSampleList.Shuffle();

			// Every asset this game reads from the bundle is taken before this call; a load added
			// after it would run after Unload.
			bundle.Unload();
			
			InitCoroutineQueue.EndInitCoroutine();
		}
		
		/// <summary>
		/// Builds drawables from jsonData and the Texture2D fields set in InitAssetBundles. Calling
		/// base first means that any field the base method also sets is replaced by the assignments
		/// below.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			// Each PhantomTexture here looks up a named region in jsonData; the 1280 and 720
			// arguments are passed the same way for every atlas lookup in this method.
			m_pBonusTriggerMeterTexture[0]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter0", 1280, 720);
			m_pBonusTriggerMeterTexture[1]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter1", 1280, 720);
			m_pBonusTriggerMeterTexture[2]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter2", 1280, 720);
			m_pBonusTriggerMeterTexture[3]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter3", 1280, 720);
			m_pBonusTriggerMeterTexture[4]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter4", 1280, 720);
			m_pBonusTriggerMeterTexture[5]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter5", 1280, 720);
			m_pBonusTriggerMeterTexture[6]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter6", 1280, 720);
			m_pBonusTriggerMeterTexture[7]		 	= new PhantomTexture(jsonData, "CF_BonusTriggerMeter7", 1280, 720);
			
			m_pReelFrameTexture 					= new PhantomTexture(jsonData, "CF_REEL_FRAME", 1280, 720);
			
			// Only indices 0, 1, 3, 4 and 6 are given textures here; the other denomination slots
			// are left as they were.
			pTextureDenoms[0]						= new PhantomTexture(jsonData, "PENNY", 1280, 720);
			pTextureDenoms[1] 						= new PhantomTexture(jsonData, "TWO_CENTS", 1280, 720);
			pTextureDenoms[3] 						= new PhantomTexture(jsonData, "NICKEL", 1280, 720);
			pTextureDenoms[4] 						= new PhantomTexture(jsonData, "DIME", 1280, 720);
			pTextureDenoms[6] 						= new PhantomTexture(jsonData, "QUARTER", 1280, 720);
			
			//Help Button
			m_pHelpPageButtonTexture[0]				= new PhantomTexture(jsonData, "CF_HELP", 1280, 720);
			// The button arrays share one index layout: 0 normal, 1 lit or mouse over, 2 down or
			// pressed, 3 gray or disabled. The statement order varies, but the index mapping is
			// the same in all three arrays.
			m_pHelpPageButtonTexture[3]				= new PhantomTexture(jsonData, "CF_HELP_Gray", 1280, 720);
			m_pHelpPageButtonTexture[1] 			= new PhantomTexture(jsonData, "CF_HELP_Lit", 1280, 720);
			m_pHelpPageButtonTexture[2] 			= new PhantomTexture(jsonData, "CF_HELP_Down", 1280, 720);
			
			//Max Bet Button
			m_pMaxBetButtonTexture[0]				= new PhantomTexture(jsonData, "CF_MAX_BET", 1280, 720);
			m_pMaxBetButtonTexture[2]				= new PhantomTexture(jsonData, "CF_MAX_BET_Down", 1280, 720);
			m_pMaxBetButtonTexture[3]				= new PhantomTexture(jsonData, "CF_MAX_BET_Gray", 1280, 720);
			m_pMaxBetButtonTexture[1]				= new PhantomTexture(jsonData, "CF_MAX_BET_Lit", 1280, 720);

			//DenomButton
			m_pChangeDenomButtonTexture[0]			= new PhantomTexture(jsonData, "NORMAL", 1280, 720);
			m_pChangeDenomButtonTexture[2]			= new PhantomTexture(jsonData, "PRESSED", 1280, 720);
			m_pChangeDenomButtonTexture[3]			= new PhantomTexture(jsonData, "DISABLED", 1280, 720);
			m_pChangeDenomButtonTexture[1]			= new PhantomTexture(jsonData, "MOUSE_OVER", 1280, 720);

			//Free Spin Reel Frame
			m_pFreeSpinReelFrameTexture				= new PhantomTexture(jsonData, "CF_Bonus_ReelFrame", 1280, 720);
					
			//Game Logo
			m_pGameLogoTexture						= new PhantomTexture(jsonData, "CF_LOGO", 1280, 720);

			// Each meter frame sprite wraps its own PhantomTexture, built inline and held only by
			// the sprite.
			pSprite_CreditsFrame 	= new PhantomSprite(new PhantomTexture(jsonData, "CF_METER_CREDITS_NEW", 1280, 720));
			pSprite_TotalBetFrame 	= new PhantomSprite(new PhantomTexture(jsonData, "CF_METER_TOTAL_BET_NEW", 1280, 720));
			pSprite_BonusFrame 		= new PhantomSprite(new PhantomTexture(jsonData, "CF_Meter_BonusFrame_NEW", 1280, 720));
			pSprite_WinFrame 		= new PhantomSprite(new PhantomTexture(jsonData, "CF_METER_WIN_NEW", 1280, 720));			

			// Wraps the raw whitebox Texture2D with no size arguments, unlike the sized wrappers
			// below.
			pTexture_WhiteBox		= new PhantomTexture(t2d_WhiteBox);

			// The JPSC layout scales both reel plates by 1.23 on each axis; a reel plate W wide is
			// drawn 1.23W wide there and W wide otherwise.
			if(usingJPSCFormat)
			{
				// Base game and free spin plates get the same size, so switching between
				// BaseGame_BG and CF_Bonus_BG keeps the reel area fixed.
				reelPlateDrawable			= new PhantomTexture(BaseGame_BG, SlotUtilityFunctions.GetReelPlateDrawWidth(SlotTypes.OBDEREL_5X3)*1.23f, SlotUtilityFunctions.GetReelPlateDrawHeight(SlotTypes.OBDEREL_5X3)*1.23f);
				freeSpinReelPlateDrawable	= new PhantomTexture(CF_Bonus_BG, SlotUtilityFunctions.GetReelPlateDrawWidth(SlotTypes.OBDEREL_5X3)*1.23f, SlotUtilityFunctions.GetReelPlateDrawHeight(SlotTypes.OBDEREL_5X3)*1.23f);
			}
			else
			{
				reelPlateDrawable			= new PhantomTexture(BaseGame_BG, SlotUtilityFunctions.GetReelPlateDrawWidth(SlotTypes.OBDEREL_5X3), SlotUtilityFunctions.GetReelPlateDrawHeight(SlotTypes.OBDEREL_5X3));
				freeSpinReelPlateDrawable	= new PhantomTexture(CF_Bonus_BG, SlotUtilityFunctions.GetReelPlateDrawWidth(SlotTypes.OBDEREL_5X3), SlotUtilityFunctions.GetReelPlateDrawHeight(SlotTypes.OBDEREL_5X3));
			}

			// Help page sizes are fractions of 1280x720: JPSC gives 575/1280 ≈ 0.449 by 720/720 =
			// 1.0, and the other layout gives 800/1280 = 0.625 by 600/720 ≈ 0.833.
			float textureSizeX 		= 575f;
			float textureSizeY 		= 720f;

			if(!usingJPSCFormat)
			{
				textureSizeX		= 800f;
				textureSizeY		= 600f;
			}

			// All four help pages share one size, so they line up when paged through.
			payglass1Drawable		= new PhantomTexture(Help1, textureSizeX / 1280f, textureSizeY / 720f);
			payglass2Drawable		= new PhantomTexture(Help2, textureSizeX / 1280f, textureSizeY / 720f);
			payglass3Drawable		= new PhantomTexture(Help3, textureSizeX / 1280f, textureSizeY / 720f);			
			payglass4Drawable		= new PhantomTexture(Help4, textureSizeX / 1280f, textureSizeY / 720f);

			// Sized 650/1280 ≈ 0.508 by 320/720 ≈ 0.444, then stretched by the sprite scales
			// below.
			m_pRetriggerTexture			= new PhantomTexture(MoreFreePlays800x600, 650f / 1280f, 320f / 720f);
		
			m_pRetriggerSprite			= new PhantomSprite(m_pRetriggerTexture);
			m_pRetriggerSprite.SetMidPosition(0.5f, 0.39722222f);
			m_pRetriggerSprite.SetXScale(1.35f);
			m_pRetriggerSprite.SetYScale(1.78f);
			// Created hidden; it stays invisible until other code shows it.
			m_pRetriggerSprite.SetVisible(false);
	
			// Same base size as the retrigger texture; the sprite below first gets its non-JPSC
			// placement and scales.
			m_pTransitionOutBonusTexture	= new PhantomTexture(CreditsWon800x600, 650f / 1280f, 320f / 720f);
			m_pTransitionOutBonusSprite		= new PhantomSprite(m_pTransitionOutBonusTexture);
			m_pTransitionOutBonusSprite.SetMidPosition(0.5f, 0.43333334f);
			m_pTransitionOutBonusSprite.SetXScale(1.24f);
			m_pTransitionOutBonusSprite.SetYScale(1.88f);
			// In the JPSC layout these values replace those set just above, giving the same mid
			// position and Y scale as the retrigger sprite but an X scale of 1.4 against 1.35.
			if(usingJPSCFormat)
			{
				m_pTransitionOutBonusSprite.SetMidPosition(0.5f, 0.39722222f);
				m_pTransitionOutBonusSprite.SetXScale(1.4f);
				m_pTransitionOutBonusSprite.SetYScale(1.78f);
			}
			// Hidden after both layout branches, so it starts invisible whichever branch ran.
			m_pTransitionOutBonusSprite.SetVisible(false);

			// Both paybox drawables are 136/1280 ≈ 0.106 by 114/720 ≈ 0.158, so the inner and
			// outer boxes overlay at the same size.
			obderelInnerPaybox = new PhantomTexture(obderelInnerPayboxTexture, 136f / 1280f, 114f / 720f);
			obderelOuterPaybox = new PhantomTexture(obderelOuterPayboxTexture, 136f / 1280f, 114f / 720f);

			// Left and right skittles cut two regions out of the same texture: both are 0.3515625
			// wide and 0.6894531 tall from the top, the right one starting at x 0.3515625, exactly
			// where the left one ends.
			pTexture_skittlesL = new PhantomTexture(t2d_skittles, 45f / 1280f, 353f / 720f,new PhantomRect(0f, 0f, 0.3515625f, 0.6894531f));
			pTexture_skittlesR = new PhantomTexture(t2d_skittles, 45f / 1280f, 353f / 720f,new PhantomRect(0.3515625f, 0f, 0.3515625f, 0.6894531f));
			// Drawn at 1024/1280 = 0.8 by 256/720 ≈ 0.356 of the screen.
			pTexture_skittleNums = new PhantomTexture(t2d_SkittleNums, 1024f / 1280f, 256f / 720f);		
		}

		/// <summary>
		/// Builds every tile map from jsonData by name prefix; InitAnimatingTileMaps reads these
		/// fields, so this must run first.
		/// </summary>
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();
			
			m_pBonusMeterCrystal1Tilemap 		= new PhantomTileMap(jsonData, "Bonus_Trigger_Crystal1_", 1280, 720);
			m_pBonusMeterCrystal2Tilemap 		= new PhantomTileMap(jsonData, "Bonus_Trigger_Crystal2_", 1280, 720);
			m_pBonusMeterCrystal3Tilemap 		= new PhantomTileMap(jsonData, "Bonus_Trigger_Crystal3_", 1280, 720);
			m_pTransitionButtonTilemap 			= new PhantomTileMap(jsonData, "FreePlaysAwarded800x600v", 1280, 720);
			// Symbols is the static sheet that every animating symbol map below uses as its first
			// argument.
			m_pStaticSymbolTilemap 				= new PhantomTileMap(jsonData, "Symbols", 1280, 720);
			m_pFSJackpotSymbolTilemap 			= new PhantomTileMap(jsonData, "Bonus_Jackpot_", 1280, 720);
			m_pFSWildSymbolTilemap 				= new PhantomTileMap(jsonData, "Bonus_Wild_", 1280, 720);
			m_pHiRegularPayTilemap 				= new PhantomTileMap(jsonData, "Reg_Pay_", 1280, 720);
			m_pBonusMeter10FreeplaysTilemap 	= new PhantomTileMap(jsonData, "Bonus_Trigger10FP_", 1280, 720);		
			m_pBonusMeter15FreeplaysTilemap 	= new PhantomTileMap(jsonData, "Bonus_Trigger15FP_", 1280, 720);		
			m_pBonusMeter25FreeplaysTilemap 	= new PhantomTileMap(jsonData, "Bonus_Trigger25FP_", 1280, 720);		
			m_pBonusMeter50FreeplaysTilemap 	= new PhantomTileMap(jsonData, "Bonus_Trigger50FP_", 1280, 720);		
			m_pBonusMeter7FreeplaysTilemap 		= new PhantomTileMap(jsonData, "Bonus_Trigger7FP_", 1280, 720);		
			m_pCrystalFxTilemap 				= new PhantomTileMap(jsonData, "Crystal_FX_", 1280, 720);		
			m_pJackpotSymbolTilemap 			= new PhantomTileMap(jsonData, "Jackpot_", 1280, 720);		
			m_pFreeSpinPlaysRemainingTilemap 	= new PhantomTileMap(jsonData, "Plays_Remaining_Meter_", 1280, 720);		
			m_pWildSymbolTilemap 				= new PhantomTileMap(jsonData, "Wild_", 1280, 720);		
			// Five crystal maps fill indices 0 to 4, which the five-pass loop in
			// InitAnimatingTileMaps reads one by one.
			m_pCrystalsTilemap[0]				= new PhantomTileMap(jsonData, "Crystal1_", 1280, 720);		
			m_pCrystalsTilemap[1]				= new PhantomTileMap(jsonData, "Crystal2_", 1280, 720);		
			m_pCrystalsTilemap[2]				= new PhantomTileMap(jsonData, "Crystal3_", 1280, 720);		
			m_pCrystalsTilemap[3]				= new PhantomTileMap(jsonData, "Crystal4_", 1280, 720);		
			m_pCrystalsTilemap[4]				= new PhantomTileMap(jsonData, "Crystal5_", 1280, 720);		
		}

		/// <summary>
		/// Pairs the static symbol sheet with an animated sheet for each symbol, plus one map per
		/// crystal; every tile map used here comes from InitPhantomTileMaps.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			
			// Sized by CRYSTAL_FOREST_SYMBOL_COUNT; each index assigned below, literal or named,
			// must be below that count or the assignment throws.
			animatingSymbols			= new AnimatingTileMap[CRYSTAL_FOREST_SYMBOL_COUNT];			

			// Each entry passes its own array index as the third argument. The four entries with a
			// second tile map (0, wild, 14 and free spin wild) pass 14 as the fifth argument,
			// while entries with null there pass 0.
			animatingSymbols[0]				= new AnimatingTileMap(m_pStaticSymbolTilemap, m_pJackpotSymbolTilemap, 0, 0, 14, 16);
			animatingSymbols[1]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 1, 0, 0, 16);
			animatingSymbols[2]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 2, 0, 0, 16);
			animatingSymbols[3]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 3, 0, 0, 16);
			animatingSymbols[4]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 4, 0, 0, 16);
			animatingSymbols[5]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 5, 0, 0, 16);
			animatingSymbols[6]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 6, 0, 0, 16);
			animatingSymbols[7]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 7, 0, 0, 16);
			animatingSymbols[8]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 8, 0, 0, 16);
			animatingSymbols[9]				= new AnimatingTileMap(m_pStaticSymbolTilemap, null, 9, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FROG]			= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FROG , 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_SNOWFLAKES]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_SNOWFLAKES, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_SPELLBOOK]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_SPELLBOOK, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_WILD]			= new AnimatingTileMap(m_pStaticSymbolTilemap, m_pWildSymbolTilemap, CRYSTAL_FOREST_SYMBOL_WILD, 0, 14, 16);
			animatingSymbols[14]			= new AnimatingTileMap(m_pStaticSymbolTilemap, m_pFSJackpotSymbolTilemap, 14, 0, 14, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_WOLF]			= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_WOLF, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_DRAGON]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_DRAGON, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_SNOWQUEEN]	= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_SNOWQUEEN, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_GOATBOY]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_GOATBOY, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_UNICORN]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_UNICORN, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_CRYSTAL]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_CRYSTAL, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_CRYSTALBALL]	= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_CRYSTALBALL, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_CANDLE]		= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_CANDLE, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_MUSHROOMS]	= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_MUSHROOMS, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_FROG]			= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_FROG, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_SNOWFLAKES]	= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_SNOWFLAKES, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_SPELLBOOK]	= new AnimatingTileMap(m_pStaticSymbolTilemap, null, CRYSTAL_FOREST_SYMBOL_FS_SPELLBOOK, 0, 0, 16);
			animatingSymbols[CRYSTAL_FOREST_SYMBOL_FS_WILD]			= new AnimatingTileMap(m_pStaticSymbolTilemap, m_pFSWildSymbolTilemap, CRYSTAL_FOREST_SYMBOL_FS_WILD, 0, 14, 16);
			
			// Runs five times to match Crystal1_ to Crystal5_; each map gets the same crystal tile
			// map as both of its first two arguments.
			for(int i = 0; i < 5; i++)
			{
				m_pCrystalsAnimTilemap[i]	= new AnimatingTileMap(m_pCrystalsTilemap[i], m_pCrystalsTilemap[i], 0, 0, CRYSTAL_FOREST_SYMBOL_FS_DRAGON, 16);
			}
		}
	}
}
