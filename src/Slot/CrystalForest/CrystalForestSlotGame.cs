/*
 * Sets up a Crystal Forest five-reel slot game on top of its base slot class, with 28 symbol ids:
 * 14 base-game ids (0 to 13) and 14 free-spin ids (14 to 27). Init runs the base setup, then
 * builds paylines, symbol pays, reels, reel probabilities and saved reels in that order.
 * InitPreAssetVariables resets the cascade and sound state and fixes the payline and paychart
 * counts, and the static usingJPSCFormat picks which button rectangles it assigns. InitMathModel
 * and InitSymbolPays pass a symbol index table, symbol ranks and pays into the shared mathModel.
 * The many texture, tile map, sprite, font and sample fields are asset references that this code
 * declares but does not fill.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CrystalForest
{
    public partial class CrystalForestSlotGame: OBDERELFiveReelSlotGame
    {
        public static int CrystalForestBundleVersion = 1;

        public static bool Config_BoxTitleMeters = true;

        public static int CRYSTAL_FOREST_NUMBER_OF_COUNTER_LOOPS = 3;
        /// <summary>
        /// InitPreAssetVariables copies this into m_iNumberOfSmallPaySounds, so a change to this
        /// static only takes effect if it is made before that call.
        /// </summary>
        public static int CRYSTAL_FOREST_NUMBER_OF_SMALL_PAY_SOUNDS = 8;
        public static int CRYSTAL_FOREST_NUMBER_OF_BONUS_TRIGGERS = 3;

        //super state machine states
        protected const int CRYSTAL_FOREST_INITIAL_STATE = 0;

        /// <summary>
        /// Base-game symbol ids. InitSymbolPays also uses these values directly as indices into
        /// iSymbolRank.
        /// </summary>
        public const int CRYSTAL_FOREST_SYMBOL_JACKPOT      = 0;
        public const int CRYSTAL_FOREST_SYMBOL_WOLF         = 1;
        public const int CRYSTAL_FOREST_SYMBOL_DRAGON       = 2;
        public const int CRYSTAL_FOREST_SYMBOL_SNOWQUEEN    = 3;
        public const int CRYSTAL_FOREST_SYMBOL_GOATBOY      = 4;
        public const int CRYSTAL_FOREST_SYMBOL_UNICORN      = 5;
        public const int CRYSTAL_FOREST_SYMBOL_CRYSTAL      = 6;
        public const int CRYSTAL_FOREST_SYMBOL_CRYSTALBALL  = 7;
        public const int CRYSTAL_FOREST_SYMBOL_CANDLE       = 8;
        public const int CRYSTAL_FOREST_SYMBOL_MUSHROOMS    = 9;
        public const int CRYSTAL_FOREST_SYMBOL_FROG         = 10;
        public const int CRYSTAL_FOREST_SYMBOL_SNOWFLAKES   = 11;
        public const int CRYSTAL_FOREST_SYMBOL_SPELLBOOK    = 12;
        public const int CRYSTAL_FOREST_SYMBOL_WILD         = 13;
        /// <summary>
        /// Equals the number of base ids (0 through 13), so it is also the first free-spin id.
        /// </summary>
        public const int BASE_SYMBOL_COUNT                  = 14;

        /// <summary>
        /// Each free-spin id is its base id plus BASE_SYMBOL_COUNT. For example, FS_WOLF is 1 + 14
        /// = 15 and FS_WILD is 13 + 14 = 27.
        /// </summary>
        public const int CRYSTAL_FOREST_SYMBOL_FS_JACKPOT     = 14;
        public const int CRYSTAL_FOREST_SYMBOL_FS_WOLF        = 15;
        public const int CRYSTAL_FOREST_SYMBOL_FS_DRAGON      = 16;
        public const int CRYSTAL_FOREST_SYMBOL_FS_SNOWQUEEN   = 17;
        public const int CRYSTAL_FOREST_SYMBOL_FS_GOATBOY     = 18;
        public const int CRYSTAL_FOREST_SYMBOL_FS_UNICORN     = 19;
        public const int CRYSTAL_FOREST_SYMBOL_FS_CRYSTAL     = 20;
        public const int CRYSTAL_FOREST_SYMBOL_FS_CRYSTALBALL = 21;
        public const int CRYSTAL_FOREST_SYMBOL_FS_CANDLE      = 22;
        public const int CRYSTAL_FOREST_SYMBOL_FS_MUSHROOMS   = 23;
        public const int CRYSTAL_FOREST_SYMBOL_FS_FROG        = 24;
        public const int CRYSTAL_FOREST_SYMBOL_FS_SNOWFLAKES  = 25;
        public const int CRYSTAL_FOREST_SYMBOL_FS_SPELLBOOK   = 26;
        public const int CRYSTAL_FOREST_SYMBOL_FS_WILD        = 27;
        /// <summary>
        /// Same count as the base set, one free-spin twin for every base symbol.
        /// </summary>
        public const int FREESPIN_SYMBOL_COUNT                = 14;

        /// <summary>
        /// BASE_SYMBOL_COUNT + FREESPIN_SYMBOL_COUNT = 14 + 14. InitPreAssetVariables assigns this
        /// to animatingSymbolCount.
        /// </summary>
        public const int CRYSTAL_FOREST_SYMBOL_COUNT          = 28;

        // sub state constants
        public const int CRYSTAL_FOREST_BONUS_DO_FREE_SPINS           = 0;        
        /// <summary>
        /// The remaining bonus sub-states are protected. Only CRYSTAL_FOREST_BONUS_DO_FREE_SPINS is
        /// public and has a name in GetBonusStatsName.
        /// </summary>
        protected const int CRYSTAL_FOREST_BONUS_INIT_FREE_SPINS      = 1;
        protected const int CRYSTAL_FOREST_BONUS_SETUP_CASCADE        = 2;
        protected const int CRYSTAL_FOREST_BONUS_REMOVE_SYMBOLS       = 3;
        protected const int CRYSTAL_FOREST_BONUS_FREE_SPIN_RETRIGGER  = 4;        
        
        // custom events
        public const int CF_SPECIAL_BONUS_EVENT  = 0;

        /// <summary>
        /// Created with the object, so it already exists when InitMathModel and InitSymbolPays push
        /// symbol indices and pays into it.
        /// </summary>
        public CrystalForestMathClass mathModel = new CrystalForestMathClass();

        /// <summary>
        /// InitPreAssetVariables resets this to CRYSTAL_FOREST_INITIAL_STATE (0).
        /// </summary>
        protected int m_eSubGameState;
        
        // Cascade flow control
        protected bool bCollapsedSymbols;
        /// <summary>
        /// InitPreAssetVariables sets this to false. bCollapsedSymbols and iConsecutiveCollapse are
        /// not reset there.
        /// </summary>
        protected bool bDoingCollapseSymbolSwitch;
        protected int iConsecutiveCollapse;
        
        /// <summary>
        /// Empty; game setup happens in Awake, Init and InitPreAssetVariables instead.
        /// </summary>
        public CrystalForestSlotGame()
        { }

        // button positions and sizes
        protected PhantomRect rHelpPageButtonRect;
        /// <summary>
        /// This and rHelpPageButtonRect are assigned only in the non-JPSC branch of
        /// InitPreAssetVariables. With usingJPSCFormat set, they keep their default value.
        /// </summary>
        protected PhantomRect rDenomButtonRect;

        /// <summary>
        /// Unity texture handles, declared here without being loaded.
        /// </summary>
        protected Texture2D Hi_Pay_01;
        protected Texture2D Hi_Pay_02;
        protected Texture2D Hi_Pay_03;
        protected Texture2D Hi_Pay_04;
        protected Texture2D Hi_Pay_05;
        protected Texture2D Hi_Pay_06;
        protected Texture2D Hi_Pay_07;
        protected Texture2D Hi_Pay_08;
        protected Texture2D Hi_Pay_09;
        protected Texture2D Hi_Pay_10;
        protected Texture2D Hi_Pay_11;
        protected Texture2D Hi_Pay_12;
        protected Texture2D Hi_Pay_13;
        protected Texture2D Hi_Pay_14;
        protected Texture2D Hi_Pay_15;
        protected Texture2D Hi_Pay_16;
        protected Texture2D BaseGame_BG;
        protected Texture2D CF_BigWinFont;
        protected Texture2D CF_CN_meter_font;
        protected Texture2D CF_CN_meter_font_scaled;
        protected Texture2D CF_MessageFont_17;
        protected Texture2D CF_MessageFont_23;
        protected Texture2D CF_MeterFont_MonoSpace;
        protected Texture2D CF_MeterFont_MonoSpace_Paid;
        protected Texture2D CF_MeterFont_NoSpace;
        protected Texture2D CF_MeterFont_NoSpace_Paid;
        protected Texture2D CF_PLAYS_LEFT_NUM_SCALED;
        protected Texture2D CF_PLAYS_LEFT_NUMBS;
        protected Texture2D CF_SysFont;
        protected Texture2D CF_TEXT_TALLY_NUMBS;
        protected Texture2D CF_TEXT_TRANS_NUMBERS;
        protected Texture2D CF_Bonus_BG;
        protected Texture2D Help1;
        protected Texture2D Help2;
        protected Texture2D Help3;
        protected Texture2D Help4;
        protected Texture2D CreditsWon800x600;
        protected Texture2D MoreFreePlays800x600;
        protected Texture2D t2d_CF_MeterFontNew;
        protected Texture2D t2d_WhiteBox;
        protected Texture2D t2d_skittles;
        protected Texture2D t2d_SkittleNums;
        protected Texture2D t2d_alphaOrb;
        protected Texture2D t2d_LinesPlayedNoArrows;
        
        /// <summary>
        /// Tile map references for static, wild and jackpot symbols and their free-spin variants,
        /// plus meter and effect maps. None are assigned here.
        /// </summary>
        protected PhantomTileMap m_pStaticSymbolTilemap;
        protected PhantomTileMap m_pWildSymbolTilemap;
        protected PhantomTileMap m_pJackpotSymbolTilemap;
        protected PhantomTileMap m_pFSWildSymbolTilemap;
        protected PhantomTileMap m_pFSJackpotSymbolTilemap;
        
        protected PhantomTileMap m_pCowsUpSymbolTilemap;
        protected PhantomTileMap m_pDogAndGalUpUpSymbolTilemap;
        protected PhantomTileMap m_pGuyUpSymbolTilemap;
        protected PhantomTileMap m_pOldLadyUpSymbolTilemap;
        protected PhantomTileMap m_pOldManUpSymbolTilemap;
        
        protected PhantomTileMap m_pTransitionButtonTilemap;
        
        protected PhantomTileMap m_pBonusMeterCrystal1Tilemap;
        protected PhantomTileMap m_pBonusMeterCrystal2Tilemap;
        protected PhantomTileMap m_pBonusMeterCrystal3Tilemap;

        protected PhantomTileMap m_pBonusMeter7FreeplaysTilemap;
        protected PhantomTileMap m_pBonusMeter10FreeplaysTilemap;
        protected PhantomTileMap m_pBonusMeter15FreeplaysTilemap;
        protected PhantomTileMap m_pBonusMeter25FreeplaysTilemap;
        protected PhantomTileMap m_pBonusMeter50FreeplaysTilemap;
        
        protected PhantomTileMap m_pFreeSpinPlaysRemainingTilemap;
        protected PhantomTileMap m_pHiRegularPayTilemap;
        
        protected PhantomTileMap m_pCrystalFxTilemap;
        protected PhantomTileMap m_pCowShipTilemap;

        /// <summary>
        /// Fixed at five entries, like the other per-element arrays below sized 5.
        /// </summary>
        protected PhantomTileMap[] m_pCrystalsTilemap = new PhantomTileMap[5];
        
        protected PhantomTexture[] m_pHelpPageButtonTexture = new PhantomTexture[4];
        protected PhantomTexture[] m_pMaxBetButtonTexture = new PhantomTexture[4];
        protected PhantomTexture[] m_pChangeDenomButtonTexture = new PhantomTexture[4];
        protected PhantomTexture m_pReelFrameTexture;
        protected PhantomTexture m_pFreeSpinReelFrameTexture;
        protected PhantomTexture m_pGameLogoTexture;
        protected PhantomTexture m_pReelPlateCreditMeterTexture;
        protected PhantomTexture m_pReelPlateBetMeterTexture;
        protected PhantomTexture m_pReelPlateWinMeterTexture;
        protected PhantomTexture m_pReelPlateFSCreditMeterTexture;
        protected PhantomTexture m_pReelPlateFSBetMeterTexture;
        protected PhantomTexture m_pReelPlateFSWinMeterTexture;
        protected PhantomTexture[] m_pCurrentDenomTexture = new PhantomTexture[5];
        /// <summary>
        /// Eight trigger meter textures, the same count as m_pBonusMeterTilesSprite.
        /// </summary>
        protected PhantomTexture[] m_pBonusTriggerMeterTexture = new PhantomTexture[8];
        protected PhantomTexture[] pTextureDenoms = new PhantomTexture[18];
        protected PhantomTexture m_pTransitionOutBonusTexture;

        protected PhantomTexture m_pRetriggerTexture;
        protected PhantomTexture pTexture_WhiteBox;
        protected PhantomTexture pTexture_skittlesL;
        protected PhantomTexture pTexture_skittlesR;
        protected PhantomTexture pTexture_skittleNums;
        
        /// <summary>
        /// The live and saved cascade grids share the 5 by 3 shape, so valid indices are [0..4,
        /// 0..2] in both.
        /// </summary>
        protected PhantomSprite[,] m_pCascadeSymbolSprite = new PhantomSprite[5, 3];
        protected PhantomSprite[,] m_pSavedCascadeSymbolSprite = new PhantomSprite[5, 3];
        
        protected PhantomSprite[] m_pBonusMeterTilesSprite = new PhantomSprite[8];
        
        protected PhantomSprite m_pTransitionButtonSprite;
        protected PhantomSprite m_pFreeSpinPlaysRemainSprite;
        protected PhantomSprite m_pCrystalFxSprite;
        protected PhantomSprite m_pTransitionBackgroundSprite;
        protected PhantomSprite m_pCreditsWonButtonSprite;
        protected PhantomSprite m_pTransitionOutBonusSprite;
        protected PhantomSprite m_pBonusTriggerFontSprite;
        protected PhantomSprite m_pBonusCreditsWonFontSprite;
        protected PhantomSprite m_pPlaysLeftTextSprite;
        protected PhantomSprite m_pMoreCreditsWonButtonSprite;
        protected PhantomSprite m_pRetriggerSprite;
        
        protected PhantomSprite[] pSprite_CrystalAnimations = new PhantomSprite[5];
        protected PhantomSprite pSprite_alphaOrb;
        protected PhantomSprite pSprite_CF_LOGO;
        protected PhantomSprite pSprite_BonusFrame;
        protected PhantomSprite pSprite_CashFrame;
        protected PhantomSprite pSprite_CreditsFrame;
        protected PhantomSprite pSprite_PaidFrame;
        protected PhantomSprite pSprite_TotalBetFrame;
        protected PhantomSprite pSprite_WinFrame;
        protected PhantomSprite pSprite_WhiteBox;
        protected PhantomSprite pSprite_skittlesL;
        protected PhantomSprite pSprite_skittlesR;
        protected PhantomSprite pSprite_StartBonus_PartSys;
        protected PhantomSprite pSprite_LinesPlayedNoArrows;

        
        /// <summary>
        /// A 5 by 4 overlay grid, one column wider in its second dimension than the cascade grids.
        /// </summary>
        protected PhantomSprite[,] pSprite_RegExplosionOverlay = new PhantomSprite[5,4]; 

        protected AnimatingTileMap[] m_pCrystalsAnimTilemap = new AnimatingTileMap[5];
        protected AnimatingTileMap[] m_pCowShipAnimTilemap = new AnimatingTileMap[5];
        protected PhantomFont m_pMeterFontScaledHORZ;
        protected PhantomFont m_pPlaysLeftFontSCALED;
        protected PhantomFont m_pBonusTriggerFont;
        protected PhantomFont m_pBonusCreditsWonFont;
        protected PhantomFont m_pCrystalForestMessageFont;
        protected PhantomFont pFont_MeterFontsUpdated;
        
        /// <summary>
        /// All four particle systems are constructed with the object, so they are non-null before
        /// any asset loading.
        /// </summary>
        protected NewPhantomParticleSystem m_pStartBonusParticleSystem = new NewPhantomParticleSystem();
        protected NewPhantomParticleSystem m_pMoreFreePlaysParticleSystem = new NewPhantomParticleSystem();
        protected NewPhantomParticleSystem m_pCreditsWonParticleSystem = new NewPhantomParticleSystem();
        protected NewPhantomParticleSystem partSys_StartBonus = new NewPhantomParticleSystem();
        
        protected PhantomSample cf_end_tallyPhantomSample;
        protected PhantomSample crystal_introPhantomSample;
        protected PhantomSample cf_3rd_trigger_hitPhantomSample;
        protected PhantomSample cf_antspinPhantomSample;
        protected PhantomSample cf_3rd_trigger_bellPhantomSample;
        protected PhantomSample cf_4th_symbol_hitPhantomSample;
        protected PhantomSample cf_4th_trigger_siren4PhantomSample;
        protected PhantomSample crystal_poof4PhantomSample;
        protected PhantomSample crystal_poof5PhantomSample;
        protected PhantomSample crystal_poof1PhantomSample;
        protected PhantomSample crystal_poof3PhantomSample;
        protected PhantomSample cf_3rd_symbol_hitPhantomSample;
        protected PhantomSample banguploopPhantomSample;
        protected PhantomSample bangupendPhantomSample;
        protected PhantomSample crystal_bonus_bangup_loopPhantomSample;
        protected PhantomSample crystal_bonus_bangup_endPhantomSample;
        protected PhantomSample reeldrop1PhantomSample;
        protected PhantomSample reeldrop2PhantomSample;
        protected PhantomSample reeldrop3PhantomSample;
        protected PhantomSample reeldrop4PhantomSample;
        protected PhantomSample reeldrop5PhantomSample;
        protected PhantomSample reeldrop6PhantomSample;
        protected PhantomSample reeldrop7PhantomSample;
        protected PhantomSample reeldrop8PhantomSample;
        protected PhantomSample reeldrop9PhantomSample;
        protected PhantomSample reeldrop10PhantomSample;
        protected PhantomSample reelstopPhantomSample;
        protected PhantomSample reelspin1PhantomSample;
        protected PhantomSample reelspin3PhantomSample;
        protected PhantomSample reelspin4PhantomSample;
        protected PhantomSample reelspin6PhantomSample;
        protected PhantomSample reelspin8PhantomSample;
        protected PhantomSample reelspin9PhantomSample;
        protected PhantomSample reelspin10PhantomSample;
        protected PhantomSample crystal_wild_treeblowPhantomSample;
        protected PhantomSample line10PhantomSample;
        
        /// <summary>
        /// Starts as an empty list. This code adds no samples to it.
        /// </summary>
        protected PhantomArrayList<PhantomSample> pArray_ReelStopSampleList = new PhantomArrayList<PhantomSample>();
        
        protected PhantomSample pSample_ZbellCF;

        /// <summary>
        /// Compared against the METER_STATE_ constants declared next.
        /// </summary>
        protected int meterState;
        
        /// <summary>
        /// These are the meter state values compared against meterState. METER_STATE_UNLOCKING (8,
        /// a meter tile index) is declared with the meter code.
        /// </summary>
        protected static int METER_STATE_UNLOCKED = 1;
        protected static int METER_STATE_STARTING  = 2;

        protected PhantomButton button_helpCF;
        protected PhantomButton button_maxBetCF;
        protected PhantomButton button_denomCF;

        /// <summary>
        /// InitPreAssetVariables resets both of these sound counters to 0.
        /// </summary>
        protected int iReelStopSoundToPlay;
        protected int iLastBetSoundPlayed;

        /// <summary>
        /// Maps a bonus id to a display name. Only CRYSTAL_FOREST_BONUS_DO_FREE_SPINS (0) gives
        /// "Free Spins", and any other id, including sub-states 1 to 4, gives an empty string.
        /// Because it is static, it can be called without a game instance.
        /// </summary>
        public static string GetBonusStatsName(int iUniqueID)
        {
            switch(iUniqueID)
            {
            case CRYSTAL_FOREST_BONUS_DO_FREE_SPINS:
                return "Free Spins";
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Adds nothing to the base Awake.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
        }

        // Initialize the game
        public override void Init()
        {
            // The base setup runs first. Then symbol pays are set (ranks plus handing symbolPays
            // to mathModel) before reels and reel probabilities, and saved reels are restored
            // last, after the reels exist.
            base.Init();

            InitPaylineRenderer();
            InitSymbolPays();
            InitReels();
            InitReelProbs();
            SetSavedReels();
        }

        protected override void InitRevInfo()
        {
            // Stores the revision keyword string, then logs the result of GetLastRevInfo at
            // TRIVIAL debug level.
            revKeywordSubstitionIdString = "$Id: CrystalForestSlotGame.cs 22195 2014-01-30 17:28:28Z builder $:";
            PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "File's Last Change: " + GetLastRevInfo());
        }
        
        /// <summary>
        /// Static, so it applies to every instance. It must be set before InitPreAssetVariables
        /// runs to change which layout rectangles are assigned.
        /// </summary>
        public static bool usingJPSCFormat = false;

        // Set the game specific variables before loading the assets
        public override void InitPreAssetVariables()
        {
            // The base defaults are set first so that every game-specific assignment below
            // overrides them.
            base.InitPreAssetVariables();

            bDoingCollapseSymbolSwitch = false;

            m_eSubGameState = CRYSTAL_FOREST_INITIAL_STATE;

            // One animating slot per symbol id, base and free-spin, so ids 0 to 27 are all
            // covered.
            animatingSymbolCount = CRYSTAL_FOREST_SYMBOL_COUNT; // 28

            // Set 25 paylines and 4 paycharts
            m_iNumberOfPaylines = 25;
            m_iNumberOfPaycharts = 4;
            
            // CrystalForest has 25 fixed paylines. This is used multiple times in calculations
            m_iPaylinesBetCount = 25;
            
            // Starts from the shared FiveReelSlotGame default rather than a Crystal Forest value.
            m_iBetPerLine = FiveReelSlotGame.CONFIG_defaultBetPerLine;
            
            // Set the number of small pay and counter loop sounds
            m_iNumberOfSmallPaySounds = CRYSTAL_FOREST_NUMBER_OF_SMALL_PAY_SOUNDS;
            // Fixed at a literal 1, independent of CRYSTAL_FOREST_NUMBER_OF_COUNTER_LOOPS.
            m_iNumberOfNormalPayCounterLoops = 1;
            
            // The help and denom buttons share y (0.7639) and size (0.0625 by 0.0556) and differ
            // only in x: 0.21875 against 0.3046875.
            if(!usingJPSCFormat)
            {
                rHelpPageButtonRect = new PhantomRect(0.21875f, 0.7638888888888888f, 0.0625f, 0.05555555555555555f);
                rDenomButtonRect = new PhantomRect(0.3046875f, 0.7638888888888888f, 0.0625f, 0.05555555555555555f);
                
                // Set the paychart stuff
                paychartButtonPanelDrawRect = new PhantomRect(0.3359375f, 0.7741666666666666f, 0.3273437513655424f, 0.06111110949420929f);
                paychartPrevButtonMODrawRect = new PhantomRect(0.3453125f, 0.7838888888888888f, 0.0375f, 0.030555556f);
                paychartPrevButtonEnabledDrawRect = new PhantomRect(0.3078125f, 0.7533333333333333f, 0.075f, 0.06111110949420929f);
                paychartPrevButtonDisabledDrawRect = new PhantomRect(0.3453125f, 0.7838888888888888f, 0.0375f, 0.030555556f);
                paychartReturnButtonMODrawRect = new PhantomRect(0.4421875f, 0.7825f, 0.1148437494039536f, 0.033333335f);
                paychartReturnButtonEnabledDrawRect = new PhantomRect(0.4421875f, 0.7491666666666666f, 0.1148437494039536f, 0.06666666823625565f);
                paychartReturnButtonDisabledDrawRect = new PhantomRect(0.4421875f, 0.7825f, 0.1148437494039536f, 0.033333335f);
                paychartNextButtonMODrawRect = new PhantomRect(0.61640626f, 0.7838888888888888f, 0.0375f, 0.030555556f);
                paychartNextButtonEnabledDrawRect = new PhantomRect(0.61640626f, 0.7533333333333333f, 0.075f, 0.06111110949420929f);
                paychartNextButtonDisabledDrawRect = new PhantomRect(0.61640626f, 0.7838888888888888f, 0.0375f, 0.030555556f);
                // UV rectangles pick the button images out of their texture. Each mouse-over and
                // disabled pair uses the same size at different offsets, for example prev at y
                // 0.0278 against 0.4028.
                paychartButtonPanelUVRect = new PhantomRect(0.0f, 0.027812499999999932f, 0.8183593750000001f, 0.34375f);
                paychartPrevButtonMOUVRect = new PhantomRect(0.9042968750000014f, 0.0278125f, 0.09375f, 0.171875f);
                paychartPrevButtonDisabledUVRect = new PhantomRect(0.9042968750000014f, 0.4028125f, 0.09375f, 0.171875f);
                paychartReturnButtonMOUVRect = new PhantomRect(0.00390625f, 0.3950000000000004f, 0.2871093750000069f, 0.1953125f);
                paychartReturnButtonDisabledUVRect = new PhantomRect(0.2968750000000046f, 0.395f, 0.2871093750000069f, 0.1953125f);
                paychartNextButtonMOUVRect = new PhantomRect(0.9042968750000014f, 0.2153125f, 0.09375f, 0.171875f);
                paychartNextButtonDisabledUVRect = new PhantomRect(0.9042968750000014f, 0.5903125f, 0.09375f, 0.171875f);
                
                paychartPrevButtonEnabledDrawRect  = new PhantomRect(0.07812500000000003f, 0.7194444444444444f, 0.11406249999999999f, 0.0750000015f);
                paychartReturnButtonEnabledDrawRect = new PhantomRect(0.2265625f, 0.6888888888888889f, 0.14687500000000001f, 0.10277778f);
                paychartNextButtonEnabledDrawRect = new PhantomRect(0.40625f, 0.7194444444444444f, 0.09843749999999999f, 0.0750000015f);
            }

            // Runs after the block above, so in either format the prev, return and next Enabled
            // draw rectangles end up with the values set in this if/else.
            if(usingJPSCFormat)
            {
                // In JPSC format, prev and next share y 0.7633 and size 0.075 by 0.6111 and sit at
                // x 0.3453 and 0.5789, with return between them at x 0.4422.
                paychartPrevButtonEnabledDrawRect  = new PhantomRect(0.3453125f, 0.76333333333333331f, 0.075f, 0.6111111f);
                paychartReturnButtonEnabledDrawRect = new PhantomRect(0.4421875f, 0.75916666f, 0.1148437494039536f, 0.6666667f);
                paychartNextButtonEnabledDrawRect  = new PhantomRect(0.578906238079071f, 0.76333333333333331f, 0.075f, 0.6111111f);
            }
            else
            {
                // In the default format, prev and next share y 0.7694 and size 0.1445 by 0.0708 at
                // x 0.2734 and 0.5773, and return is taller (0.1097) at x 0.4453.
                paychartPrevButtonEnabledDrawRect  = new PhantomRect(0.2734375f, 0.76944447f, 0.14453125f, 0.07083333f);
                paychartReturnButtonEnabledDrawRect = new PhantomRect(0.4453125f, 0.7361111f, 0.125f, 0.10972222f);
                paychartNextButtonEnabledDrawRect  = new PhantomRect(0.57734376f, 0.76944447f, 0.14453125f, 0.07083333f);
            }
            
            // Set the same way for both formats, after the format-specific button rectangles.
            paychartDrawRect = new PhantomRect(0.096875004470348358f, 0.1027777786552906f, 0.859375f, 1.427777767744661f);
            
            // Both sound counters start at zero each time pre-asset variables are set.
            iReelStopSoundToPlay = 0;
            iLastBetSoundPlayed = 0;
        }

        // Initialization of the math model
        public override void InitMathModel()
        {
            // init crystalforest symbol lists

            int[] mathModelSymbols = new int[248];

            // base game symbols
            mathModelSymbols[0]   = CRYSTAL_FOREST_SYMBOL_WILD;
            // The 248-entry table maps math-model indices to game symbol ids. Only 28 entries are
            // written, and every other entry keeps the int default 0, which is the same value as
            // CRYSTAL_FOREST_SYMBOL_JACKPOT.
            mathModelSymbols[8]   = CRYSTAL_FOREST_SYMBOL_JACKPOT;

            // Seven consecutive indices (10 to 16), followed by five more at 36 to 40. The
            // free-spin block below repeats this order: wild, jackpot, seven consecutive, then
            // five.
            mathModelSymbols[10]  = CRYSTAL_FOREST_SYMBOL_CRYSTAL;
            mathModelSymbols[11]  = CRYSTAL_FOREST_SYMBOL_CRYSTALBALL;
            mathModelSymbols[12]  = CRYSTAL_FOREST_SYMBOL_SPELLBOOK;
            mathModelSymbols[13]  = CRYSTAL_FOREST_SYMBOL_CANDLE;
            mathModelSymbols[14]  = CRYSTAL_FOREST_SYMBOL_MUSHROOMS;
            mathModelSymbols[15]  = CRYSTAL_FOREST_SYMBOL_FROG;
            mathModelSymbols[16]  = CRYSTAL_FOREST_SYMBOL_SNOWFLAKES;

            mathModelSymbols[36]  = CRYSTAL_FOREST_SYMBOL_SNOWQUEEN;
            mathModelSymbols[37]  = CRYSTAL_FOREST_SYMBOL_UNICORN;
            mathModelSymbols[38]  = CRYSTAL_FOREST_SYMBOL_DRAGON;
            mathModelSymbols[39]  = CRYSTAL_FOREST_SYMBOL_GOATBOY;
            mathModelSymbols[40]  = CRYSTAL_FOREST_SYMBOL_WOLF;

            // free spin symbols
            mathModelSymbols[135] = CRYSTAL_FOREST_SYMBOL_FS_WILD;
            // The free-spin entries are written with the FS ids (14 to 27), so the math model can
            // tell free-spin symbols apart from base ones. Their indices are not a fixed offset
            // from the base ones: 10 becomes 145 but 36 becomes 159.
            mathModelSymbols[143] = CRYSTAL_FOREST_SYMBOL_FS_JACKPOT;

            mathModelSymbols[145] = CRYSTAL_FOREST_SYMBOL_FS_CRYSTAL;
            mathModelSymbols[146] = CRYSTAL_FOREST_SYMBOL_FS_CRYSTALBALL;
            mathModelSymbols[147] = CRYSTAL_FOREST_SYMBOL_FS_SPELLBOOK;
            mathModelSymbols[148] = CRYSTAL_FOREST_SYMBOL_FS_CANDLE;
            mathModelSymbols[149] = CRYSTAL_FOREST_SYMBOL_FS_MUSHROOMS;
            mathModelSymbols[150] = CRYSTAL_FOREST_SYMBOL_FS_FROG;
            mathModelSymbols[151] = CRYSTAL_FOREST_SYMBOL_FS_SNOWFLAKES;

            mathModelSymbols[159] = CRYSTAL_FOREST_SYMBOL_FS_SNOWQUEEN;
            mathModelSymbols[160] = CRYSTAL_FOREST_SYMBOL_FS_UNICORN;
            mathModelSymbols[161] = CRYSTAL_FOREST_SYMBOL_FS_DRAGON;
            mathModelSymbols[162] = CRYSTAL_FOREST_SYMBOL_FS_GOATBOY;
            mathModelSymbols[163] = CRYSTAL_FOREST_SYMBOL_FS_WOLF;
            
            // The whole table is handed over once, after all 28 entries are written.
            mathModel.SetSymbolImageIndices(mathModelSymbols);
        }
        
        // Initialize symbol pays
        public override void InitSymbolPays()
        {
            // The base ranks are set first, and only the entries assigned below are overridden.
            base.InitSymbolPays();

            // Set the symbol ranks
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_WOLF]    = 1;
            // The five character symbols share rank 1. SNOWFLAKES, WILD and all free-spin ids are
            // not ranked here and keep whatever the base set.
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_DRAGON]  = 1;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_SNOWQUEEN] = 1;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_GOATBOY] = 1;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_UNICORN] = 1;

            // Ranks rise one per symbol from CRYSTAL (2) to FROG (7).
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_CRYSTAL] = 2;

            iSymbolRank[CRYSTAL_FOREST_SYMBOL_CRYSTALBALL] = 3;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_SPELLBOOK] = 4;

            iSymbolRank[CRYSTAL_FOREST_SYMBOL_CANDLE] = 5;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_MUSHROOMS] = 6;
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_FROG] = 7;

            // JACKPOT gets rank 0, below the character symbols' 1.
            iSymbolRank[CRYSTAL_FOREST_SYMBOL_JACKPOT] = 0;
            
            // symbolPays is passed to mathModel after the ranks are set. This method changes only
            // iSymbolRank, not the pays.
            mathModel.InitSymbolPays(symbolPays);
        }
        public override void AddInitAssetBundlesMethods()
        {
            // The base asset-bundle methods are queued first, then this game's InitAssetBundles is
            // added after them in InitCoroutineQueue.
            base.AddInitAssetBundlesMethods();

            InitCoroutineQueue.Add(this.InitAssetBundles());
        }
        private PhantomJSONData jsonData;
        private PhantomAssetBundle bundle;
    }
}
