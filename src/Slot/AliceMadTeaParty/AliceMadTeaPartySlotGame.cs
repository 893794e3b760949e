/*
 * Loads the art for the Alice Mad Tea Party slot from the shared jsonData and wires it into the
 * fields the five-reel base class works with. Each override calls its base method first and then
 * assigns its own textures, tile maps, animators or text settings against a fixed 1280x720 canvas.
 * InitAnimatingTileMaps reads tileMapSymbols, pTileMap_LogoHighlight and
 * pTileMap_FSBonusSymbolTrigger, so InitPhantomTileMaps has to run before it or those animators
 * are built over null maps. InitPhantomTexts styles obderelMessageCenterText with pFont_Message,
 * which the font step leaves to the base class.
 */
namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty {
	public partial class AliceMadTeaPartySlotGame : OBDERELFiveReelSlotGame
	{
		public override void InitPhantomTextures()
		{
			// The base call runs first, so any field it sets that is assigned again below ends up
			// holding the object built here.
			base.InitPhantomTextures();

			// The same 1280x720 size is declared again in InitPhantomTileMaps; the two pairs must
			// change together so that textures and tile maps are laid out against the same canvas.
			int canvasWidth = 1280;
			int canvasHeight = 720;
	
			PhantomPoint reelPlateMaxSize = new PhantomPoint();
			reelPlateMaxSize.x = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
			reelPlateMaxSize.y = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);
			
			reelPlateDrawable = new PhantomTexture(jsonData, "Reelplate", canvasWidth, canvasHeight);
			freeSpinReelPlateDrawable = new PhantomTexture(jsonData, "ReelplateFS", canvasWidth, canvasHeight);

			// Twelve separate PhantomTexture objects are built from the one HelpBackground entry,
			// one for each payglass field, so every help page draws the same background.
			payglass1Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass2Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass3Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass4Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass5Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass6Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass7Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass8Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass9Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass10Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass11Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);
			payglass12Drawable = new PhantomTexture(jsonData, "HelpBackground", canvasWidth, canvasHeight);

			// All four values are below 1, unlike the pixel canvas size passed to the constructors
			// above.
			paychartDrawRect = new PhantomRect(0.125f, 0.016666668f, 0.75F, 0.8333333f);

			// The three button rects sit left to right without overlapping: us ends at 0.70625 +
			// 0.06171875 = 0.76796875, just before ut starts at 0.76875, and ut ends at 0.8078125,
			// just before uu starts at 0.80859375. us and uu share the same y, width and height.
			us = new PhantomRect(0.70625f, 0.75416666f, 0.06171875f, 0.079166666f); 
			ut = new PhantomRect(0.76875f, 0.74444443f, 0.0390625f, 0.09861111f); 
			uu = new PhantomRect(0.80859375f, 0.75416666f, 0.06171875f, 0.079166666f); 
        
			// The previous and next textures stay null here and are handed to their buttons below
			// in that state; only the return button gets HelpButtons textures.
			pTexturePreviousDraw = null;
			pTexturePreviousMO = null;
			pTextureNextDraw = null;
			pTextureNextMO = null;
			pTextureReturnDraw = new PhantomTexture(jsonData, "HelpButtons", canvasWidth, canvasHeight);
			pTextureReturnMO = new PhantomTexture(jsonData, "HelpButtons", canvasWidth, canvasHeight);
        
			// Each button receives its rect twice, its draw texture twice, then its mouse-over
			// texture and a null last argument, following the same pattern for all three.
			pButtonPrevious = new PhantomButton(us, us, pTexturePreviousDraw, pTexturePreviousDraw, pTexturePreviousMO, null);
			pButtonNext = new PhantomButton(uu, uu, pTextureNextDraw, pTextureNextDraw, pTextureNextMO, null);
			pButtonReturn = new PhantomButton(ut, ut, pTextureReturnDraw, pTextureReturnDraw, pTextureReturnMO, null);

			pTexture_WhiteBackdrop = new PhantomTexture(jsonData, "BonusBackgroundFade", canvasWidth, canvasHeight);
			
			pTexture_ReelOverlay = new PhantomTexture(jsonData, "ReelOverlay", canvasWidth, canvasHeight);
			pTexture_PickATeapot = new PhantomTexture(jsonData, "PickATeapot", canvasWidth, canvasHeight);
			pTexture_PickAteapotOverlay = new PhantomTexture(jsonData, "PickATeapotOverlay", canvasWidth, canvasHeight);
			pTexture_PurpleReelOverlay = new PhantomTexture(jsonData, "DarkenReels", canvasWidth, canvasHeight);
			pTexture_LogoSymbol = new PhantomTexture(jsonData, "LogoSymbol", canvasWidth, canvasHeight);
			pTexture_MobileMessageBar = new PhantomTexture(jsonData, "MobileMessageBar", canvasWidth, canvasHeight);
			
			// mad hatter
			pTexture_MadHatterBackdrop = new PhantomTexture(jsonData, "MadHatterBackground", canvasWidth, canvasHeight);
			// The tablecloth is the single frame HatterBonusIntro_23 taken from the intro sequence
			// that InitPhantomTileMaps loads as pTileMap_MadHatterIntro.
			pTexture_MadHatterTablecloth = new PhantomTexture(jsonData, "HatterBonusIntro_23", canvasWidth, canvasHeight);
			pTexture_MadHatterKeepPicking = new PhantomTexture(jsonData, "KeepPicking", canvasWidth, canvasHeight);
			pTexture_MadHatterCupcakeGrey = new PhantomTexture(jsonData, "CakeGrey", canvasWidth, canvasHeight);
			// The grey rabbit and the grey diamond are single frames (_15 and _10) of the rabbit
			// and diamond sequences loaded in InitPhantomTileMaps.
			pTexture_MadHatterRabbitGrey = new PhantomTexture(jsonData, "HatterBonusRabbit_15", canvasWidth, canvasHeight);
			pTexture_MadHatterDiamondGrey = new PhantomTexture(jsonData, "HatterBonusDiamond_10", canvasWidth, canvasHeight);
			pTexture_MadHatterPickATeacupSign = new PhantomTexture(jsonData, "PickATeacup", canvasWidth, canvasHeight);
			pTexture_MadHatterPickATeacupSignHighlight = new PhantomTexture(jsonData, "PickATeacupOverlay", canvasWidth, canvasHeight);
			
			// queens
			pTexture_QueenBackdrop = new PhantomTexture(jsonData, "QueenofHeartsBackground", canvasWidth, canvasHeight);
			pTexture_QueenPickACardSign = new PhantomTexture(jsonData, "PickACard", canvasWidth, canvasHeight);
			pTexture_QueenPickACardSignHighlight = new PhantomTexture(jsonData, "PickACardOverlay", canvasWidth, canvasHeight);
			pTexture_QueenWildOverlay = new PhantomTexture(jsonData, "WildCrown", canvasWidth, canvasHeight);
			
			// alice walk
			pTexture_AWBackdrop = new PhantomTexture(jsonData, "AliceBonusBackground", canvasWidth, canvasHeight);

			// cats
			pTexture_CatBackdrop = new PhantomTexture(jsonData, "CheshireCatBackground", canvasWidth, canvasHeight);

			// freespins
			pTexture_FSCreditsWon = new PhantomTexture(jsonData, "CreditsWon", canvasWidth, canvasHeight);
			pTexture_FSTallyFrame = new PhantomTexture(jsonData, "TallyFrame", canvasWidth, canvasHeight);
			pTexture_FSFreeSpinsAwarded = new PhantomTexture(jsonData, "FreeSpinsAwarded", canvasWidth, canvasHeight);
			
			pTexture_Curtain = new PhantomTexture(jsonData, "Curtain_01", canvasWidth, canvasHeight);
		}
		

		public override void InitPhantomTileMaps()
		{
			// The base tile maps are loaded first; the symbol slots below then replace whatever
			// the base put at indices 0 to 12.
			base.InitPhantomTileMaps();
			
			int canvasWidth = 1280;
			int canvasHeight = 720;
			
			// Symbol indices 0 to 12 are shared with pTileMaps_SymbolHitAnimations and
			// animatingSymbols, so index 0 is the wild and index 12 the bonus in all three arrays,
			// and reordering one means reordering all of them.
			tileMapSymbols[0] = new PhantomTileMap(jsonData, "WildSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[1] = new PhantomTileMap(jsonData, "LogoSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[2] = new PhantomTileMap(jsonData, "AliceSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[3] = new PhantomTileMap(jsonData, "HatterSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[4] = new PhantomTileMap(jsonData, "RabbitSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[5] = new PhantomTileMap(jsonData, "BottleSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[6] = new PhantomTileMap(jsonData, "TeapotSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[7] = new PhantomTileMap(jsonData, "CakeSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[8] = new PhantomTileMap(jsonData, "SpadeSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[9] = new PhantomTileMap(jsonData, "HeartSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[10] = new PhantomTileMap(jsonData, "ClubSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[11] = new PhantomTileMap(jsonData, "DiamondSymbol", canvasWidth, canvasHeight);
			tileMapSymbols[12] = new PhantomTileMap(jsonData, "BonusSymbol", canvasWidth, canvasHeight);
			
			// Every hit-animation slot is cleared first, so only wild (0) and bonus (12) end up
			// with an overlay and all other symbols read null. This loop and the writes at 0 and
			// 12 assume the array holds at least 13 entries.
			for(int i=0; i<AMTP_SYMBOL_COUNT; ++i) {
				pTileMaps_SymbolHitAnimations[i] = null;
			}

			pTileMaps_SymbolHitAnimations[0] = new PhantomTileMap(jsonData, "WildOverlay", canvasWidth, canvasHeight);
			pTileMaps_SymbolHitAnimations[12] = new PhantomTileMap(jsonData, "BonusOverlay", canvasWidth, canvasHeight);
			
			// Entries whose name ends in an underscore are loaded from that single name, while the
			// string[] overload used further down takes an exact frame list.
			pTileMap_PayglassTop = new PhantomTileMap(jsonData, "HelpPageTop_", canvasWidth, canvasHeight);
			pTileMap_PayglassBot = new PhantomTileMap(jsonData, "HelpPageBottom_", canvasWidth, canvasHeight);

			pTileMaps_Teapots[0] = new PhantomTileMap(jsonData, "TeapotGold_", canvasWidth, canvasHeight);
			pTileMaps_Teapots[1] = new PhantomTileMap(jsonData, "TeapotRed_", canvasWidth, canvasHeight);
			pTileMaps_Teapots[2] = new PhantomTileMap(jsonData, "TeapotBlue_", canvasWidth, canvasHeight);

			pTileMap_SuperMadRespinHeader = new PhantomTileMap(jsonData, "SuperMadRespin", canvasWidth, canvasHeight);


			// 22 frame names are built to form a forward-then-back sequence for the logo
			// highlight.
			string[] amtpTeaPotFXNames = new string[2*11];
			
			int i2 = 10;
			// The first pass fills indices 0 to 10 with ReelGlow_1 through ReelGlow_11.
			for(int i1 = 0; i1 < 11; ++i1)
			{
				amtpTeaPotFXNames[i1] = "ReelGlow_" + (i1 + 1); 
			}
			
			// The second pass counts i2 down from 10: index 11 gets ReelGlow_11, index 12
			// ReelGlow_10, and index 21 ends on ReelGlow_1, so frame 11 appears twice in the
			// middle and frame 1 appears at both ends.
			for(int i1 = 11; i1 < (11 + 11); ++i1)
			{
				amtpTeaPotFXNames[i1] = "ReelGlow_" + (i2 + 1); 
				--i2;
			}

			pTileMap_LogoHighlight = new PhantomTileMap(jsonData, amtpTeaPotFXNames, canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_TeapotGlow = new PhantomTileMap(jsonData, "Glow_", canvasWidth, canvasHeight);
			pTileMap_RespinPickemOptions = new PhantomTileMap(jsonData, "RespinPicks_", canvasWidth, canvasHeight, 1f, 1f);
			
			// mad hatter
			pTileMap_MadHatterMan = new PhantomTileMap(jsonData, "HatterBonusCharacter_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_MadHatterIntro = new PhantomTileMap(jsonData, "HatterBonusIntro_", canvasWidth, canvasHeight, 1f, 1f);
			
			// Four teacup sequences, Cup1_ to Cup4_, fill indices 0 to 3.
			for(int i=0;i<4;++i) {
				pTileMaps_MadHatterTeacups[i] = new PhantomTileMap(jsonData, "Cup" + (i+1) + "_", canvasWidth, canvasHeight, 1f, 1f);
			}
			
			pTileMap_MadHatterDiamond = new PhantomTileMap(jsonData, "HatterBonusDiamond_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_MadHatterRabbit = new PhantomTileMap(jsonData, "HatterBonusRabbit_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_MadHatterCupDisappearFX = new PhantomTileMap(jsonData, "CupDisappearFX_", canvasWidth, canvasHeight, 1f, 1f);
			
			// Each of the seven cakes gets 26 frames: 01 to 08, then 03 to 08 two more times, then
			// 09 to 14. That gives 182 names in total, with all seven cakes stored one after
			// another in a single tile map.
			string[] cupcakeNames = new string[]{"Cake1_01", "Cake1_02", "Cake1_03", "Cake1_04", "Cake1_05",
				"Cake1_06", "Cake1_07", "Cake1_08", "Cake1_03", "Cake1_04", "Cake1_05", "Cake1_06", "Cake1_07", "Cake1_08",
				"Cake1_03", "Cake1_04", "Cake1_05", "Cake1_06", "Cake1_07", "Cake1_08", "Cake1_09", "Cake1_10", "Cake1_11",
				"Cake1_12", "Cake1_13", "Cake1_14", "Cake2_01", "Cake2_02", "Cake2_03", "Cake2_04", "Cake2_05",
				"Cake2_06", "Cake2_07", "Cake2_08", "Cake2_03", "Cake2_04", "Cake2_05", "Cake2_06", "Cake2_07",
				"Cake2_08", "Cake2_03", "Cake2_04", "Cake2_05", "Cake2_06", "Cake2_07", "Cake2_08", "Cake2_09",
				"Cake2_10", "Cake2_11", "Cake2_12", "Cake2_13", "Cake2_14", "Cake3_01", "Cake3_02", "Cake3_03",
				"Cake3_04", "Cake3_05", "Cake3_06", "Cake3_07", "Cake3_08", "Cake3_03", "Cake3_04", "Cake3_05",
				"Cake3_06", "Cake3_07", "Cake3_08", "Cake3_03", "Cake3_04", "Cake3_05", "Cake3_06", "Cake3_07",
				"Cake3_08", "Cake3_09", "Cake3_10", "Cake3_11", "Cake3_12", "Cake3_13", "Cake3_14", "Cake4_01",
				"Cake4_02", "Cake4_03", "Cake4_04", "Cake4_05", "Cake4_06", "Cake4_07", "Cake4_08", "Cake4_03",
				"Cake4_04", "Cake4_05", "Cake4_06", "Cake4_07", "Cake4_08", "Cake4_03", "Cake4_04", "Cake4_05",
				"Cake4_06", "Cake4_07", "Cake4_08", "Cake4_09", "Cake4_10", "Cake4_11", "Cake4_12", "Cake4_13",
				"Cake4_14", "Cake5_01", "Cake5_02", "Cake5_03", "Cake5_04", "Cake5_05", "Cake5_06", "Cake5_07",
				"Cake5_08", "Cake5_03", "Cake5_04", "Cake5_05", "Cake5_06", "Cake5_07", "Cake5_08", "Cake5_03",
				"Cake5_04", "Cake5_05", "Cake5_06", "Cake5_07", "Cake5_08", "Cake5_09", "Cake5_10", "Cake5_11",
				"Cake5_12", "Cake5_13", "Cake5_14", "Cake6_01", "Cake6_02", "Cake6_03", "Cake6_04", "Cake6_05",
				"Cake6_06", "Cake6_07", "Cake6_08", "Cake6_03", "Cake6_04", "Cake6_05", "Cake6_06", "Cake6_07",
				"Cake6_08", "Cake6_03", "Cake6_04", "Cake6_05", "Cake6_06", "Cake6_07", "Cake6_08", "Cake6_09",
				"Cake6_10", "Cake6_11", "Cake6_12", "Cake6_13", "Cake6_14", "Cake7_01", "Cake7_02", "Cake7_03",
				"Cake7_04", "Cake7_05", "Cake7_06", "Cake7_07", "Cake7_08", "Cake7_03", "Cake7_04", "Cake7_05",
				"Cake7_06", "Cake7_07", "Cake7_08", "Cake7_03", "Cake7_04", "Cake7_05", "Cake7_06", "Cake7_07",
				"Cake7_08", "Cake7_09", "Cake7_10", "Cake7_11", "Cake7_12", "Cake7_13", "Cake7_14"};
			
			pTileMap_MadHatterCupcakes = new PhantomTileMap(jsonData, cupcakeNames, canvasWidth, canvasHeight, 1f, 1f);
			// Multiplier art is indexed 0 for 3x, 1 for 5x and 2 for 10x.
			pTileMaps_MadHatterMultipliers[0] = new PhantomTileMap(jsonData, "HatterMultiplier3x_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMaps_MadHatterMultipliers[1] = new PhantomTileMap(jsonData, "HatterMultiplier5x_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMaps_MadHatterMultipliers[2] = new PhantomTileMap(jsonData, "HatterMultiplier10x_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_MadHatterCupAppearFX = new PhantomTileMap(jsonData, "CupAppearFX_", canvasWidth, canvasHeight);
			
			// queens
			string[] queenCardNames = new string[20];
			// Frame numbers are zero-padded to two digits: i1 = 0 gives QueenEnters_01 and i1 = 9
			// gives QueenEnters_10, covering 01 to 20. The idle queen at pTileMap_IdleQueenEnters
			// loads the same QueenEnters_ sequence by prefix instead.
			for(int i1 = 0;i1<20; ++i1)
			{
				int di = i1 + 1;
				if(di < 10) {
					queenCardNames[i1] = "QueenEnters_0" + di;
				} else {
					queenCardNames[i1] = "QueenEnters_" + di;
				}
			}
			
			pTileMap_QueenQueen = new PhantomTileMap(jsonData, queenCardNames, canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_QueenCardWalkTurn = new PhantomTileMap(jsonData, "Cards_", canvasWidth, canvasHeight, 1f, 1f);
			
			// alice walk
			pTileMap_AWFullReelWild = new PhantomTileMap(jsonData, "AliceWildHit_", canvasWidth, canvasHeight);
			pTileMap_AWAlice = new PhantomTileMap(jsonData, "AliceBonus_", canvasWidth, canvasHeight);
			pTileMap_AWAliceDisappears = new PhantomTileMap(jsonData, "AliceExit_", canvasWidth, canvasHeight);

			// cats
 			pTileMap_CatLicking = new PhantomTileMap(jsonData, "CatLicking_", canvasWidth, canvasHeight);
			pTileMap_CatShrug = new PhantomTileMap(jsonData, "CatShrug_", canvasWidth, canvasHeight);
			pTileMap_CatTail = new PhantomTileMap(jsonData, "CatTail_", canvasWidth, canvasHeight);
			pTileMap_CatWild = new PhantomTileMap(jsonData, "CheshireWild_", canvasWidth, canvasHeight);

			// freespins
			pTileMap_FSPickemOptions = new PhantomTileMap(jsonData, "FreeSpinPicks_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_FSBonusSymbolTrigger = new PhantomTileMap(jsonData, "BonusSymbolHit_", canvasWidth, canvasHeight);
			pTileMap_FSSuitIsAlice = new PhantomTileMap(jsonData, "SuitIsAlice_", canvasWidth, canvasHeight);
			
			// idle
			pTileMap_IdleAliceEnter = new PhantomTileMap(jsonData, "AliceIdleEnter_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleAliceTurn = new PhantomTileMap(jsonData, "AliceIdleTurnAndBlink_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleCaterpillar = new PhantomTileMap(jsonData, "CaterpillarIdle_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleCaterpillarWalk = new PhantomTileMap(jsonData, "CaterpillarIdleWalk_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleCatHairBall = new PhantomTileMap(jsonData, "CatIdleHairball_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleMadHatter = new PhantomTileMap(jsonData, "HatterIdle_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleQueenEat = new PhantomTileMap(jsonData, "QueenIdle_", canvasWidth, canvasHeight, 1f, 1f);
			pTileMap_IdleQueenEnters = new PhantomTileMap(jsonData, "QueenEnters_", canvasWidth, canvasHeight, 1f, 1f);
		}


		public override void InitAnimatingTileMaps()
		{
			// animatingSymbols is replaced with a new array of AMTP_SYMBOL_COUNT entries, so any
			// array the base call created is discarded. Indices 0 to 12 below require that count
			// to be at least 13.
			base.InitAnimatingTileMaps();

			animatingSymbols = new AnimatingTileMap[AMTP_SYMBOL_COUNT];
			// Each symbol animator wraps the tileMapSymbols entry with the same index and passes
			// null as its second tile map.
			animatingSymbols[0] = new AnimatingTileMap(tileMapSymbols[0], null, 0, 0, 0, 16f);
			animatingSymbols[1] = new AnimatingTileMap(tileMapSymbols[1], null, 0, 0, 0, 16f);
			animatingSymbols[2] = new AnimatingTileMap(tileMapSymbols[2], null, 0, 0, 0, 16f);
			animatingSymbols[3] = new AnimatingTileMap(tileMapSymbols[3], null, 0, 0, 0, 16f);
			animatingSymbols[4] = new AnimatingTileMap(tileMapSymbols[4], null, 0, 0, 0, 16f);
			animatingSymbols[5] = new AnimatingTileMap(tileMapSymbols[5], null, 0, 0, 0, 16f);
			animatingSymbols[6] = new AnimatingTileMap(tileMapSymbols[6], null, 0, 0, 0, 16f);
			animatingSymbols[7] = new AnimatingTileMap(tileMapSymbols[7], null, 0, 0, 0, 16f);
			animatingSymbols[8] = new AnimatingTileMap(tileMapSymbols[8], null, 0, 0, 0, 16f);
			animatingSymbols[9] = new AnimatingTileMap(tileMapSymbols[9], null, 0, 0, 0, 16f);
			animatingSymbols[10] = new AnimatingTileMap(tileMapSymbols[10], null, 0, 0, 0, 16f);
			animatingSymbols[11] = new AnimatingTileMap(tileMapSymbols[11], null, 0, 0, 0, 16f);
			animatingSymbols[12] = new AnimatingTileMap(tileMapSymbols[12], null, 0, 0, 0, 16f);
			
			// The logo highlight animator is given the same ping-pong tile map for both of its
			// tile-map arguments.
			pAnim_LogoHighlight = new AnimatingTileMap(pTileMap_LogoHighlight, pTileMap_LogoHighlight, 0, 0, 20, 16f);
			// Trigger and retrigger are two separate animators built with identical arguments over
			// the one BonusSymbolHit_ tile map.
			pAnim_FSBonusSymbolTrigger = new AnimatingTileMap(pTileMap_FSBonusSymbolTrigger, pTileMap_FSBonusSymbolTrigger, 0, 0, 16, 16f, true, 0f,16, 0);
			pAnim_FSBonusSymbolRetrigger = new AnimatingTileMap(pTileMap_FSBonusSymbolTrigger, pTileMap_FSBonusSymbolTrigger, 0, 0, 16, 16f, true, 0f,16, 0);
		}
		
	
		public override void InitPhantomFonts()
		{
			// No fonts specific to this game are added; pFont_Message, used in InitPhantomTexts,
			// is not assigned in this override.
			base.InitPhantomFonts();
		}
		
		public override void InitPhantomTexts()
		{
			// The base call comes before the message text is restyled, so the font, alignment and
			// anchor set below are applied after it and remain in place.
			base.InitPhantomTexts();
			
			obderelMessageCenterText.SetFont(pFont_Message);
			
			obderelMessageCenterText.SetMiddleAligned();
			
			// The anchor is given in values below 1, the same form as the button rects above,
			// while the canvas sizes elsewhere in this class are given in pixels.
			obderelMessageCenterText.SetAnchorPosition(0.52304685f, 0.69027776f);
		}
	}

}//end namespace
