using UnityEngine;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	/// <summary>
	/// The cascade's own parts: the symbol ids the pieces use, the sprites of the cascade grid,
	/// the lasers, beams and cows, the fonts, and the init steps that size and build them.
	/// </summary>
	public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
	{
		// Free-spin symbols are the base symbols plus 16; 32 symbols in all.
		public const int PLANET_MOOLAH_SYMBOL_FS_OLDLADY = 20;
		public const int PLANET_MOOLAH_SYMBOL_FS_GUY = 21;
		public const int PLANET_MOOLAH_SYMBOL_FS_FARM = 22;
		public const int PLANET_MOOLAH_SYMBOL_FS_TRAILER = 23;
		public const int PLANET_MOOLAH_SYMBOL_FS_CHICKEN = 24;
		public const int PLANET_MOOLAH_SYMBOL_FS_MILK = 25;
		public const int PLANET_MOOLAH_SYMBOL_FS_MAILBOX = 26;
		public const int PLANET_MOOLAH_SYMBOL_FS_SHACK = 27;
		public const int PLANET_MOOLAH_SYMBOL_FS_TRUCK = 28;
		public const int PLANET_MOOLAH_SYMBOL_FS_WILD_B = 30;
		public const int PLANET_MOOLAH_SYMBOL_COUNT = 32;

		/// <summary>
		/// Reels times visible rows.
		/// </summary>
		protected const int REEL_COUNT = 5;
		protected const int VISIBLE_SYMBOL_COUNT = 3;

		public static bool usingJPSCFormat = false;
		public static bool JPSCFormatMobileHD = false;

		// The cascade grid: one sprite a visible cell, [reel, row - 1].
		protected PhantomSprite[,] m_pCascadeSymbolSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pCowAnimationSprites = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pJackpotAnimationSprites = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pCowsUpSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pDogAndGalUpSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pGuyUpSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pOldLadyUpSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pOldManUpSprite = new PhantomSprite[5, 3];
		protected PhantomSprite[,] m_pLaserBlastSprite = new PhantomSprite[5, 3];
		// Beam layers a reel: glow, top, middle, bottom.
		protected PhantomSprite[,] m_pBeamSprite = new PhantomSprite[5, 4];
		protected PhantomSprite[] m_pCowShipSprite = new PhantomSprite[5];
		protected PhantomSprite[] m_pAlienCowSprite = new PhantomSprite[5];
		protected AnimatingTileMap[] m_pCowShipAnimTilemap = new AnimatingTileMap[5];
		protected PhantomSprite[] m_pGreenLaserSprite = new PhantomSprite[3];
		protected PhantomSprite[] m_pPurpleLaserSprite = new PhantomSprite[3];
		protected PhantomSprite[] m_pYellowLaserSprite = new PhantomSprite[3];
		protected PhantomSprite[] m_pRedLaserSprite = new PhantomSprite[3];
		protected PhantomSprite[] m_pBlueLaserSprite = new PhantomSprite[3];

		protected PhantomSprite m_pBonusCreditsWonFontSprite;
		protected PhantomSprite m_pBonusTriggerFontSprite;
		protected PhantomSprite m_pFreeSpinPlaysRemainSprite;
		protected PhantomSprite m_pPlaysLeftTextSprite;
		protected PhantomSprite m_pTransitionButtonSprite;
		protected PhantomSprite m_pReelDarkenSprite;
		protected PhantomSprite m_pSymbolDarkenSprite;
		protected PhantomSprite MoolahBigWinSprite;
		protected PhantomSprite MoolahBigWinCashSprite;

		protected PhantomFont m_pPlanetMoolahMeterFont;
		protected PhantomFont m_pPlanetMoolahMessageFont;
		protected PhantomFont m_pBigWinFont;
		protected PhantomFont m_pBonusCreditsWonFont;
		protected PhantomFont m_pBonusTriggerFont;
		protected PhantomFont m_pPlaysLeftFontSCALED;

		protected bool bCollapsedSymbols;
		protected bool bDoingCollapseSymbolSwitch;

		protected PhantomRect rHelpPageButtonRect;
		protected PhantomRect rMaxBetButtonRect;

		// The cascade tally meter: eight tiles stacked upwards.
		protected PhantomTallyMeter triggerBonusTallyMeter;
		protected float BaseTallyMeterInitialX = 0.828125f;
		protected float BaseTallyMeterInitialY = 0.68333334f;
		protected float FSTallyMeterInitialX = 0.828125f;
		protected float FSTallyMeterInitialY = 0.68333334f;
		protected float TallyMeterTileXOffset = 0.0f;
		protected float TallyMeterTileYOffset = -0.0625f;

		//==========================================================================

		public override void AddInitAssetBundlesMethods()
		{
			base.AddInitAssetBundlesMethods();
			InitCoroutineQueue.Add(this.InitAssetBundles());
		}

		/// <summary>
		/// Sizes the arrays the asset coroutine and the texture and tile map steps fill, and sets
		/// the lines, pay charts and buttons before any asset loads.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			bDoingCollapseSymbolSwitch = false;
			bCollapsedSymbols = false;
			iConsecutiveCollapse = 0;

			reelSpinSounds = new PhantomSample[5];
			m_pBonusMeterTilesTexture = new PhantomTexture[8];
			m_pBonusMeterTilesSprite = new PhantomSprite[8];
			m_pHelpPageButtonTexture = new PhantomTexture[4];
			m_pMaxBetButtonTexture = new PhantomTexture[4];
			m_pGreenLaserTilemap = new PhantomTileMap[3];
			m_pPurpleLaserTilemap = new PhantomTileMap[3];
			m_pYellowLaserTilemap = new PhantomTileMap[3];
			m_pRedLaserTilemap = new PhantomTileMap[3];
			m_pBlueLaserTilemap = new PhantomTileMap[3];

			m_iNumberOfPaylines = 20;
			m_iPaylinesBetCount = 20;
			m_iNumberOfPaycharts = 4;
			m_iBetPerLine = FiveReelSlotGame.CONFIG_defaultBetPerLine;
			m_iNumberOfNormalPayCounterLoops = 1;
			m_iNumberOfSmallPaySounds = 1;

			rHelpPageButtonRect = new PhantomRect(0.21875f, 0.7638888888888888f, 0.0625f, 0.05555555555555555f);
			rMaxBetButtonRect = new PhantomRect(0.71875f, 0.7638888888888888f, 0.0625f, 0.05555555555555555f);
		}

		/// <summary>
		/// The six fonts, from the font sheets the asset coroutine loads.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();

			m_pPlanetMoolahMeterFont = new PhantomFont();
			m_pPlanetMoolahMessageFont = new PhantomFont();
			m_pBigWinFont = new PhantomFont();
			m_pBonusCreditsWonFont = new PhantomFont();
			m_pBonusTriggerFont = new PhantomFont();
			m_pPlaysLeftFontSCALED = new PhantomFont();
		}

		/// <summary>
		/// One animating tile map a symbol, showing its tile of the symbol sheet, and the five
		/// ships' maps. Needs InitPhantomTileMaps to have run.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();

			animatingSymbols = new AnimatingTileMap[PLANET_MOOLAH_SYMBOL_COUNT];
			for (int i = 0; i < PLANET_MOOLAH_SYMBOL_COUNT; i++)
				animatingSymbols[i] = new AnimatingTileMap(m_pStaticSymbolTilemap, null, i, 0, 0, 16);

			for (int i = 0; i < 5; i++)
				m_pCowShipAnimTilemap[i] = new AnimatingTileMap(m_pCowShipTilemap, m_pCowShipTilemap, 0, 0, 0, 16);
		}

		/// <summary>
		/// Cascades in the current chain.
		/// </summary>
		public int GetConsecutiveCollapseCount()
		{
			return iConsecutiveCollapse;
		}

		/// <summary>
		/// The symbol a cascade sprite shows, [reel, spriteRow] with sprite rows 0 to 2.
		/// </summary>
		public int GetCascadeSymbol(int reel, int spriteRow)
		{
			return m_pCascadeSymbolSprite[reel, spriteRow].GetCurrentTile();
		}

		/// <summary>
		/// The reel's beam comes down and its winning symbols that are people or cows go up it:
		/// each fades out of its cell while its "up" sprite shows above it.
		/// </summary>
		public void SetReelToBeamUp(int reel)
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();

			m_pTransLaser.Play();
			for (int j = 0; j < 4; j++)
			{
				m_pBeamSprite[reel, j].ClearActionsQueue();
				m_pBeamSprite[reel, j].QueueFade(fNow, 0.0f, 1.0f, 125.0f);
				m_pBeamSprite[reel, j].QueueFade(fNow + 1000.0f, 1.0f, 0.0f, 250.0f);
			}

			for (int row = 1; row <= VISIBLE_SYMBOL_COUNT; row++)
			{
				if (!DoesAWinningPaylineTouchSymbolSpot(reel, row, false) || !BeamThisSymbol(reel, row))
					continue;

				int symbol = slotReels[reel].GetReelSymbol(row);
				PhantomSprite upSprite;
				if (SymbolIsWild(symbol))
					upSprite = m_pCowsUpSprite[reel, row - 1];
				else if (symbol == 1 || symbol == PLANET_MOOLAH_SYMBOL_FS_OLDMAN)
					upSprite = m_pOldManUpSprite[reel, row - 1];
				else if (symbol == 4 || symbol == PLANET_MOOLAH_SYMBOL_FS_OLDLADY)
					upSprite = m_pOldLadyUpSprite[reel, row - 1];
				else if (symbol == 5 || symbol == PLANET_MOOLAH_SYMBOL_FS_GUY)
					upSprite = m_pGuyUpSprite[reel, row - 1];
				else
					upSprite = m_pDogAndGalUpSprite[reel, row - 1];

				upSprite.ClearActionsQueue();
				upSprite.QueueFade(fNow + 250.0f, 0.0f, 1.0f, 125.0f);
				upSprite.QueueFade(fNow + 1000.0f, 1.0f, 0.0f, 125.0f);

				m_pTransSymDis.Play();
				m_pCascadeSymbolSprite[reel, row - 1].QueueFade(fNow + 250.0f, 1.0f, 0.0f, 125.0f);
			}
		}
	}
}
