/*
 * Builds the sprites for one slot game's bonus features, overlays, banners and tally screens, and
 * sets up its infotext, on top of the HydraReelSlotGame base setup. InitPhantomSprites calls the
 * base version first. It then takes layout points and rectangles from the asset map's coordinate
 * loader and from the first reel set's clip rectangle, and creates each sprite at a fixed
 * position, most of them at fade level zero. Several arrays are sized from the reel count,
 * nMicSpins, nDrawingPickemCount and nPickupPickemCount, so those values must be set before this
 * runs. Two helpers turn pickup button indexes into coordinate indexes, and
 * ResetUnderlayScalesToSmallSize restores the underlay scale set here.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Titanic
{
	public partial class TitanicSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Runs the base sprite setup first and then assigns this game's sprite fields. Several
		/// sprites are created without an image and get one later, and feature code is expected to
		/// raise the fade level from the zero set here.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// Every numeric argument passed to GetMidPoint or GetRect below is an index into this
			// coordinate table. Text sprites usually take their mid point and their width limit
			// from the same index, so the text is centred in that rect and kept within its width.
			CoordLoader _CoordLoader = (pAssetMap_Titanic.pCoords);
			// Only reel set 0 is used, for the reel clip rectangle, the reel count and each
			// per-reel position.
			HydraReelSet _HydraReelSet = pListReelSets.At(0);
			int _Count;
			// Pixel size of the coloured box texture, used below as the divisor that turns the
			// reel rectangle into a scale factor.
			PhantomPoint ptPixels = new PhantomPoint(
				assetMap_HydraBase.pTexture_coloredBox.GetWidth(),
				assetMap_HydraBase.pTexture_coloredBox.GetHeight());
			pRect_Reels = _HydraReelSet.GetClipRect();
			// Scale that stretches the box texture over the reel area. For example, a reel rect
			// 0.6 wide and a 4-pixel-wide texture give an x scale of 0.6 / 4 = 0.15; the height is
			// handled the same way, independently.
			pVector_OverlayScaleToReels = new PhantomPoint(pRect_Reels.w / ptPixels.x, pRect_Reels.h / ptPixels.y);
			// Fixed screen scale; unlike the reel scale, it is not derived from the texture size.
			pVector_OverlayScaleToScreen = new PhantomPoint(20.00f, 20.00f);
			
			pSprite_MiniJackpotValueText = new PhantomSprite();
			pSprite_MiniJackpotValueText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_JDFPrize);
			pSprite_MiniJackpotValueText.SetMidPosition(_CoordLoader.GetMidPoint(8));
			// 300/114 is 1/0.38, so the width limit is the rect width divided by the 0.38 scale
			// set next. For a rect 0.114 wide the limit is 0.3, and 0.3 at scale 0.38 is again
			// 0.114 on screen.
			pSprite_MiniJackpotValueText.SetDrawWithinWidth((_CoordLoader.GetRect(8).w*300/114));
			pSprite_MiniJackpotValueText.SetScale(.38f);
			
			pSprite_MaxiJackpotValueText = new PhantomSprite();
			pSprite_MaxiJackpotValueText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_JDFPrize);
			pSprite_MaxiJackpotValueText.SetMidPosition(_CoordLoader.GetMidPoint(9));
			pSprite_MaxiJackpotValueText.SetDrawWithinWidth((_CoordLoader.GetRect(9).w*300/114));
			pSprite_MaxiJackpotValueText.SetScale(.38f);
			
			// Only the fade level is set here; this sprite gets no image in this method.
			pSprite_M_ScatteredWildsOverlay = new PhantomSprite();
			pSprite_M_ScatteredWildsOverlay.SetFadeLevel(0.00f);
			pSprite_M_BlackOverlay = new PhantomSprite();
			pSprite_M_BlackOverlay.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_M_BlackOverlay.SetMidPosition(pRect_Reels.Center());
			// The black overlay is the coloured box texture centred on the reels, so the reel
			// scale computed above is what makes it cover them.
			pSprite_M_BlackOverlay.SetFadeLevel(0.00f);
			// Called only after the black and scattered wilds overlay sprites exist, so this call
			// must stay below their creation.
			ScaleMysteryFeatureOverlayTo(pVector_OverlayScaleToReels);
			pSprite_M_FullReelWildsReelplate = new PhantomSprite();
			pSprite_M_FullReelWildsReelplate.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_DRFReelPlate);
			pSprite_M_FullReelWildsReelplate.SetMidPosition(GetReelPlateDrawRect().Center());
			pSprite_M_FullReelWildsReelplate.SetFadeLevel(0.00f);
			pSprite_M_FullReelWildsReelplate.SetScale(4f/3f);
			// The three per-reel overlay arrays each have one sprite per reel of reel set 0. Each
			// sprite gets its own Clone() of the animation instead of sharing one instance.
			pSprites_M_FullReelWildsOverlaysPassing = new PhantomSprite[_HydraReelSet.GetNumberOfReels()];
			for (_Count = 0; _Count < pSprites_M_FullReelWildsOverlaysPassing.Length; _Count++)
			{
				pSprites_M_FullReelWildsOverlaysPassing[_Count] = new PhantomSprite();
				pSprites_M_FullReelWildsOverlaysPassing[_Count].CreateFromAnimatingTileMap(pAssetMap_Titanic.pAnim_DRWildPass.Clone());
				// Reel _Count of reel set 0 gives the centre, so overlay i sits over reel i.
				pSprites_M_FullReelWildsOverlaysPassing[_Count].SetMidPosition(GetClipRectForReel(0, _Count).Center());
				pSprites_M_FullReelWildsOverlaysPassing[_Count].SetFadeLevel(0.00f);
				// Passing and landing overlays are drawn at scale 2, while the full reel wild
				// overlays below use 4/3.
				pSprites_M_FullReelWildsOverlaysPassing[_Count].SetScale(2.00f);
			}
			pSprites_M_FullReelWildsOverlaysLanding = new PhantomSprite[_HydraReelSet.GetNumberOfReels()];
			for (_Count = 0; _Count < pSprites_M_FullReelWildsOverlaysLanding.Length; _Count++)
			{
				pSprites_M_FullReelWildsOverlaysLanding[_Count] = new PhantomSprite();
				pSprites_M_FullReelWildsOverlaysLanding[_Count].CreateFromAnimatingTileMap(pAssetMap_Titanic.pAnim_DRWildLand.Clone());
				pSprites_M_FullReelWildsOverlaysLanding[_Count].SetMidPosition(GetClipRectForReel(0, _Count).Center());
				pSprites_M_FullReelWildsOverlaysLanding[_Count].SetFadeLevel(0.00f);
				pSprites_M_FullReelWildsOverlaysLanding[_Count].SetScale(2.00f);
			}
			pSprites_M_FullReelWildsOverlays = new PhantomSprite[_HydraReelSet.GetNumberOfReels()];
			for (_Count = 0; _Count < pSprites_M_FullReelWildsOverlays.Length; _Count++)
			{
				pSprites_M_FullReelWildsOverlays[_Count] = new PhantomSprite();
				pSprites_M_FullReelWildsOverlays[_Count].CreateFromAnimatingTileMap(pAssetMap_Titanic.pAnim_DRWild.Clone());
				pSprites_M_FullReelWildsOverlays[_Count].SetMidPosition(GetClipRectForReel(0, _Count).Center());
				pSprites_M_FullReelWildsOverlays[_Count].SetFadeLevel(0.00f);
				pSprites_M_FullReelWildsOverlays[_Count].SetScale(4f/3f);
			}
			pSprite_M_MysteryFeatureBanner = new PhantomSprite();
			pSprite_M_MysteryFeatureBanner.CreateFromTileMap(pAssetMap_Titanic.pTileMap_MysteryFeatureText);
			pSprite_M_MysteryFeatureBanner.SetMidPosition(_CoordLoader.GetMidPoint(59));
			pSprite_M_MysteryFeatureBanner.SetFadeLevel(0.00f);
			
			// Three cover-up sprites at coordinates 50, 51 and 52.
			pSprites_CoverUps = new PhantomSprite[3];
			for (_Count = 0; _Count < pSprites_CoverUps.Length; _Count++)
			{
				pSprites_CoverUps[_Count] = new PhantomSprite();
				pSprites_CoverUps[_Count].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_BlackCoverUp);
				pSprites_CoverUps[_Count].SetMidPosition(_CoordLoader.GetMidPoint(50 + _Count));
				pSprites_CoverUps[_Count].SetFadeLevel(0f);
			}
			pSprite_M_JackpotPickemPickOne = new PhantomSprite();
			pSprite_M_JackpotPickemPickOne.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_MJPPickOneText);
			// The pick-one text and the you-won text share coordinate 49, so they occupy the same
			// spot.
			pSprite_M_JackpotPickemPickOne.SetMidPosition(_CoordLoader.GetMidPoint(49));
			pSprite_M_JackpotPickemPickOne.SetFadeLevel(0.00f);
			pSprite_M_JackpotPickemYouWon = new PhantomSprite();
			pSprite_M_JackpotPickemYouWon.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_MJPYouWonText);
			pSprite_M_JackpotPickemYouWon.SetMidPosition(_CoordLoader.GetMidPoint(49));
			pSprite_M_JackpotPickemYouWon.SetFadeLevel(0.00f);
			pSprite_M_JackpotPickemExitPic = new PhantomSprite();
			pSprite_M_JackpotPickemExitPic.CreateFromTileMap(pAssetMap_Titanic.pTileMap_JackpotAwardScreen);
			// Centred on the same reel clip rectangle that was stored in pRect_Reels above.
			pSprite_M_JackpotPickemExitPic.SetMidPosition(_HydraReelSet.GetClipRect().Center());
			pSprite_M_JackpotPickemExitPic.SetFadeLevel(0.00f);
			
			pSprite_ScatteredWildsOverlay = new PhantomSprite();
			// Unlike the other sprites, this one is created from a movie file rather than from an
			// asset map texture. It is centred on the reels at scale 1.
			pSprite_ScatteredWildsOverlay.CreateFromMovieClip("MysteryWildReelsAnim.ogv",0,16f,1280,720);
			pSprite_ScatteredWildsOverlay.SetScale(1.00f);
			pSprite_ScatteredWildsOverlay.SetMidPosition(pRect_Reels.Center());
			pSprite_ScatteredWildsOverlay.SetFadeLevel(0.00f);
			
			pSprite_DrawingBackground = new PhantomSprite();
			pSprite_DrawingBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_DrawingFeatureReelPlate);
			pSprite_DrawingBackground.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_DrawingBackground.SetFadeLevel(0.00f);
			// Three drawing prizes. Pictures and their unwon versions share coordinates 18 to 20,
			// frames use 21 to 23, and the prize text below uses 24 to 26.
			pSprites_DrawingPictures = new PhantomSprite[3];
			pSprites_DrawingPictureUnwon = new PhantomSprite[3];
			pSprites_DrawingFrames = new PhantomSprite[3];
			pSprites_Checkmarks = new PhantomSprite[3][];
			for (_Count = 0; _Count < pSprites_DrawingPictures.Length; _Count++)
			{
				pSprites_DrawingPictures[_Count] = new PhantomSprite();
				pSprites_DrawingPictures[_Count].SetMidPosition(_CoordLoader.GetMidPoint(18 + _Count));
				pSprites_DrawingPictures[_Count].SetFadeLevel(0.00f);
				pSprites_DrawingPictureUnwon[_Count] = new PhantomSprite();
				pSprites_DrawingPictureUnwon[_Count].SetMidPosition(_CoordLoader.GetMidPoint(18 + _Count));
				pSprites_DrawingPictureUnwon[_Count].SetFadeLevel(0.00f);
				pSprites_DrawingFrames[_Count] = new PhantomSprite();
				pSprites_DrawingFrames[_Count].SetMidPosition(_CoordLoader.GetMidPoint(21 + _Count));
				pSprites_DrawingFrames[_Count].SetFadeLevel(0.00f);
				// Frames get their texture inside the loop. The picture and unwon sprites are only
				// positioned here and get their textures after the prize text loop.
				pSprites_DrawingFrames[_Count].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeFrame);
				pSprites_Checkmarks[_Count] = new PhantomSprite[3];
				for (int nSquare = 0; nSquare < pSprites_Checkmarks[_Count].Length; nSquare++)
				{
					// Flattens (prize, square) into one index so each prize has three checkmarks.
					// Prize 1, square 2 gives 1*3+2 = 5, which is coordinate 43; the nine
					// checkmarks span coordinates 38 to 46.
					int iCoordSprite = ((_Count * 3) + nSquare);
					pSprites_Checkmarks[_Count][nSquare] = new PhantomSprite();
					pSprites_Checkmarks[_Count][nSquare].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_CheckMark);
					pSprites_Checkmarks[_Count][nSquare].SetFadeLevel(0.00f);
					pSprites_Checkmarks[_Count][nSquare].SetMidPosition(_CoordLoader.GetMidPoint(38 + iCoordSprite));
				}
			}
			// One blob, one text and one cheat text per entry, nMicSpins in all. An empty array is
			// valid when nMicSpins is zero.
			pSprites_SafeCreditBlobs = new PhantomSprite[nMicSpins];
			pSprites_SafeCreditText = new PhantomSprite[nMicSpins];
			pSprites_CheatSafeCreditText = new PhantomSprite[nMicSpins];
			for (_Count = 0; _Count < pSprites_SafeCreditBlobs.Length; _Count++)
			{
				pSprites_SafeCreditBlobs[_Count] = new PhantomSprite();
				pSprites_SafeCreditBlobs[_Count].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_CreditBlur);
				// Blobs take the even offset and texts the odd offset of each coordinate pair.
				// Entry 2 puts its blob at coordinate 87 and its text at 88.
				pSprites_SafeCreditBlobs[_Count].SetMidPosition(_CoordLoader.GetMidPoint(83 + (2 * _Count)));
				pSprites_SafeCreditBlobs[_Count].SetFadeLevel(0.00f);
				
				pSprites_SafeCreditText[_Count] = new PhantomSprite();
				pSprites_SafeCreditText[_Count].CreateFromText(string.Empty, pAssetMap_Titanic.pFont_MICClockCredits);
				pSprites_SafeCreditText[_Count].SetMidPosition(_CoordLoader.GetMidPoint(84 + (2 * _Count)));
				// This width limit is the plain rect width, not divided by the 0.8 scale.
				pSprites_SafeCreditText[_Count].SetDrawWithinWidth(_CoordLoader.GetRect(84 + (2 * _Count)).w);
				pSprites_SafeCreditText[_Count].SetFadeLevel(0.00f);
				pSprites_SafeCreditText[_Count].SetScale(0.80f);
				
				pSprites_CheatSafeCreditText[_Count] = new PhantomSprite();
				pSprites_CheatSafeCreditText[_Count].CreateFromText(string.Empty, pAssetMap_Titanic.pFont_MICClockCredits);
				// The cheat text copies the real credit text's font, position, width and scale, so
				// the two draw in exactly the same place.
				pSprites_CheatSafeCreditText[_Count].SetMidPosition(_CoordLoader.GetMidPoint(84 + (2 * _Count)));
				pSprites_CheatSafeCreditText[_Count].SetDrawWithinWidth(_CoordLoader.GetRect(84 + (2 * _Count)).w);
				pSprites_CheatSafeCreditText[_Count].SetFadeLevel(0.00f);
				pSprites_CheatSafeCreditText[_Count].SetScale(0.80f);
			}

			pSprite_PickupBackground = new PhantomSprite();
			pSprite_PickupBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PickUpFeatureReelPlate);
			pSprite_PickupBackground.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_PickupBackground.SetFadeLevel(0.00f);
			
			pSprite_PickUpSelectionFrame = new PhantomSprite();
			pSprite_PickUpSelectionFrame.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_LevelBar);
			pSprite_PickUpSelectionFrame.SetMidPosition(_CoordLoader.GetMidPoint(201));
			pSprite_PickUpSelectionFrame.SetFadeLevel(0.00f);
			// Underlays get no image here. They start at scale 0.6256, the same constant
			// ResetUnderlayScalesToSmallSize uses, and take coordinates 28 onward, one per pickem
			// entry.
			pSprites_DrawingPickemUnderlays = new PhantomSprite[nDrawingPickemCount];
			for (_Count = 0; _Count < pSprites_DrawingPickemUnderlays.Length; _Count++)
			{
				pSprites_DrawingPickemUnderlays[_Count] = new PhantomSprite();
				pSprites_DrawingPickemUnderlays[_Count].SetScale(.6256f);
				pSprites_DrawingPickemUnderlays[_Count].SetFadeLevel(0.00f);
				pSprites_DrawingPickemUnderlays[_Count].SetMidPosition(_CoordLoader.GetMidPoint(28 + _Count));
			}
			pSprites_DrawingPrizeText = new PhantomSprite[3];
			for (_Count = 0; _Count < pSprites_DrawingPrizeText.Length; _Count++)
			{
				pSprites_DrawingPrizeText[_Count] = new PhantomSprite();
				pSprites_DrawingPrizeText[_Count].CreateFromText(string.Empty, pAssetMap_Titanic.pFont_JDFPrize);
				pSprites_DrawingPrizeText[_Count].SetMidPosition(_CoordLoader.GetMidPoint(24 + _Count));
				pSprites_DrawingPrizeText[_Count].SetDrawWithinWidth(_CoordLoader.GetRect(24 + _Count).w);
				pSprites_DrawingPrizeText[_Count].SetFadeLevel(0.00f);
			}
			// Index order ties each picture to its position. 0, 1 and 2 are hands, ladies and
			// rose, and each unwon sprite at the same index gets the matching dark texture.
			pSprites_DrawingPictures[0].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingHands);
			pSprites_DrawingPictures[1].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingLadies);
			pSprites_DrawingPictures[2].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingRose);
			pSprites_DrawingPictureUnwon[0].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingHandsDark);
			pSprites_DrawingPictureUnwon[1].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingLadiesDark);
			pSprites_DrawingPictureUnwon[2].CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PrizeDrawingRoseDark);
			pSprite_ScratchTillYouMatch = new PhantomSprite();
			pSprite_ScratchTillYouMatch.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_ScratchTillYouMatchText);
			pSprite_ScratchTillYouMatch.SetFadeLevel(0.00f);
			pSprite_ScratchTillYouMatch.SetMidPosition(_CoordLoader.GetMidPoint(27));
			pSprite_DrawingTally = new PhantomSprite();
			pSprite_DrawingTally.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_JDFTallyBackground);
			pSprite_DrawingTally.SetFadeLevel(0.00f);
			pSprite_DrawingTally.SetMidPosition(_CoordLoader.GetMidPoint(47));
			pSprite_DrawingTallyText = new PhantomSprite();
			pSprite_DrawingTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_JDFTally);
			pSprite_DrawingTallyText.SetFadeLevel(0.00f);
			pSprite_DrawingTallyText.SetMidPosition(_CoordLoader.GetMidPoint(48));
			pSprite_DrawingTallyText.SetDrawWithinWidth(_CoordLoader.GetRect(48).w);
			pSprite_WheelBonusBackground = new PhantomSprite();
			pSprite_WheelBonusBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_WheelReelPlate);
			pSprite_WheelBonusBackground.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_WheelBonusBackground.SetFadeLevel(0.00f);
			pSprite_WheelTouchToSpin = new PhantomSprite();
			pSprite_WheelTouchToSpin.CreateFromAnimatingTileMap(pAssetMap_Titanic.pAEComp_TouchToSpin);
			pSprite_WheelTouchToSpin.SetMidPosition(_CoordLoader.GetMidPoint(64));
			pSprite_WheelTouchToSpin.SetFadeLevel(0.00f);
			pSprite_WheelTallyBackground = new PhantomSprite();
			pSprite_WheelTallyBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_WheelTallyScreen);
			pSprite_WheelTallyBackground.SetFadeLevel(0.00f);
			pSprite_WheelTallyBackground.SetMidPosition(_CoordLoader.GetMidPoint(68));
			pSprite_WheelTallyText = new PhantomSprite();
			pSprite_WheelTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_WheelTally);
			pSprite_WheelTallyText.SetFadeLevel(0.00f);
			pSprite_WheelTallyText.SetScale(0.75f);
			pSprite_WheelTallyText.SetMidPosition(_CoordLoader.GetMidPoint(67));
			pSprite_WheelTallyText.SetDrawWithinWidth(_CoordLoader.GetRect(67).w);
			pSprite_WheelBonusStick = new PhantomSprite();
			pSprite_WheelBonusStick.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_WheelSpinner);
			pSprite_WheelBonusStick.SetMidPosition(_CoordLoader.GetMidPoint(63));
			pSprite_WheelBonusStick.SetFadeLevel(0.00f);
			pSprite_OverlayMovie = new PhantomSprite();
			// The overlay movie is only positioned here. It gets no content and no fade level in
			// this method.
			pSprite_OverlayMovie.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_SafeBackground = new PhantomSprite();
			pSprite_SafeBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SafeFeatureReelPlate);
			pSprite_SafeBackground.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_SafeBackground.SetFadeLevel(0.00f);
			pSprite_SafeMultiplierBackground = new PhantomSprite();
			pSprite_SafeMultiplierBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SafePickItemReelPlate);
			pSprite_SafeMultiplierBackground.SetMidPosition(_CoordLoader.GetMidPoint(103));
			pSprite_SafeMultiplierBackground.SetFadeLevel(0.00f);
			
			// Second sprite built from the same texture and coordinate 103 as the safe multiplier
			// background, so the two can be faded separately.
			pSprite_HackyButtonFadeUsingMultiplierBackground = new PhantomSprite();
			pSprite_HackyButtonFadeUsingMultiplierBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SafePickItemReelPlate);
			pSprite_HackyButtonFadeUsingMultiplierBackground.SetMidPosition(_CoordLoader.GetMidPoint(103));
			pSprite_HackyButtonFadeUsingMultiplierBackground.SetFadeLevel(0.00f);
			
			pSprite_SafeDarkOverlay = new PhantomSprite();
			pSprite_SafeDarkOverlay.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SafeDarkBackground);
			pSprite_SafeDarkOverlay.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_SafeDarkOverlay.SetFadeLevel(0.00f);
			// The dark overlay is drawn at double scale around coordinate 0.
			pSprite_SafeDarkOverlay.SetScale(2f);
			pSprite_SafePickOne = new PhantomSprite();
			pSprite_SafePickOne.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PickOneText);
			pSprite_SafePickOne.SetMidPosition(_CoordLoader.GetMidPoint(72));
			pSprite_SafePickOne.SetFadeLevel(0.00f);
			pSprite_SafeTallyBackground = new PhantomSprite();
			pSprite_SafeTallyBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SFOutroTrans);
			pSprite_SafeTallyBackground.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_SafeTallyBackground.SetFadeLevel(0.00f);
			pSprite_SafeTally = new PhantomSprite();
			pSprite_SafeTally.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SafeTallyScreen);
			pSprite_SafeTally.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_SafeTally.SetFadeLevel(0.00f);
			pSprite_SafeTallyText = new PhantomSprite();
			pSprite_SafeTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_PickUpTally);
			pSprite_SafeTallyText.SetMidPosition(_CoordLoader.GetMidPoint(70));
			pSprite_SafeTallyText.SetDrawWithinWidth(_CoordLoader.GetRect(70).w);
			pSprite_SafeTallyText.SetFadeLevel(0.00f);
			pSprite_SafeTallySubText = new PhantomSprite();
			pSprite_SafeTallySubText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_PickUpTally);
			pSprite_SafeTallySubText.SetMidPosition(_CoordLoader.GetMidPoint(71));
			// small scale so we get more text per pixel
			pSprite_SafeTallySubText.SetScale(0.275f);
			// The limit is the rect width divided by the 0.275 scale. A rect 0.1 wide allows about
			// 0.364 of unscaled text, which is 0.1 again once scaled.
			pSprite_SafeTallySubText.SetDrawWithinWidth(_CoordLoader.GetRect(71).w * 1/0.275f);
			pSprite_SafeTallySubText.SetFadeLevel(0.00f);
			
			pSprite_SafePickAnItem = new PhantomSprite();
			pSprite_SafePickAnItem.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PickAnItemText);
			pSprite_SafePickAnItem.SetMidPosition(_CoordLoader.GetMidPoint(111));
			pSprite_SafePickAnItem.SetFadeLevel(0.00f);
			
			// Both winning safe credit sprites are created empty, with no image, position or fade
			// level set here.
			pSprite_WinningSafeCreditBlob = new PhantomSprite();
			pSprite_WinningSafeCreditText = new PhantomSprite();
			pSprite_TransitionParticles = new PhantomSprite();
			pSprite_TransitionParticles.CreateFromParticleSystem(pAssetMap_Titanic.pParticle_Transition);
			// Positioned by explicit 0.5, 0.5 values rather than by a coordinate index.
			pSprite_TransitionParticles.SetMidPositionXY(0.5f, 0.5f);
			pSprite_TransitionParticles.SetFadeLevel(0.00f);
			pSprite_WheelSpinAgain = new PhantomSprite();
			pSprite_WheelSpinAgain.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_SpinAgain);
			pSprite_WheelSpinAgain.SetMidPosition(_CoordLoader.GetMidPoint(65));
			pSprite_WheelSpinAgain.SetFadeLevel(0.00f);
			//PickupCashPrizes
			pSprites_PickupCashPrizes = new PhantomSprite[nPickupPickemCount];
			pSprites_PickupMultipliers = new PhantomSprite[nPickupPickemCount];
			// This loop is bounded by nPickupPickemCount directly, which is also the size of both
			// arrays.
			for (_Count = 0; _Count < nPickupPickemCount; _Count++)
			{
				pSprites_PickupCashPrizes[_Count] = new PhantomSprite();
				pSprites_PickupCashPrizes[_Count].CreateFromText(string.Empty, pAssetMap_Titanic.pFont_PickUpTally);
				pSprites_PickupCashPrizes[_Count].SetMidPosition(_CoordLoader.GetMidPoint(GetCoordIndexForPickupCashPrize(_Count)));
				// Width times 4 times 4/3 is 16/3 of the rect width, and 16/3 is the inverse of
				// the 0.1875 (3/16) scale. A rect 0.06 wide therefore allows 0.32 of unscaled
				// text, which scales back to 0.06.
				pSprites_PickupCashPrizes[_Count].SetDrawWithinWidth(_CoordLoader.GetRect(GetCoordIndexForPickupCashPrize(_Count)).w * 4 * 4/3);
				pSprites_PickupCashPrizes[_Count].SetScale(.1875f);
				pSprites_PickupCashPrizes[_Count].SetFadeLevel(0.00f);
				pSprites_PickupMultipliers[_Count] = new PhantomSprite();
				pSprites_PickupMultipliers[_Count].CreateFromTileMap(pAssetMap_Titanic.pTileMap_PickupMultiplier);
				pSprites_PickupMultipliers[_Count].SetMidPosition(_CoordLoader.GetMidPoint(GetCoordIndexForPickupMultiplier(_Count)));
				pSprites_PickupMultipliers[_Count].SetFadeLevel(0.00f);
			}
			pSprite_PickupTallyBackground = new PhantomSprite();
			pSprite_PickupTallyBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PickUpTallyScreen);
			pSprite_PickupTallyBackground.SetMidPosition(_CoordLoader.GetMidPoint(251));
			pSprite_PickupTallyBackground.SetFadeLevel(0.00f);
			pSprite_PickupTallyText = new PhantomSprite();
			pSprite_PickupTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_PickUpTally);
			pSprite_PickupTallyText.SetMidPosition(_CoordLoader.GetMidPoint(252));
			pSprite_PickupTallyText.SetDrawWithinWidth(_CoordLoader.GetRect(252).w);
			pSprite_PickupTallyText.SetFadeLevel(0.00f);
			pSprite_HotoPickBackground = new PhantomSprite();
			pSprite_HotoPickBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_HOTOIntroScreen);
			pSprite_HotoPickBackground.SetMidPosition(_CoordLoader.GetMidPoint(138));
			pSprite_HotoPickBackground.SetFadeLevel(0.00f);
			pSprite_HotoReelplateDupe = new PhantomSprite();
			pSprite_HotoReelplateDupe.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_HOTOReelPlate);
			pSprite_HotoReelplateDupe.SetMidPosition(_CoordLoader.GetMidPoint(0));
			pSprite_HotoReelplateDupe.SetFadeLevel(0.00f);
			pSprite_HotoTallyBackground = new PhantomSprite();
			pSprite_HotoTallyBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_HOTOTallyGraphic);
			// start offscreen to avoid a momentary flashing at the start of the first spin
			pSprite_HotoTallyBackground.SetMidPosition(pPoint_HotoTallyOffScreen);
			pSprite_HotoTallyBackground.SetFadeLevel(0.00f);
			pSprite_HotoTallyText = new PhantomSprite();
			pSprite_HotoTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_HOTOTally);
			// start offscreen to avoid a momentary flashing at the start of the first spin
			pSprite_HotoTallyText.SetScale(0.75f);
			// Scale is set before the offscreen position. The tally text starts off screen, like
			// its background.
			pSprite_HotoTallyText.SetMidPosition(pPoint_HotoTallyTextOffScreen);
			pSprite_HotoTallyText.SetFadeLevel(0.00f);
			pSprite_HotoBannerBonusReels = new PhantomSprite();
			pSprite_HotoBannerBonusReels.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_HotoBonusReelsBanner);
			pSprite_HotoBannerBonusReels.SetMidPosition(_CoordLoader.GetMidPoint(141));
			pSprite_HotoBannerBonusReels.SetFadeLevel(0.00f);
			pSprite_HotoBannerMultiplier = new PhantomSprite();
			pSprite_HotoBannerMultiplier.CreateFromTileMap(pAssetMap_Titanic.pTileMap_HotoMultiplierBanner);
			pSprite_HotoBannerMultiplier.SetMidPosition(_CoordLoader.GetMidPoint(142));
			pSprite_HotoBannerMultiplier.SetFadeLevel(0.00f);
			pSprite_PickupMeter = new PhantomSprite();
			pSprite_PickupMeter.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_PickUpMeter);
			pSprite_PickupMeter.SetMidPosition(_CoordLoader.GetMidPoint(253));
			pSprite_PickupMeter.SetFadeLevel(0.00f);
			pSprite_PickupMeterText = new PhantomSprite();
			pSprite_PickupMeterText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_PickUpTally);
			pSprite_PickupMeterText.SetMidPosition(_CoordLoader.GetMidPoint(254));
			// Dividing by 0.25 allows four times the rect width of unscaled text, which matches
			// the 0.25 scale set next.
			pSprite_PickupMeterText.SetDrawWithinWidth(_CoordLoader.GetRect(254).w / .25f);
			pSprite_PickupMeterText.SetScale(.25f);
			
			pSprite_PickupMeterText.SetFadeLevel(0.00f);
			pSprite_MicStartBackground = new PhantomSprite();
			pSprite_MicStartBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_MICStartFGBackground);
			pSprite_MicStartBackground.SetMidPosition(_CoordLoader.GetMidPoint(125));
			pSprite_MicStartBackground.SetFadeLevel(0.00f);
			pSprite_MicTouchToStart = new PhantomSprite();
			pSprite_MicTouchToStart.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_MICStartText);
			pSprite_MicTouchToStart.SetMidPosition(_CoordLoader.GetMidPoint(126));
			pSprite_MicTouchToStart.SetFadeLevel(0.00f);
			pSprite_MicTallyBackground = new PhantomSprite();
			pSprite_MicTallyBackground.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_MICTallyGraphic);
			// Like the HOTO tally, the MIC tally graphic and text start at their offscreen points.
			// The text still takes its width limit from coordinate 130.
			pSprite_MicTallyBackground.SetMidPosition(pPoint_MicTallyOffScreen);
			pSprite_MicTallyBackground.SetFadeLevel(0.00f);
			pSprite_MicTallyText = new PhantomSprite();
			pSprite_MicTallyText.CreateFromText(string.Empty, pAssetMap_Titanic.pFont_MICTally);
			pSprite_MicTallyText.SetMidPosition(pPoint_MicTallyTextOffScreen);
			pSprite_MicTallyText.SetScale(0.75f);
			pSprite_MicTallyText.SetDrawWithinWidth(_CoordLoader.GetRect(130).w);
			pSprite_MicTallyText.SetFadeLevel(0.00f);
			pSprite_FoaK = new PhantomSprite();
			pSprite_FoaK.CreateFromPhantomTexture(pAssetMap_Titanic.pTexture_FOKind);
			pSprite_FoaK.SetMidPosition(_CoordLoader.GetMidPoint(12));
			pSprite_FoaK.SetFadeLevel(0.00f);
			pSprites_MicCheats = new PhantomSprite[5];
			// Each of the five cheat positions comes from coordinates 13 to 17. The height is
			// forced to 0.10 and y is shifted by -0.10 before the centre is taken, so the original
			// rect height has no effect on the result. These sprites get no image here.
			float fCheatOffset = -0.10f;
			for (_Count = 0; _Count < 5; _Count++)
			{
				// Reads the same coordinate table as _CoordLoader, through the asset map directly.
				PhantomRect r2 = pAssetMap_Titanic.pCoords.GetRect(13 + _Count);
				r2.h = 0.10f;
				r2.y += fCheatOffset;
				pSprites_MicCheats[_Count] = new PhantomSprite();
				pSprites_MicCheats[_Count].SetMidPosition(r2.Center());
				pSprites_MicCheats[_Count].SetFadeLevel(0.00f);
			}
		}
		
		/// <summary>
		/// Pickup button i maps to coordinate 226 + i, so button 0 is 226 and button 3 is 229.
		/// </summary>
		private int GetCoordIndexForPickupCashPrize(int iButtonIndex)
		{
			return iButtonIndex + 226;
		}
		
		/// <summary>
		/// Pickup button i maps to coordinate 172 + i; the multipliers use a separate block from
		/// the cash prizes.
		/// </summary>
		private int GetCoordIndexForPickupMultiplier(int iButtonIndex)
		{
			return iButtonIndex + 172;
		}
		
		/// <summary>
		/// Restores every underlay to 0.6256, the scale set when the underlays were created. Both
		/// values must change together.
		/// </summary>
		private void ResetUnderlayScalesToSmallSize()
		{
			for (int _iCount = 0; _iCount < pSprites_DrawingPickemUnderlays.Length; _iCount++)
			{
				pSprites_DrawingPickemUnderlays[_iCount].SetScale(.6256f);
			}
		}
		
		/// <summary>
		/// This override has an empty body, so the base InitDashboard does not run through it.
		/// </summary>
		protected override void InitDashboard()
		{
		}
		
		/// <summary>
		/// Adds nothing beyond the base asset setup.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
		}
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			// Replaces whatever pInfoText the base setup left with a SpecialEventInfotext built
			// from nMicSpins and fixed arguments.
			pInfoText = new SpecialEventInfotext(1, nMicSpins, -9998);
			PhantomSprite _InfotextSprite;
			_InfotextSprite = new PhantomSprite();
			_InfotextSprite.CreateFromTileMap(pAssetMap_Titanic.pTileMap_InfoText);
			_InfotextSprite.SetMidPosition(pAssetMap_Titanic.pCoords.GetMidPoint(11));
			// The same sprite instance and the same delegate pair are added twice, so both
			// infotext entries share one sprite and its state.
			pInfoText.AddInfotextSpriteAndTransitionDelegates(_InfotextSprite, 
			new HydraInfotext.TransitionDelegate(SwitchInfotext), new HydraInfotext.TransitionDelegate(DoNothing));
			pInfoText.AddInfotextSpriteAndTransitionDelegates(_InfotextSprite, 
			new HydraInfotext.TransitionDelegate(SwitchInfotext), new HydraInfotext.TransitionDelegate(DoNothing));
		}
	}
}
