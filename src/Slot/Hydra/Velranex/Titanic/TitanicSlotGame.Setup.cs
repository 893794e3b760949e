namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Titanic
{
	/// <summary>
	/// Titanic: five reels of three rows on the strips and line pays of its math file, with the
	/// sprites of its features (mystery wilds, jackpot pick'em, drawing, wheel, safe, pickup, HOTO
	/// and MIC) built hidden over the reels.
	/// </summary>
	public partial class TitanicSlotGame
	{
		public TitanicAssetMap pAssetMap_Titanic;

		/// <summary>
		/// Spins of the MIC feature, one safe credit on the layout each.
		/// </summary>
		int nMicSpins = 10;
		int nDrawingPickemCount = 10;
		int nPickupPickemCount = 25;

		PhantomRect pRect_Reels;
		PhantomPoint pVector_OverlayScaleToReels;
		PhantomPoint pVector_OverlayScaleToScreen;
		/// <summary>
		/// Below the screen, where the tallies wait until they slide in.
		/// </summary>
		PhantomPoint pPoint_HotoTallyOffScreen = new PhantomPoint(0.5f, 1.5f);
		PhantomPoint pPoint_HotoTallyTextOffScreen = new PhantomPoint(0.5f, 1.5f);
		PhantomPoint pPoint_MicTallyOffScreen = new PhantomPoint(0.5f, 1.5f);
		PhantomPoint pPoint_MicTallyTextOffScreen = new PhantomPoint(0.5f, 1.5f);

		public PhantomSprite pSprite_MiniJackpotValueText;
		public PhantomSprite pSprite_MaxiJackpotValueText;
		public PhantomSprite pSprite_M_ScatteredWildsOverlay;
		public PhantomSprite pSprite_M_BlackOverlay;
		public PhantomSprite pSprite_M_FullReelWildsReelplate;
		public PhantomSprite[] pSprites_M_FullReelWildsOverlaysPassing;
		public PhantomSprite[] pSprites_M_FullReelWildsOverlaysLanding;
		public PhantomSprite[] pSprites_M_FullReelWildsOverlays;
		public PhantomSprite pSprite_M_MysteryFeatureBanner;
		public PhantomSprite[] pSprites_CoverUps;
		public PhantomSprite pSprite_M_JackpotPickemPickOne;
		public PhantomSprite pSprite_M_JackpotPickemYouWon;
		public PhantomSprite pSprite_M_JackpotPickemExitPic;
		public PhantomSprite pSprite_ScatteredWildsOverlay;
		public PhantomSprite pSprite_DrawingBackground;
		public PhantomSprite[] pSprites_DrawingPictures;
		public PhantomSprite[] pSprites_DrawingPictureUnwon;
		public PhantomSprite[] pSprites_DrawingFrames;
		public PhantomSprite[][] pSprites_Checkmarks;
		public PhantomSprite[] pSprites_SafeCreditBlobs;
		public PhantomSprite[] pSprites_SafeCreditText;
		public PhantomSprite[] pSprites_CheatSafeCreditText;
		public PhantomSprite pSprite_PickupBackground;
		public PhantomSprite pSprite_PickUpSelectionFrame;
		public PhantomSprite[] pSprites_DrawingPickemUnderlays;
		public PhantomSprite[] pSprites_DrawingPrizeText;
		public PhantomSprite pSprite_ScratchTillYouMatch;
		public PhantomSprite pSprite_DrawingTally;
		public PhantomSprite pSprite_DrawingTallyText;
		public PhantomSprite pSprite_WheelBonusBackground;
		public PhantomSprite pSprite_WheelTouchToSpin;
		public PhantomSprite pSprite_WheelTallyBackground;
		public PhantomSprite pSprite_WheelTallyText;
		public PhantomSprite pSprite_WheelBonusStick;
		public PhantomSprite pSprite_OverlayMovie;
		public PhantomSprite pSprite_SafeBackground;
		public PhantomSprite pSprite_SafeMultiplierBackground;
		public PhantomSprite pSprite_HackyButtonFadeUsingMultiplierBackground;
		public PhantomSprite pSprite_SafeDarkOverlay;
		public PhantomSprite pSprite_SafePickOne;
		public PhantomSprite pSprite_SafeTallyBackground;
		public PhantomSprite pSprite_SafeTally;
		public PhantomSprite pSprite_SafeTallyText;
		public PhantomSprite pSprite_SafeTallySubText;
		public PhantomSprite pSprite_SafePickAnItem;
		public PhantomSprite pSprite_WinningSafeCreditBlob;
		public PhantomSprite pSprite_WinningSafeCreditText;
		public PhantomSprite pSprite_TransitionParticles;
		public PhantomSprite pSprite_WheelSpinAgain;
		public PhantomSprite[] pSprites_PickupCashPrizes;
		public PhantomSprite[] pSprites_PickupMultipliers;
		public PhantomSprite pSprite_PickupTallyBackground;
		public PhantomSprite pSprite_PickupTallyText;
		public PhantomSprite pSprite_HotoPickBackground;
		public PhantomSprite pSprite_HotoReelplateDupe;
		public PhantomSprite pSprite_HotoTallyBackground;
		public PhantomSprite pSprite_HotoTallyText;
		public PhantomSprite pSprite_HotoBannerBonusReels;
		public PhantomSprite pSprite_HotoBannerMultiplier;
		public PhantomSprite pSprite_PickupMeter;
		public PhantomSprite pSprite_PickupMeterText;
		public PhantomSprite pSprite_MicStartBackground;
		public PhantomSprite pSprite_MicTouchToStart;
		public PhantomSprite pSprite_MicTallyBackground;
		public PhantomSprite pSprite_MicTallyText;
		public PhantomSprite pSprite_FoaK;
		public PhantomSprite[] pSprites_MicCheats;

		public override void Awake()
		{
			base.Awake();
			mathModel = new HydraPhantomMathModel("Main");
		}

		public override void AddInitAssetBundlesMethods()
		{
			pAssetMap_Titanic = new TitanicAssetMap(new Atlas());
			InitCoroutineQueue.Add(pAssetMap_Titanic.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_Titanic.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return pAssetMap_Titanic.pcd_Titanic;
		}

		/// <summary>
		/// Stretches the mystery feature's black overlay (the coloured box) by the given x and y
		/// scale: over the reels, or over the whole screen.
		/// </summary>
		void ScaleMysteryFeatureOverlayTo(PhantomPoint pScale)
		{
			pSprite_M_BlackOverlay.SetXScale(pScale.x);
			pSprite_M_BlackOverlay.SetYScale(pScale.y);
		}

		/// <summary>
		/// The info text's transition: the banner (the one sprite both entries share) moves on to its next message.
		/// </summary>
		void SwitchInfotext()
		{
			PhantomSprite sprite = pInfoText.pSprites[0];
			sprite.SetCurrentTile((sprite.GetCurrentTile() + 1) % pAssetMap_Titanic.pTileMap_InfoText.GetNumFrames());
		}

		void DoNothing()
		{
		}

		public override string GetSlotName()
		{
			return "Titanic";
		}
	}
}
