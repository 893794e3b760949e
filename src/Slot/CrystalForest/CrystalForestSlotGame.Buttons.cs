/*
 * Builds and drives the screen layer of a five-reel slot game: it creates the game's sprites,
 * texts and buttons, updates the buttons each frame, and picks which of the three play buttons is
 * live. It also runs the exit from free spins, draws the paytables and marks winning symbols to
 * animate. The sprite and text setup calls the base version first and then adds this game's own
 * objects; button setup builds every button itself. A shared usingJPSCFormat flag picks between
 * two layouts for many positions and scales, and m_iMaxRepeatPlayState picks which play button is
 * shown. The cascade symbol grid built at init is reset when free spins end.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CrystalForest {
	public partial class CrystalForestSlotGame : OBDERELFiveReelSlotGame {
		/// <summary>
		/// Calls the base setup first, then builds this game's sprites. The first loop fills two
		/// 5-reel by 3-row cascade grids: the current grid starts fully shown and the saved grid
		/// starts hidden.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			for (var i = 0; i < 5; i++) {
				for (var j = 0; j < 3; j++) {
					m_pCascadeSymbolSprite[i, j] = new PhantomSprite(m_pStaticSymbolTilemap);
					m_pCascadeSymbolSprite[i, j].SetFadeLevel(1f);
					m_pCascadeSymbolSprite[i, j].SetCurrentTile(0);
					m_pSavedCascadeSymbolSprite[i, j] = new PhantomSprite(m_pStaticSymbolTilemap);
					m_pSavedCascadeSymbolSprite[i, j].SetFadeLevel(0f);
					m_pSavedCascadeSymbolSprite[i, j].SetCurrentTile(0);
					// Grid row j maps to symbol row j + 1, so grid rows 0..2 sit on symbol rows
					// 1..3; the tile lookups below use the same offset.
					m_pSavedCascadeSymbolSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType));
				}
			}
			// Moves the current cascade sprites off their symbol rows. All three sprites of a reel
			// share that reel's row-0 x and get y -0.65, -0.4 and -0.15, which are 0.25 apart.
			// UpdateTransitionOutOfFreeSpinMode later moves them back onto symbol rows 1..3.
			var targetReel = 0;
			for (; targetReel < 5; targetReel++) {
				m_pCascadeSymbolSprite[targetReel, 0].SetMidPosition(
					SlotUtilityFunctions.GetSymbolMidPosition(targetReel, 0, m_eSlotType).x,
					-0.65f
				);
				m_pCascadeSymbolSprite[targetReel, 1].SetMidPosition(
					SlotUtilityFunctions.GetSymbolMidPosition(targetReel, 0, m_eSlotType).x,
					-0.4f
				);
				m_pCascadeSymbolSprite[targetReel, 2].SetMidPosition(
					SlotUtilityFunctions.GetSymbolMidPosition(targetReel, 0, m_eSlotType).x,
					-0.15f
				);
				m_pCascadeSymbolSprite[targetReel, 0].SetCurrentTile(GetCascadeSymbolTile(targetReel, 1));
				m_pCascadeSymbolSprite[targetReel, 1].SetCurrentTile(GetCascadeSymbolTile(targetReel, 2));
				m_pCascadeSymbolSprite[targetReel, 2].SetCurrentTile(GetCascadeSymbolTile(targetReel, 3));
			}
			// Eight bonus meter sprites: slots 0..2 use the crystal tilemaps and slots 3..7 the
			// free-play tilemaps. The next loop hides all eight and scales them 1.3 only in the
			// JPSC layout.
			m_pBonusMeterTilesSprite[0] = new PhantomSprite(m_pBonusMeterCrystal1Tilemap);
			m_pBonusMeterTilesSprite[1] = new PhantomSprite(m_pBonusMeterCrystal2Tilemap);
			m_pBonusMeterTilesSprite[2] = new PhantomSprite(m_pBonusMeterCrystal3Tilemap);
			m_pBonusMeterTilesSprite[3] = new PhantomSprite(m_pBonusMeter7FreeplaysTilemap);
			m_pBonusMeterTilesSprite[4] = new PhantomSprite(m_pBonusMeter10FreeplaysTilemap);
			m_pBonusMeterTilesSprite[5] = new PhantomSprite(m_pBonusMeter15FreeplaysTilemap);
			m_pBonusMeterTilesSprite[6] = new PhantomSprite(m_pBonusMeter25FreeplaysTilemap);
			m_pBonusMeterTilesSprite[7] = new PhantomSprite(m_pBonusMeter50FreeplaysTilemap);
			targetReel = 0;
			for (; targetReel < 8; targetReel++) {
				m_pBonusMeterTilesSprite[targetReel].SetFadeLevel(0f);
				if (usingJPSCFormat) {
					m_pBonusMeterTilesSprite[targetReel].SetScale(1.3f);
				}
			}
			// The y value is divided by 720 to put it on the same 0..1 scale as the other
			// positions: 219.5 / 720 ≈ 0.305 in the JPSC layout and 550.5 / 720 ≈ 0.765 otherwise.
			// x stays 0.521875 in both.
			var yValue = 219.5f;
			if (!usingJPSCFormat) {
				yValue = 550.5f;
			}
			for (targetReel = 0; targetReel < 8; targetReel++) {
				m_pBonusMeterTilesSprite[targetReel].SetMidPosition(
					0.521875f,
					yValue / 720f
				);
			}
			// The plays-left text starts empty and sits to the right of the remaining-plays
			// tilemap. The non-JPSC positions keep the same gap: 0.5601562 - 0.51953125 ≈ 0.0406,
			// and 0.7632812 - 0.72265625 ≈ 0.0406.
			m_pPlaysLeftTextSprite = new PhantomSprite(string.Empty, m_pPlaysLeftFontSCALED);
			m_pFreeSpinPlaysRemainSprite = new PhantomSprite(m_pFreeSpinPlaysRemainingTilemap);
			m_pFreeSpinPlaysRemainSprite.SetMidPosition(0.51953125f, 0.73333335f);
			m_pFreeSpinPlaysRemainSprite.SetFadeLevel(0f);
			m_pPlaysLeftTextSprite.SetMidPosition(0.5601562f, 0.73333335f);
			if (!usingJPSCFormat) {
				m_pFreeSpinPlaysRemainSprite.SetMidPosition(0.72265625f, 0.775f);
				m_pPlaysLeftTextSprite.SetMidPosition(0.7632812f, 0.775f);
			}
			// Both text sprites start empty and hidden. The credits-won scale of 2 set here is
			// replaced by 0.5 in TransitionOutOfFreeSpins before its text is filled in.
			m_pBonusTriggerFontSprite = new PhantomSprite(string.Empty, m_pBonusTriggerFont);
			m_pBonusTriggerFontSprite.SetFadeLevel(0f);
			m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 0.26944444f);
			m_pBonusCreditsWonFontSprite = new PhantomSprite(string.Empty, m_pBonusCreditsWonFont);
			m_pBonusCreditsWonFontSprite.SetFadeLevel(0f);
			m_pBonusCreditsWonFontSprite.SetScale(2f);
			m_pBonusCreditsWonFontSprite.SetMidPosition(0.5f, 0.375f);
			if (!usingJPSCFormat) {
				m_pBonusCreditsWonFontSprite.SetMidPosition(0.5f, 0.33888888f);
			}
			// The transition background is stretched differently for each layout and starts
			// hidden. UpdateGame watches its fade level to decide whether the orb pulses.
			m_pTransitionBackgroundSprite = new PhantomSprite(m_pTransitionButtonTilemap);
			if (usingJPSCFormat) {
				m_pTransitionBackgroundSprite.SetMidPosition(0.5f, 0.3888889f);
				m_pTransitionBackgroundSprite.SetXScale(0.9f);
				m_pTransitionBackgroundSprite.SetYScale(0.8333333f);
			} else {
				m_pTransitionBackgroundSprite.SetMidPosition(0.5f, 0.43333334f);
				m_pTransitionBackgroundSprite.SetXScale(1.4f);
				m_pTransitionBackgroundSprite.SetYScale(1.8f);
			}
			m_pTransitionBackgroundSprite.SetFadeLevel(0f);
			// The three particle-system sprites share one position and start invisible.
			// TransitionOutOfFreeSpins shows the credits-won one and starts its animation.
			m_pTransitionButtonSprite = new PhantomSprite(m_pStartBonusParticleSystem);
			m_pTransitionButtonSprite.SetMidPosition(0.5f, 0.39583334f);
			m_pTransitionButtonSprite.SetVisible(false);
			m_pCreditsWonButtonSprite = new PhantomSprite(m_pCreditsWonParticleSystem);
			m_pCreditsWonButtonSprite.SetMidPosition(0.5f, 0.39583334f);
			m_pCreditsWonButtonSprite.SetVisible(false);
			m_pMoreCreditsWonButtonSprite = new PhantomSprite(m_pMoreFreePlaysParticleSystem);
			m_pMoreCreditsWonButtonSprite.SetMidPosition(0.5f, 0.39583334f);
			m_pMoreCreditsWonButtonSprite.SetVisible(false);
			// One crystal animation sprite per reel, each from its own tilemap, placed by hand
			// below and fully shown.
			for (targetReel = 0; targetReel < 5; targetReel++) {
				pSprite_CrystalAnimations[targetReel] = new PhantomSprite(m_pCrystalsAnimTilemap[targetReel]);
			}
			pSprite_CrystalAnimations[0].SetMidPosition(
				0.265625f,
				0.10694444f);
			pSprite_CrystalAnimations[1].SetMidPosition(
				0.38828126f,
				0.103472225f);
			pSprite_CrystalAnimations[2].SetMidPosition(
				0.5011718f,
				0.1027778f);
			pSprite_CrystalAnimations[3].SetMidPosition(
				0.62578124f,
				0.10972222f);
			pSprite_CrystalAnimations[4].SetMidPosition(
				0.7390625f,
				0.10902778f);
			pSprite_CrystalAnimations[0].SetFadeLevel(1f);
			pSprite_CrystalAnimations[1].SetFadeLevel(1f);
			pSprite_CrystalAnimations[2].SetFadeLevel(1f);
			pSprite_CrystalAnimations[3].SetFadeLevel(1f);
			pSprite_CrystalAnimations[4].SetFadeLevel(1f);
			// Placed relative to the middle crystal (index 2), so it must come after that crystal
			// is positioned. x = 0.5011718 - 0.00390625 ≈ 0.4973 and y = 0.1027778 + 0.09861111 ≈
			// 0.2014.
			m_pCrystalFxSprite = new PhantomSprite(m_pCrystalFxTilemap);
			m_pCrystalFxSprite.SetMidPosition(
				pSprite_CrystalAnimations[2].GetMidPosition().x - 0.00390625f,
				pSprite_CrystalAnimations[2].GetMidPosition().y + 0.09861111f);
			m_pCrystalFxSprite.SetScale(0.75f);
			m_pCrystalFxSprite.SetFadeLevel(0f);
			pSprite_CF_LOGO = new PhantomSprite(m_pGameLogoTexture);
			pSprite_CF_LOGO.SetMidPosition(
				0.3203125f,
				0.7708333f);
			pSprite_CF_LOGO.SetFadeLevel(1f);
			// The four frame sprites are only moved and shown here, not created, so they must
			// already exist when this runs. All four share y 0.69722223.
			pSprite_BonusFrame.SetMidPosition(
				0.72578126f,
				0.69722223f);
			pSprite_BonusFrame.SetFadeLevel(1f);
			pSprite_TotalBetFrame.SetMidPosition(
				0.3984375f,
				0.69722223f);
			pSprite_TotalBetFrame.SetFadeLevel(1f);
			pSprite_WinFrame.SetMidPosition(
				0.71484375f,
				0.69722223f);
			pSprite_WinFrame.SetFadeLevel(1f);
			pSprite_CreditsFrame.SetMidPosition(
				0.265625f,
				0.69722223f);
			pSprite_CreditsFrame.SetFadeLevel(1f);
			pSprite_WhiteBox = new PhantomSprite(pTexture_WhiteBox);
			pSprite_WhiteBox.SetFadeLevel(0f);
			pSprite_WhiteBox.SetMidPosition(0.5f, 0.44f);
			pSprite_WhiteBox.SetXScale(0.66f);
			pSprite_WhiteBox.SetYScale(0.89f);
			pSprite_skittlesL = new PhantomSprite(pTexture_skittlesL);
			pSprite_skittlesL.SetFadeLevel(1f);
			pSprite_skittlesL.SetMidPosition(
				0.20703125f,
				0.4027778f);
			pSprite_skittlesR = new PhantomSprite(pTexture_skittlesR);
			pSprite_skittlesR.SetFadeLevel(1f);
			pSprite_skittlesR.SetMidPosition(
				0.79296875f,
				0.4027778f);
			pSprite_StartBonus_PartSys = new PhantomSprite(partSys_StartBonus);
			pSprite_StartBonus_PartSys.SetFadeLevel(1f);
			pSprite_StartBonus_PartSys.SetMidPosition(
				0.5f,
				0.5f);
			// The orb texture gets its own size arguments. It starts hidden because UpdateGame
			// fades it in and out during the bonus; the non-JPSC layout moves it higher and
			// enlarges it.
			pSprite_alphaOrb = new PhantomSprite(new PhantomTexture(t2d_alphaOrb, 0.2f, 0.35555556f));
			pSprite_alphaOrb.SetFadeLevel(0f);
			pSprite_alphaOrb.SetXScale(1f);
			pSprite_alphaOrb.SetYScale(0.95f);
			pSprite_alphaOrb.SetMidPosition(
				0.5046875f,
				0.51805556f);
			if (!usingJPSCFormat) {
				pSprite_alphaOrb.SetMidPosition(
					0.5023438f,
					0.5902778f);
				pSprite_alphaOrb.SetXScale(1.12f);
				pSprite_alphaOrb.SetYScale(1.07f);
			}
			// This overlay grid is 5 by 4 and includes symbol row 0, unlike the 5 by 3 cascade
			// grids. The first index is passed as the reel argument. Each overlay starts hidden,
			// and UpdateGame hides again any overlay whose queued actions have finished.
			for (var row = 0; row < 5; row++) {
				for (var col = 0; col < 4; col++) {
					pSprite_RegExplosionOverlay[row, col] = new PhantomSprite(m_pHiRegularPayTilemap);
					pSprite_RegExplosionOverlay[row,col].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(row, col, m_eSlotType));
					pSprite_RegExplosionOverlay[row, col].SetFadeLevel(0f);
				}
			}
			// The texture is built with a sub-rectangle of the source image, so only that region
			// is drawn at the size given.
			pSprite_LinesPlayedNoArrows =
				new PhantomSprite(
					new PhantomTexture(
						t2d_LinesPlayedNoArrows,
						0.2125f,
						0.10555556f,
						new PhantomRect(
							0.234375f,
							0.203125f,
							0.53125f,
							0.59375f
						)
					)
				);
			pSprite_LinesPlayedNoArrows.SetMidPosition(0.39609376f, 0.9458333f);
			pSprite_LinesPlayedNoArrows.SetFadeLevel(1f);
		}

		/// <summary>
		/// Calls the base setup first, then moves the big-win text only in the JPSC layout. It
		/// replaces the message-center text and the three meter texts with new objects using this
		/// game's fonts. The meter texts are only aligned here and get no anchor position.
		/// </summary>
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();
			if (usingJPSCFormat) {
				bigWinText.SetAnchorPosition(0.50039065f, 0.13333334f);
			}
			obderelMessageCenterText = new PhantomText(m_pCrystalForestMessageFont);
			obderelMessageCenterText.SetAnchorPosition(0.23828125f, 0.6888889f);
			obderelMessageCenterText.SetMiddleAligned();
			obderelMessageCenterText.SetCenterAligned();
			creditsText = new PhantomText(pFont_MeterFontsUpdated);
			creditsText.SetCenterAligned();
			creditsText.SetMiddleAligned();
			betText = new PhantomText(pFont_MeterFontsUpdated);
			betText.SetCenterAligned();
			betText.SetMiddleAligned();
			winText = new PhantomText(pFont_MeterFontsUpdated);
			winText.SetCenterAligned();
			winText.SetMiddleAligned();
		}

		/// <summary>
		/// Builds every button without calling the base version. Most buttons follow one pattern: a
		/// SlotUtilityFunctions getter fills rectangles for m_eSlotType, then a PhantomButton is
		/// built from them.
		/// </summary>
		public override void InitButtons()
		{
			ur = new OBDERELBigDashboardButton(
				obderelAtlas,
				new PhantomPoint(
					0.33046874f,
					0.77708334f
				),
				new PhantomRect(
					0.305859f,
					0.75069445f,
					0.0515625f,
					0.06388889f
				),
				new PhantomRect(
					0.2783203f,
					0.30371094f,
					0.05859375f,
					0.03515625f
				)
			);
			ur.buttonEventHandler = HandleDenomButton;
			ur.SetLabelOffset(new PhantomRect(0f, 0.025f, 0f, 0f));
			ur.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			ur.SetKeybind(KeyCode.I);
			// These out variables are reused by every later getter. Each button must therefore be
			// built straight after its own getter call, before the next getter overwrites the
			// rectangles.
			SlotUtilityFunctions.GetOBDERELCollectButtonRects(
				out var carouselDetectRectGame,
				out var idleTriggerRectGame,
				out var carouselDetectRectRect,
				out var idleTriggerRectRect,
				m_eSlotType
			);
			collectButton = new PhantomButton(carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselDetectRectRect,
				idleTriggerRectRect
			);
			collectButton.buttonEventHandler = HandleCashOutButtonEvent;
			collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			collectButton.SetKeybind(KeyCode.C);
			SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(
				out carouselDetectRectGame,
				out idleTriggerRectGame,
				out carouselDetectRectRect,
				out idleTriggerRectRect,
				m_eSlotType
			);
			creditsPerLineMinusButton = new PhantomButton(
				carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselDetectRectRect,
				idleTriggerRectRect
			);
			// The minus button gets sounds but no keybind; the plus button below is bound to N.
			creditsPerLineMinusButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
			creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			
			SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(
				out carouselDetectRectGame,
				out idleTriggerRectGame,
				out carouselDetectRectRect,
				out idleTriggerRectRect,
				m_eSlotType
			);
			
			creditsPerLinePlusButton = new PhantomButton(
				carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselDetectRectRect,
				idleTriggerRectRect
			);

			creditsPerLinePlusButton.buttonEventHandler = HandleBetPerLineButtonEvent;
			creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			creditsPerLinePlusButton.SetKeybind(KeyCode.N);
			
			decreaseBetButton = new OBDERELSmallDashboardButton(
				obderelAtlas,
				new PhantomPoint(
					0.5328125f,
					0.8055556f
				),
				new PhantomRect(
					0.528125f,
					0.7916667f,
					0.01015625f,
					0.027777778f
				),
				new PhantomRect(
					0.29492188f,
					0.34765625f,
					0.0126953125f,
					0.01953125f
				)
			);
			// The small decrease and increase bet buttons get a handler only, with no sounds or
			// keybind.
			decreaseBetButton.buttonEventHandler = HandleDecreaseBetButton;
			
			increaseBetButton = new OBDERELSmallDashboardButton(
				obderelAtlas,
				new PhantomPoint(0.61640626f, 0.8055556f),
				new PhantomRect(
					0.6117188f,
					0.7888889f,
					0.01015625f,
					0.027777778f),
				new PhantomRect(
					0.2783203f,
					0.34765625f,
					0.0126953125f,
					0.01953125f)
			);
			increaseBetButton.buttonEventHandler = HandleIncreaseBetButton;
			
			menuButton = new OBDERELBigDashboardButton(
				obderelAtlas,
				new PhantomPoint(0.25546876f, 0.77708334f),
				new PhantomRect(
					0.23085937f,
					0.75069445f,
					0.0515625f,
					0.06388889f
				),
				new PhantomRect(
					0.27734375f,
					0.25390625f,
					0.064453125f,
					0.044921875f
				)
			);
			menuButton.buttonEventHandler = HandleMenuButton;
			menuButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			menuButton.SetKeybind(KeyCode.Period);
			// The max-bet, play and repeat-bet getters return one more rectangle, so these three
			// buttons use the six-argument constructor.
			SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(
				out carouselDetectRectGame,
				out idleTriggerRectGame,
				out var carouselTriggerRect,
				out carouselDetectRectRect,
				out idleTriggerRectRect,
				m_eSlotType
			);
			obderelMaxBetButton = new PhantomButton(
				carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselTriggerRect,
				carouselDetectRectRect,
				idleTriggerRectRect
			);
			// Max bet, play and repeat bet share this handler and the Space keybind.
			// SetCaseButtonsEnabled chooses which of the three is visible and enabled.
			obderelMaxBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelMaxBetButton.SetKeybind(KeyCode.Space);
			SlotUtilityFunctions.GetOBDERELPlayButtonRects(
				out carouselDetectRectGame,
				out idleTriggerRectGame,
				out carouselTriggerRect,
				out carouselDetectRectRect,
				out idleTriggerRectRect,
				m_eSlotType
			);
			obderelPlayButton = new PhantomButton(
				carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselTriggerRect,
				carouselDetectRectRect,
				idleTriggerRectRect
			);
			obderelPlayButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelPlayButton.SetKeybind(KeyCode.Space);
			SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(
				out carouselDetectRectGame,
				out idleTriggerRectGame,
				out carouselTriggerRect,
				out carouselDetectRectRect,
				out idleTriggerRectRect,
				m_eSlotType
			);
			obderelRepeatBetButton = new PhantomButton(
				carouselDetectRectGame,
				idleTriggerRectGame,
				obderelAtlas,
				carouselTriggerRect,
				carouselDetectRectRect,
				idleTriggerRectRect);
			obderelRepeatBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelRepeatBetButton.SetKeybind(KeyCode.Space);
			// The toggle has one rectangle for both areas and no textures; the null casts select
			// the texture overload of the constructor.
			winAreaCreditsOrCashToggleButton = new PhantomButton(winAreaCashCreditsToggleRect, winAreaCashCreditsToggleRect, (PhantomTexture) null, (PhantomTexture) null, (PhantomTexture) null, (PhantomTexture) null);
			winAreaCreditsOrCashToggleButton.buttonEventHandler = HandleCreditsOrCashButtonEvent;

			// The help and max-bet buttons are built with identical rectangles. The SetMidPosition
			// calls at the end move each button onto its own point.
			var helpOffset = new PhantomPoint(0.240625f, 0.80277777f);
			var maxOffset = new PhantomPoint(0.7265625f, 0.7638889f);
			var denomOffset = new PhantomPoint(0.30546874f, 0.7888889f);

			button_helpCF = new PhantomButton(
				new PhantomRect(
					0.0325f,
					0.88166666f,
					0.13125f,
					0.09833334f),
				new PhantomRect(
					0.0325f,
					0.88166666f,
					0.13125f,
					0.09833334f),
			m_pHelpPageButtonTexture[0],
					m_pHelpPageButtonTexture[1],
					m_pHelpPageButtonTexture[2],
					m_pHelpPageButtonTexture[3]
			);

			button_maxBetCF = new PhantomButton(
				new PhantomRect(
					0.0325f,
					0.88166666f,
					0.13125f,
					0.09833334f),
				new PhantomRect(
					0.0325f,
					0.88166666f,
					0.13125f,
					0.09833334f),
				m_pMaxBetButtonTexture[0],
				m_pMaxBetButtonTexture[1],
				m_pMaxBetButtonTexture[2],
				m_pMaxBetButtonTexture[3]
			);
			button_maxBetCF.buttonEventHandler = HandleMaxBetButtonEvent;

			button_denomCF = new PhantomButton(
				new PhantomRect(
					0.5f,
					0.88166666f,
					0.075f,
					0.09833334f),
				new PhantomRect(
					0.5f,
					0.88166666f,
					0.075f,
					0.09833334f),
				m_pChangeDenomButtonTexture[0],
				m_pChangeDenomButtonTexture[1],
				m_pChangeDenomButtonTexture[2],
				m_pChangeDenomButtonTexture[3]
			);

			button_helpCF.SetMidPosition(helpOffset);
			button_maxBetCF.SetMidPosition(maxOffset);
			button_denomCF.SetMidPosition(denomOffset);
		}

		/// <summary>
		/// Updates the collect, plus, max-bet, play and minus buttons. The repeat-bet button is
		/// updated only when drawDenom is set and the denomination is not fixed at one cent. The
		/// reel-plate buttons come last.
		/// </summary>
		public override void UpdateButtons()
		{
			collectButton.Update();
			creditsPerLinePlusButton.Update();

			obderelMaxBetButton.Update();
			if (drawDenom && !denomFixedAtOneCent) {
				obderelRepeatBetButton.Update();
			}
			obderelPlayButton.Update();
			creditsPerLineMinusButton.Update();
			UpdateReelPlateButtons();
		}

		/// <summary>
		/// Updates the menu button and the three reel-plate buttons. UpdateButtons calls this after
		/// the case buttons.
		/// </summary>
		public override void UpdateReelPlateButtons()
		{
			menuButton.Update();
			button_helpCF.Update();
			button_maxBetCF.Update();
			button_denomCF.Update();
		}

		/// <summary>
		/// State 0 shows max bet, 1 shows play and 2 shows repeat bet. The shown button takes
		/// bEnabled; the other two are disabled and hidden. Any other state leaves all three
		/// unchanged. For example, state 1 with bEnabled false shows the play button but disables
		/// it.
		/// </summary>
		protected override void SetCaseButtonsEnabled(bool bEnabled) {
			if (m_iMaxRepeatPlayState == 0) {
				obderelMaxBetButton.SetEnabled(bEnabled);
				obderelMaxBetButton.SetVisible(true);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			} else if (m_iMaxRepeatPlayState == 1) {
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(bEnabled);
				obderelPlayButton.SetVisible(true);
			} else if (m_iMaxRepeatPlayState == 2) {
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(bEnabled);
				obderelRepeatBetButton.SetVisible(true);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			}

			// These three follow bInputDisabled and ignore bEnabled.
			collectButton.SetEnabled(!bInputDisabled);
			creditsPerLineMinusButton.SetEnabled(!bInputDisabled);
			creditsPerLinePlusButton.SetEnabled(!bInputDisabled);
		}

		/// <summary>
		/// Fades out the remaining-plays sprite over 1000 ms and writes the free-spin win into the
		/// credits-won text at half scale. Without insta spins it also shows that text, holds it
		/// with a 3000 ms action, starts the credits-won particles and tally sound, and fades the
		/// out-bonus sprite over 1000 ms starting 3000 ms from now. The base transition runs last.
		/// </summary>
		public override void TransitionOutOfFreeSpins() {
			m_pFreeSpinPlaysRemainSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 1000f);
			m_pBonusCreditsWonFontSprite.SetScale(0.5f);
			m_pBonusCreditsWonFontSprite.SetText(
				PhantomSlotUtil.GetCreditsString(
					m_i64FreeSpinWinAmount,
					m_eCurrentDenomination,
					!SlotGame.CONFIG_usingCredits,
					false,
					SlotGame.CONFIG_usingCredits,
					m_iBetPerLine));
			if (!bInstaSpinsEnabled) {
				m_pBonusCreditsWonFontSprite.SetFadeLevel(1f);
				// UpdateTransitionOutOfFreeSpinMode also waits for this sprite's ActionsComplete,
				// so this queued action works together with its 3000 ms timer.
				m_pBonusCreditsWonFontSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 3000f);
				m_pCreditsWonButtonSprite.SetVisible(true);
				m_pCreditsWonButtonSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				cf_end_tallyPhantomSample.Play();
				m_pTransitionOutBonusSprite.SetVisible(true);
				m_pTransitionOutBonusSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 3000f, 1f, 0f, 1000f);
			}
			base.TransitionOutOfFreeSpins();
		}
		/// <summary>
		/// Waits until more than 3000 ms have passed since m_fStateUpdateTimer (10 ms with insta
		/// spins) and the credits-won sprite has finished its actions. For example, with the timer
		/// at 50,000 ms it finishes on the first call after 53,000 ms.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode() {
			var targetTimer = 3000f;
			if (bInstaSpinsEnabled) {
				targetTimer = 10f;
			}
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > targetTimer
				&& m_pBonusCreditsWonFontSprite.ActionsComplete()) {
				m_pBonusCreditsWonFontSprite.SetFadeLevel(0f);
				m_bDoingFreeSpins = false;
				AdjustFreeSpinStats();
				// The free-spin win is broadcast after AdjustFreeSpinStats and before the payout
				// and win amounts are zeroed. The denomination is cast to int for the event.
				SlotEventDispatcher.Broadcast(
					new SlotEventFreeSpinsEnded(
						m_i64FreeSpinWinAmount,
						(int) m_eCurrentDenomination,
						bDreamWorld,
						m_iLastFreeSpinsID)
					);
				ClearWinningLines();
				InitReelProbs();
				RestoreSavedReels();
				SetReelsToFadeIn(1000f);
				m_i64CreditsToPayout = 0L;
				m_iWinAmount = 0L;
				StopFreeSpinMusic();
				// Puts the cascade sprites back on symbol rows 1..3 with their tiles, replacing
				// the negative y positions set at init.
				for (var j = 0; j < 5; j++) {
					for (var k = 0; k < 3; k++) {
						m_pCascadeSymbolSprite[j, k].SetFadeLevel(1f);
						m_pCascadeSymbolSprite[j, k].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(j, k + 1, m_eSlotType));
						m_pCascadeSymbolSprite[j, k].SetCurrentTile(GetCascadeSymbolTile(j, k + 1));
					}
				}
				// Clears the paid-out flag before CheckPayoutStatus runs, which is the last step
				// of the exit.
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}
		/// <summary>
		/// Paychart indexes 0..4 each draw one image at the same point; any other index draws
		/// nothing.
		/// </summary>
		public override void RenderPaycharts() {
			if (m_iCurrentPaychartIndex == 0) {
				payglass1Drawable.DrawMidXY(0.5f, 0.43f, null);
			} else if (m_iCurrentPaychartIndex == 1) {
				payglass2Drawable.DrawMidXY(0.5f, 0.43f, null);
			} else if (m_iCurrentPaychartIndex == 2) {
				payglass3Drawable.DrawMidXY(0.5f, 0.43f, null);
			} else if (m_iCurrentPaychartIndex == 3) {
				payglass4Drawable.DrawMidXY(0.5f, 0.43f, null);
			} else if (m_iCurrentPaychartIndex == 4) {
				payglass5Drawable.DrawMidXY(0.5f, 0.43f, null);
			}
		}
		/// <summary>
		/// Does nothing with insta spins. Otherwise it sets every symbol to IDLE and then animates
		/// only the current winning line; an index out of range leaves all symbols idle.
		/// </summary>
		public override void SetAllWinningSymbolsToAnimate() {
			if (bInstaSpinsEnabled) {
				return;
			}
			SetAllSymbolsState(SymbolStates.IDLE);
			if (m_iCurrentWinningLineIndex >= 0 && m_iCurrentWinningLineIndex < currentWinningLines.Size()) {
				var workingWinningLine = currentWinningLines[m_iCurrentWinningLineIndex];
				if (workingWinningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
					// Looks at the first winningSymbolCount reels and reads each reel's row from
					// the payline shape. For example, a count of 3 checks reels 0, 1 and 2. A
					// symbol animates if it matches the winning type or is wild.
					for (var i = 0; i < workingWinningLine.winningSymbolCount; i++) {
						var currentSymbolPosition = SlotUtilityFunctions.GetPaylineShape(workingWinningLine.paylineIndex, m_eSlotType)
							.paylineIndexes[i];
						if (workingWinningLine.IsWinningSymbolType(slotReels[i].GetReelSymbol(currentSymbolPosition)) || SymbolIsWild(slotReels[i].GetReelSymbol(currentSymbolPosition))) {
							slotReels[i].SetSymbolToAnimate(currentSymbolPosition);
						}
					}
				} else if (workingWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
					// A specific-symbols win animates each listed reel and row as given, without
					// checking the symbol.
					for (var j = 0; j < workingWinningLine.symbolsOfInterest.Size(); j++) {
						var symbolShapePosition = workingWinningLine.symbolsOfInterest[j];
						slotReels[symbolShapePosition.reel].SetSymbolToAnimate(symbolShapePosition.row);
					}
				}
			}
		}
		/// <summary>
		/// Runs the base update, then hides explosion overlays whose actions have finished and
		/// drives the bonus orb pulse.
		/// </summary>
		public override void UpdateGame() {
			base.UpdateGame();
			for (var i = 0; i < 5; i++) {
				for (var j = 0; j < 4; j++) {
					if (pSprite_RegExplosionOverlay[i, j].ActionsComplete()) {
						pSprite_RegExplosionOverlay[i, j].SetFadeLevel(0f);
					}
				}
			}
			// While in DOING_BONUS with the transition background fully faded in, an idle orb gets
			// a fade from 0 to 0.4 over 500 ms, then back to 0 over the next 500 ms. This repeats
			// as a one-second pulse. When the background is below full fade the orb is hidden; in
			// any other case the orb is left alone.
			if (m_eGameState == GameStates.DOING_BONUS &&
				m_pTransitionBackgroundSprite.GetFadeLevel() == 1f) {
				var prevTime = PhantomUtil.PhantomGetTimeMS();
				if (pSprite_alphaOrb.ActionsComplete()) {
					pSprite_alphaOrb.SetVisible(true);
					pSprite_alphaOrb.QueueFade(prevTime, 0f, 0.4f, 500f);
					prevTime += 500f;
					pSprite_alphaOrb.QueueFade(prevTime, 0.4f, 0f, 500f);
				}
			} else if (m_pTransitionBackgroundSprite.GetFadeLevel() < 1f) {
				pSprite_alphaOrb.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Adds nothing to the base drawing.
		/// </summary>
		public override void Draw() {
			base.Draw();
		}
	}
}
