/*
 * Runs the Alice Mad Tea Party five-reel slot: it defines its symbols and line pays, loads reel
 * strips from mathModel, and drives three on-reel character features (Alice, Cat, Caterpillar) and
 * two pick bonuses (a ten-teacup pick and a four-card Queen pick). InitPhantomSprites builds every
 * sprite, button, coordinate and prize list that the bonus code later fades, draws and reads.
 * ResetSpinBasedVariables clears the per-spin wild marks and holds the reels, UpdateReels fires
 * one pending character feature per call, and AddPrePayBonusRoundsToQueue turns
 * iAMTPBonusToTrigger into a queued pick bonus. InitBonus, UpdateBonus, HandleInput and
 * RenderBonusRound then dispatch on GetCurrentBonusID to the matching pick bonus.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty
{
	public partial class AliceMadTeaPartySlotGame : OBDERELFiveReelSlotGame
	{
		//==========================================================================
		// Symbols, bonuses and settings

		/// <summary>
		/// Symbol ids, the order of tileMapSymbols.
		/// </summary>
		public enum symbols
		{
			/// <summary>
			/// The members take the values 0 to 12, so WILD is 0 and BONUS is 12. There are
			/// thirteen of them, which must match AMTP_SYMBOL_COUNT.
			/// </summary>
			WILD, LOGO, ALICE, HATTER, RABBIT, BOTTLE, TEAPOT, CAKE, SPADE, HEART, CLUB, DIAMOND, BONUS
		}

		/// <summary>
		/// Sizes pSprites_SymbolHitAnimations and bounds its setup loop, so it has to equal the
		/// member count of symbols; a new symbol needs this raised too.
		/// </summary>
		public const int AMTP_SYMBOL_COUNT = 13;

		/// <summary>
		/// Character bonus ids of iAMTPBonusToTrigger (the pick bonuses use OBDERELSlotUtils' ids).
		/// </summary>
		public const int ALICE_WALK_BONUS = 3;
		/// <summary>
		/// These ids share iAMTPBonusToTrigger with OBDERELSlotUtils' pick-bonus ids and with -1
		/// for none. AddPrePayBonusRoundsToQueue compares by equality, so a clash with a pick-bonus
		/// id would queue that pick bonus.
		/// </summary>
		public const int CAT_BONUS = 4;
		public const int CATERPILLAR_BONUS = 7;

		public const int SMR_MAX_LOGOS_TO_THROW = 15;

		public enum MadHatterSubgameStates
		{
			/// <summary>
			/// InitMadHatterBonus puts the state back to DEFAULT at the start of every teacup
			/// bonus.
			/// </summary>
			DEFAULT, SELECTED_CUPCAKE, FOUND_DIAMOND, FOUND_RABBIT, REVEAL_REST_OF_PICKEM, FINISH_BONUS
		}

		public enum MadHatterBonusVars
		{
			/// <summary>
			/// Read through casts: the value 3 sizes pSprites_MadHatterMultiplier and its loops.
			/// The ten-cup arrays and loops use the literal 10, so a different cup count needs
			/// those changed as well.
			/// </summary>
			NUMBER_OF_MAD_HATTER_MULTIPLIERS = 3,
			NUMBER_OF_MAD_HATTER_BUTTONS = 10
		}

		public enum QueenSubgameStates
		{
			/// <summary>
			/// The field starts at INIT_QUEEN_BONUS, the first member.
			/// </summary>
			INIT_QUEEN_BONUS, DEFAULT, FIRST_FIND, SECOND_FIND, END_QUEEN_BONUS
		}

		public enum QueenBonusVars
		{
			/// <summary>
			/// Sizes every Queen card array and the setup loop that gives card i the suit i, so it
			/// must equal the member count of QueenBonusCardSuits.
			/// </summary>
			NUMBER_OF_QUEEN_CARDS = 4
		}

		public enum QueenBonusCardSuits
		{
			/// <summary>
			/// HEART is 0, SPADE 1, DIAMOND 2 and CLUB 3, matching the indexes that
			/// InitPhantomSprites adds to pList_QueenCardSuit.
			/// </summary>
			HEART, SPADE, DIAMOND, CLUB
		}

		/// <summary>
		/// The Cards_ strip holds a block of NUMBER_OF_CARD_DEFINITIONS - 1 frames a suit; the
		/// reveal ends on the wild frame.
		/// </summary>
		public enum QueenBonusCardDefinitions
		{
			FRAME_OF_WILD_SYMBOL = 62,
			/// <summary>
			/// With 15 definitions, each suit's block of the strip is 15 - 1 = 14 frames long.
			/// </summary>
			NUMBER_OF_CARD_DEFINITIONS = 15
		}

		/// <summary>
		/// How many voice lines of each kind the Queen has.
		/// </summary>
		public enum QueenBonusSounds
		{
			QUEEN_AHEM_SOUNDS = 1,
			QUEEN_HERE_SOUNDS = 1,
			QUEEN_NO_ME_SOUNDS = 1,
			QUEEN_SHHH_SOUNDS = 1
		}

		public enum RespinSubgameState
		{
			NONE, SPINNING_REELS
		}

		public static bool CONFIG_UseAliceMobileWinMeter = false;
		// Test settings: each makes every plain base spin trigger its bonus.
		public static bool CONFIG_TestSuperMadRespin = false;
		/// <summary>
		/// These are static, so they act on every instance at once. When several are set,
		/// SetBonusToTrigger takes the first in the order Mad Hatter, Queen, Alice, Cat,
		/// Caterpillar; the Super Mad Respin flag is not part of that chain.
		/// </summary>
		public static bool CONFIG_TestMadHatterBonus = false;
		public static bool CONFIG_TestQueenBonus = false;
		public static bool CONFIG_TestAliceBonus = false;
		public static bool CONFIG_TestCatBonus = false;
		public static bool CONFIG_TestCaterpillarBonus = false;
		public bool bTestFreeSpins;
		public bool bTestBaseGameOnly;

		/// <summary>
		/// Built with the object. InitReelProbs reads one strip per reel from its reelStrips.
		/// </summary>
		public AliceMadTeaPartyMathModel mathModel = new AliceMadTeaPartyMathModel();
		/// <summary>
		/// The character roll of a plain base spin: none, Mad Hatter, Queen, Alice walk, Cat,
		/// Caterpillar (bonusRollIDs).
		/// </summary>
		protected static readonly int[] bonusRollIDs = { -1, OBDERELSlotUtils.MAD_HATTER_BONUS, OBDERELSlotUtils.QUEENS_BONUS, ALICE_WALK_BONUS, CAT_BONUS, CATERPILLAR_BONUS };
		/// <summary>
		/// The six weights line up by position with bonusRollIDs, so both must keep the same length
		/// and order. They total 100, and 70 of that sits on the no-bonus entry.
		/// </summary>
		protected PhantomWeightTable pwtBonusToTrigger = new PhantomWeightTable(70, 8, 8, 5, 5, 4);
		/// <summary>
		/// GetJewelValue and GetRabbitValue pick one entry uniformly, because Random.Range(0,
		/// Length) excludes its upper bound.
		/// </summary>
		protected static readonly int[] jewelValues = { 10, 20, 30, 40, 50 };
		protected static readonly int[] rabbitValues = { 50, 75, 100 };

		//==========================================================================
		// Spin state

		public int iAMTPBonusToTrigger = -1;
		public int iLastActiveBonus = -1;
		protected int iNumberOfBonusSymbolsLanded;
		protected bool bGoingToTriggerFreeSpins;
		protected bool bGoingToTriggerSuperMadRespin;
		protected bool bSuperMadRespinEnabled;
		protected bool bDoingSuperMadRespin;
		protected RespinSubgameState eRespinSubgameState = RespinSubgameState.NONE;
		protected bool bFSMultiplierWasPicked;
		protected int iFSPickemMultipler = 1;
		/// <summary>
		/// Each feature has an is-going-to flag and a has-triggered flag. UpdateReels runs its
		/// Trigger method only while the first flag is set, and that method clears it and sets the
		/// second, so a feature fires once even though UpdateReels is called over and over.
		/// ResetSpinBasedVariables does not reset these flags.
		/// </summary>
		protected bool bAWIsGoingToTriggerBonus, bAWHasTriggeredBonus;
		protected bool bCatIsGoingToTriggerBonus, bCatHasTriggeredBonus;
		protected bool bCaterpillarIsGoingToTriggerBonus, bCaterpillarHasTriggeredBonus;
		/// <summary>
		/// TriggerCaterpillarBonus sets both. ResetSpinBasedVariables clears the flag each spin but
		/// leaves the last target value in place.
		/// </summary>
		protected bool bNeedsToUseCaterpillarMultiplier;
		protected int iCaterpillarTargetMultiplier;
		/// <summary>
		/// Alice sets this to 1 to 3, and it is reset to 0 each spin. TriggerAliceBonus uses it to
		/// index pSamples_AWFeatureMusic[iNumWildsThrown - 1], so that array needs at least three
		/// samples.
		/// </summary>
		protected int iNumWildsThrown;
		protected bool bIdleAliceIsPresent, bIdleAliceNeedsToAppear;
		/// <summary>
		/// [reel] and [reel][row]: where Alice's full-reel wilds, the Cat's wilds and the Queen's
		/// suit wilds cover the reels this spin.
		/// </summary>
		public bool[] bAWFullReelWildLocations = new bool[5];
		/// <summary>
		/// TriggerCatBonus marks rows 1 to 3, so SlotReel.ROW_COUNT must be above 3 for these rows
		/// to exist.
		/// </summary>
		public bool[][] bCatWildPositionTrackers = NewReelRowFlags();
		public bool[][] bQueenWildOverlayPositions = NewReelRowFlags();

		protected bool bIsStoryboardMusicPlaying;
		protected int iCurrentAmbientMusicTrack;
		protected int m_iFeatureBet;
		/// <summary>
		/// Trigger show time of a pick bonus (ms).
		/// </summary>
		protected int iMaxCharDelay = 2000;
		protected float fReelBounceTime = 100.0f;
		protected float fIdleFrameRate = 16.0f;
		/// <summary>
		/// Alice's walk starts at this point, and her disappearing animation plays at the shrink
		/// point below it.
		/// </summary>
		protected PhantomPoint pPoint_AliceMid = new PhantomPoint(0.5f, 0.45f);
		protected PhantomPoint pPoint_AliceShrink = new PhantomPoint(0.5f, 0.2f);

		//==========================================================================
		// Sprites

		protected PhantomSprite pCoinSpray, pSprite_WhiteBackdrop, pSprite_DummySoundController;
		protected PhantomSprite pSprite_AWBackdrop, pSprite_AWAlice, pSprite_AWAliceDisappears, pSprite_AWDummyTimer;
		protected PhantomSprite pSprite_CatShrug, pSprite_CatDummyTimer, pSprite_CaterpillarDummyTimer;
		/// <summary>
		/// One trigger sprite per reel, each made from its own Clone of the animation.
		/// </summary>
		protected PhantomSprite[] pSprite_FSBonusSymbolTrigger = new PhantomSprite[5];
		/// <summary>
		/// [symbol][reel]: the hit animation played over a landed wild or bonus symbol.
		/// </summary>
		protected PhantomSprite[][] pSprites_SymbolHitAnimations = new PhantomSprite[AMTP_SYMBOL_COUNT][];

		// Mad Hatter teacup pick: ten cups hiding seven cupcakes, two diamonds and a rabbit
		protected MadHatterSubgameStates eMadHatterSubgameState = MadHatterSubgameStates.DEFAULT;
		/// <summary>
		/// Every teacup bonus resets this to 1.
		/// </summary>
		public int iMadHatterMultiplier = 1;
		protected int iMadHatterNumberOfCupcakesPicked;
		protected int iMadHatterLastButtonPicked;
		protected int iMadHatterCupcakeDoubleRenderTracker = -1;
		/// <summary>
		/// Prize kind of each cup: 0 cupcake, 1 diamond, 2 rabbit.
		/// </summary>
		public PhantomArrayList<int> pList_MadHatterPrizes = new PhantomArrayList<int>();
		public PhantomArrayList<int> pList_MadHatterPrizeValues = new PhantomArrayList<int>();
		protected PhantomArrayList<PhantomSprite> pList_MadHatterKeepPicking = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// One flag per cup, indexed like pPoints_MadHatterButtonCoords and
		/// pButtons_MadHatterTeacups.
		/// </summary>
		public bool[] bHasMadHatterPrizeBeenSelected = new bool[10];
		public PhantomPoint[] pPoints_MadHatterButtonCoords = new PhantomPoint[10];
		protected PhantomPoint[] pPoints_MadHatterCupCakeCoords = new PhantomPoint[7];
		protected PhantomButton[] pButtons_MadHatterTeacups = new PhantomButton[10];
		protected PhantomButtonPalette pPalette_MadHatterTeacups = new PhantomButtonPalette();
		protected PhantomSprite pSprite_MadHatterBackdrop, pSprite_MadHatterTablecloth, pSprite_MadHatterMan, pSprite_MadHatterIntro;
		protected PhantomSprite pSprite_MadHatterPickATeacupSign, pSprite_MadHatterPickATeacupSignHighlight, pSprite_MadHatterCupDisappearFX;
		protected PhantomSprite pSprite_MadHatterDummyTimer, pSprite_MadHatterIdleDummyTimer;
		protected PhantomSprite[] pSprites_MadHatterMultiplier = new PhantomSprite[(int)MadHatterBonusVars.NUMBER_OF_MAD_HATTER_MULTIPLIERS];
		protected PhantomSprite[] pSprites_MadHatterTeacups = new PhantomSprite[10];
		protected PhantomSprite[] pSprites_MadHatterPrizes = new PhantomSprite[10];
		protected PhantomSprite[] pSprites_MadHatterPrizesGrey = new PhantomSprite[10];
		protected PhantomSprite[] pSprites_MadHatterPrizesCHEAT = new PhantomSprite[10];
		protected PhantomSprite[] pSprites_MadHatterPickFont = new PhantomSprite[10];
		protected PhantomSprite[] pSprites_MadHatterPickFontGrey = new PhantomSprite[10];

		// Queen card pick: a card a suit, each hiding a prize
		protected QueenSubgameStates eQueenSubgameState = QueenSubgameStates.INIT_QUEEN_BONUS;
		public int iQueenCardSelectionTracker;
		/// <summary>
		/// Both lists are filled once, in InitPhantomSprites: suits 0 to 3 in card order, and the
		/// prizes 10, 20, 50 and 100.
		/// </summary>
		public PhantomArrayList<int> pList_QueenCardSuit = new PhantomArrayList<int>();
		public PhantomArrayList<int> pList_QueenPrizes = new PhantomArrayList<int>();
		public PhantomPoint[] pPoints_QueenCardCoords = new PhantomPoint[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];
		protected PhantomPoint[] pPoints_QueenCardFontCoords = new PhantomPoint[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];
		protected PhantomButton[] pButtons_QueenCards = new PhantomButton[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];
		protected PhantomButtonPalette pPalette_QueenCards = new PhantomButtonPalette();
		protected PhantomSprite pSprite_QueenBackdrop, pSprite_QueenQueen, pSprite_QueenPickACardSign, pSprite_QueenPickACardSignHighlight, pSprite_QueenFont;
		protected PhantomSprite pSprite_QueenDummyTimer, pSprite_QueenDummyTimerIdle;
		protected PhantomSprite[] pSprites_QueenCards = new PhantomSprite[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];
		protected PhantomSprite[] pSprites_QueenCardsCHEAT = new PhantomSprite[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];
		protected PhantomSprite[] pSprites_QueenFontGrey = new PhantomSprite[(int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS];

		/// <summary>
		/// Static because field initializers call it. It builds five reels of ROW_COUNT flags, all
		/// false. Code that loops to m_iNumberOfReels indexes these arrays, so that count must not
		/// exceed 5.
		/// </summary>
		static bool[][] NewReelRowFlags()
		{
			bool[][] flags = new bool[5][];
			for (int i = 0; i < flags.Length; i++)
				flags[i] = new bool[SlotReel.ROW_COUNT];
			return flags;
		}

		/// <summary>
		/// Places the sprite at mid and sets its fade to 0, so it stays invisible until a queued
		/// fade raises it. It returns the same sprite so the assignment fits on one line.
		/// </summary>
		PhantomSprite NewHiddenSprite(PhantomSprite sprite, PhantomPoint mid)
		{
			sprite.SetMidPosition(mid);
			sprite.SetFadeLevel(0.0f);
			return sprite;
		}

		public override string GetSlotName()
		{
			return "AliceMadTeaParty";
		}

		//==========================================================================
		// Start-up

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Set after the base call, so this value replaces anything the base sets.
			storyboardOn = true;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			PhantomPoint mid = new PhantomPoint(0.5f, 0.5f);
			int i;

			pCoinSpray = new PhantomSprite();
			pSprite_DummySoundController = new PhantomSprite();
			pSprite_WhiteBackdrop = NewHiddenSprite(new PhantomSprite(pTexture_WhiteBackdrop), mid);
			pSprite_AWBackdrop = NewHiddenSprite(new PhantomSprite(pTexture_AWBackdrop), mid);
			pSprite_AWAlice = NewHiddenSprite(new PhantomSprite(pTileMap_AWAlice), pPoint_AliceMid);
			pSprite_AWAliceDisappears = NewHiddenSprite(new PhantomSprite(pTileMap_AWAliceDisappears), pPoint_AliceShrink);
			pSprite_CatShrug = NewHiddenSprite(new PhantomSprite(pTileMap_CatShrug), mid);
			pSprite_AWDummyTimer = new PhantomSprite();
			pSprite_CatDummyTimer = new PhantomSprite();
			pSprite_CaterpillarDummyTimer = new PhantomSprite();
			for (i = 0; i < pSprite_FSBonusSymbolTrigger.Length; i++)
				pSprite_FSBonusSymbolTrigger[i] = NewHiddenSprite(new PhantomSprite(pAnim_FSBonusSymbolTrigger.Clone()), mid);
			for (i = 0; i < AMTP_SYMBOL_COUNT; i++)
			{
				pSprites_SymbolHitAnimations[i] = new PhantomSprite[5];
				for (int reel = 0; reel < 5; reel++)
					pSprites_SymbolHitAnimations[i][reel] = NewHiddenSprite(pTileMaps_SymbolHitAnimations[i] != null ? new PhantomSprite(pTileMaps_SymbolHitAnimations[i]) : new PhantomSprite(), mid);
			}

			// Mad Hatter: cups in two rows of five, the cupcakes won line up along the top
			for (i = 0; i < 10; i++)
			{
				// Cups 0 to 4 form the top row and cups 5 to 9 the bottom row. For example, cup 7
				// sits at x = 0.2 + 0.15 * 2 = 0.5, y = 0.64, and cup 4 at (0.8, 0.42).
				pPoints_MadHatterButtonCoords[i] = new PhantomPoint(0.2f + 0.15f * (i % 5), i < 5 ? 0.42f : 0.64f);
				pSprites_MadHatterPickFont[i] = NewHiddenSprite(new PhantomSprite(string.Empty, pFont_Message), pPoints_MadHatterButtonCoords[i]);
				pSprites_MadHatterPickFontGrey[i] = NewHiddenSprite(new PhantomSprite(string.Empty, pFont_Message), pPoints_MadHatterButtonCoords[i]);
				// The hit rectangle is 0.1 by 0.18, centred on the cup, and is passed for both
				// rect arguments.
				pButtons_MadHatterTeacups[i] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y, 0.1f, 0.18f), PhantomUtil.CreateRectFromCenterCoord(pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y, 0.1f, 0.18f), (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null);
				// The insta path of InitMadHatterBonus calls this same handler directly with a
				// random eventID from 0 to 9.
				pButtons_MadHatterTeacups[i].buttonEventHandler = HandleMadHatterTeacupInput;
				pPalette_MadHatterTeacups.AddButton(pButtons_MadHatterTeacups[i]);
			}
			// The palette stays inactive until InitMadHatterBonus activates it. HandleInput also
			// updates it only while a bonus is running.
			pPalette_MadHatterTeacups.SetActive(false);
			for (i = 0; i < pPoints_MadHatterCupCakeCoords.Length; i++)
				pPoints_MadHatterCupCakeCoords[i] = new PhantomPoint(0.2f + 0.1f * i, 0.15f);
			// Ten prize kinds, one per cup, in this order: entries 0 to 6 are cupcakes (0), 7 and
			// 8 diamonds (1), and 9 the rabbit (2).
			for (i = 0; i < 7; i++)
				pList_MadHatterPrizes.Add(0);
			pList_MadHatterPrizes.Add(1);
			pList_MadHatterPrizes.Add(1);
			pList_MadHatterPrizes.Add(2);
			pSprite_MadHatterBackdrop = NewHiddenSprite(new PhantomSprite(pTexture_MadHatterBackdrop), mid);
			pSprite_MadHatterTablecloth = NewHiddenSprite(new PhantomSprite(pTexture_MadHatterTablecloth), mid);
			pSprite_MadHatterMan = NewHiddenSprite(new PhantomSprite(pTileMap_MadHatterMan), new PhantomPoint(0.5f, 0.2f));
			pSprite_MadHatterIntro = NewHiddenSprite(new PhantomSprite(pTileMap_MadHatterIntro), mid);
			pSprite_MadHatterPickATeacupSign = NewHiddenSprite(new PhantomSprite(pTexture_MadHatterPickATeacupSign), new PhantomPoint(0.5f, 0.85f));
			pSprite_MadHatterPickATeacupSignHighlight = NewHiddenSprite(new PhantomSprite(pTexture_MadHatterPickATeacupSignHighlight), new PhantomPoint(0.5f, 0.85f));
			pSprite_MadHatterCupDisappearFX = NewHiddenSprite(new PhantomSprite(pTileMap_MadHatterCupDisappearFX), mid);
			pSprite_MadHatterDummyTimer = new PhantomSprite();
			pSprite_MadHatterIdleDummyTimer = new PhantomSprite();
			for (i = 0; i < pSprites_MadHatterMultiplier.Length; i++)
				pSprites_MadHatterMultiplier[i] = NewHiddenSprite(new PhantomSprite(pTileMaps_MadHatterMultipliers[i]), new PhantomPoint(0.85f, 0.2f + 0.1f * i));

			// Queen: four cards in a row, a suit each
			for (i = 0; i < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; i++)
			{
				// Cards sit at x = 0.2, 0.4, 0.6 and 0.8, with y = 0.55; each card's text is
				// placed at y = 0.7.
				pPoints_QueenCardCoords[i] = new PhantomPoint(0.2f + 0.2f * i, 0.55f);
				pPoints_QueenCardFontCoords[i] = new PhantomPoint(0.2f + 0.2f * i, 0.7f);
				pSprites_QueenCards[i] = NewHiddenSprite(new PhantomSprite(pTileMap_QueenCardWalkTurn), pPoints_QueenCardCoords[i]);
				pSprites_QueenCardsCHEAT[i] = NewHiddenSprite(new PhantomSprite(pTileMap_QueenCardWalkTurn), pPoints_QueenCardCoords[i]);
				pSprites_QueenFontGrey[i] = NewHiddenSprite(new PhantomSprite(string.Empty, pFont_Message), pPoints_QueenCardFontCoords[i]);
				// Each card's hit rectangle is 0.15 by 0.35, centred on the card.
				pButtons_QueenCards[i] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(pPoints_QueenCardCoords[i].x, pPoints_QueenCardCoords[i].y, 0.15f, 0.35f), PhantomUtil.CreateRectFromCenterCoord(pPoints_QueenCardCoords[i].x, pPoints_QueenCardCoords[i].y, 0.15f, 0.35f), (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null);
				pButtons_QueenCards[i].buttonEventHandler = HandleQueenInput;
				pPalette_QueenCards.AddButton(pButtons_QueenCards[i]);
				// Card i gets suit i, so the cards read HEART, SPADE, DIAMOND, CLUB from left to
				// right.
				pList_QueenCardSuit.Add(i);
			}
			pPalette_QueenCards.SetActive(false);
			pList_QueenPrizes.Add(10);
			pList_QueenPrizes.Add(20);
			pList_QueenPrizes.Add(50);
			pList_QueenPrizes.Add(100);
			pSprite_QueenBackdrop = NewHiddenSprite(new PhantomSprite(pTexture_QueenBackdrop), mid);
			pSprite_QueenQueen = NewHiddenSprite(new PhantomSprite(pTileMap_QueenQueen), new PhantomPoint(0.5f, 0.2f));
			pSprite_QueenPickACardSign = NewHiddenSprite(new PhantomSprite(pTexture_QueenPickACardSign), new PhantomPoint(0.5f, 0.85f));
			pSprite_QueenPickACardSignHighlight = NewHiddenSprite(new PhantomSprite(pTexture_QueenPickACardSignHighlight), new PhantomPoint(0.5f, 0.85f));
			pSprite_QueenFont = NewHiddenSprite(new PhantomSprite(string.Empty, pFont_Message), mid);
			pSprite_QueenDummyTimer = new PhantomSprite();
			pSprite_QueenDummyTimerIdle = new PhantomSprite();
		}

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			// Pays per line bet for 1 to 5 of a kind; the bonus symbol pays nothing on a line.
			AddSymbolPay((int)symbols.WILD, 0, 0, 50, 250, 1000);
			AddSymbolPay((int)symbols.LOGO, 0, 0, 40, 150, 500);
			AddSymbolPay((int)symbols.ALICE, 0, 0, 30, 100, 400);
			AddSymbolPay((int)symbols.HATTER, 0, 0, 25, 80, 300);
			AddSymbolPay((int)symbols.RABBIT, 0, 0, 20, 60, 200);
			AddSymbolPay((int)symbols.BOTTLE, 0, 0, 15, 50, 150);
			AddSymbolPay((int)symbols.TEAPOT, 0, 0, 15, 50, 150);
			AddSymbolPay((int)symbols.CAKE, 0, 0, 10, 40, 125);
			AddSymbolPay((int)symbols.SPADE, 0, 0, 5, 20, 100);
			AddSymbolPay((int)symbols.HEART, 0, 0, 5, 20, 100);
			AddSymbolPay((int)symbols.CLUB, 0, 0, 5, 20, 100);
			AddSymbolPay((int)symbols.DIAMOND, 0, 0, 5, 20, 100);
		}

		public override void InitReelProbs()
		{
			base.InitReelProbs();
			// One strip per reel, so mathModel.reelStrips needs at least m_iNumberOfReels entries.
			for (int i = 0; i < m_iNumberOfReels; i++)
				slotReels[i].InitReelStrip(mathModel.reelStrips[i], AliceMadTeaPartyMathModel.REEL_STOP_COUNT);
		}

		public override int GetWildSymbol()
		{
			return (int)symbols.WILD;
		}

		public override int GetScatterSymbol()
		{
			// Scatter and bonus are the same symbol, BONUS.
			return GetBonusSymbol();
		}

		public override int GetBonusSymbol()
		{
			return (int)symbols.BONUS;
		}

		public int GetMaxBetPerLine()
		{
			return m_iMaxBetPerLine;
		}

		public long GetTotalBetAmount()
		{
			return GetTotalBetAmount(true);
		}

		PhantomSample m_pSampleStoryBoardMusic
		{
			get { return storyboardMusic; }
			set { storyboardMusic = value; }
		}

		//==========================================================================
		// Spins

		/// <summary>
		/// Clears what the last spin's features left on the reels, and holds every reel until
		/// UpdateOKToStopSpinningReels lets it land.
		/// </summary>
		public override void ResetSpinBasedVariables()
		{
			// The base reset runs first, then this game's per-spin state is cleared.
			// iAMTPBonusToTrigger and the character feature flags are left as they are.
			base.ResetSpinBasedVariables();
			for (int i = 0; i < 5; i++)
			{
				// Each reel is held here; it lands only after UpdateOKToStopSpinningReels allows
				// it.
				slotReels[i].SetOKToStopSpinning(false);
				bAWFullReelWildLocations[i] = false;
				// The row flags are cleared in place, so the arrays made by NewReelRowFlags are
				// kept rather than replaced.
				System.Array.Clear(bCatWildPositionTrackers[i], 0, SlotReel.ROW_COUNT);
				System.Array.Clear(bQueenWildOverlayPositions[i], 0, SlotReel.ROW_COUNT);
			}
			iNumberOfBonusSymbolsLanded = 0;
			iNumWildsThrown = 0;
			bNeedsToUseCaterpillarMultiplier = false;
			bGoingToTriggerFreeSpins = false;
			bGoingToTriggerSuperMadRespin = false;
		}

		/// <summary>
		/// Rolls the bonus this base spin brings: a test setting forces its bonus.
		/// </summary>
		private void SetBonusToTrigger()
		{
			// With no test setting on, GetRandomID gives an index into bonusRollIDs. Index 0
			// yields -1 (no bonus), index 3 ALICE_WALK_BONUS, and so on.
			if (CONFIG_TestMadHatterBonus)
				iAMTPBonusToTrigger = OBDERELSlotUtils.MAD_HATTER_BONUS;
			else if (CONFIG_TestQueenBonus)
				iAMTPBonusToTrigger = OBDERELSlotUtils.QUEENS_BONUS;
			else if (CONFIG_TestAliceBonus)
				iAMTPBonusToTrigger = ALICE_WALK_BONUS;
			else if (CONFIG_TestCatBonus)
				iAMTPBonusToTrigger = CAT_BONUS;
			else if (CONFIG_TestCaterpillarBonus)
				iAMTPBonusToTrigger = CATERPILLAR_BONUS;
			else
				iAMTPBonusToTrigger = bonusRollIDs[pwtBonusToTrigger.GetRandomID()];
		}

		/// <summary>
		/// The character shows up while the reels spin; reel 0 waits for it.
		/// </summary>
		public override void UpdateReels()
		{
			// Only one feature fires per call. If two flags are set, the later one keeps its flag
			// and fires on a following call. The trigger runs before base.UpdateReels, so its wild
			// marks already exist when the reels update.
			if (bAWIsGoingToTriggerBonus)
				TriggerAliceBonus();
			else if (bCatIsGoingToTriggerBonus)
				TriggerCatBonus();
			else if (bCaterpillarIsGoingToTriggerBonus)
				TriggerCaterpillarBonus();
			base.UpdateReels();
		}

		/// <summary>
		/// Alice walks over the reels and turns one to three of reels 2 to 5 wild.
		/// </summary>
		private void TriggerAliceBonus()
		{
			// One timestamp is taken so that every queued fade, animation, sound and timer below
			// starts together.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bAWIsGoingToTriggerBonus = false;
			bAWHasTriggeredBonus = true;
			// Random.Range excludes its upper bound, so this gives 1 to 3 wild reels.
			iNumWildsThrown = UnityEngine.Random.Range(1, 4);
			// A reel that is already marked is rolled again, so exactly iNumWildsThrown distinct
			// reels are marked. The reels come from 1 to m_iNumberOfReels - 1 (1 to 4 with five
			// reels); fewer than three such reels would keep this loop from ending when three
			// wilds are rolled.
			for (int i = 0; i < iNumWildsThrown; )
			{
				int reel = UnityEngine.Random.Range(1, m_iNumberOfReels);
				if (!bAWFullReelWildLocations[reel])
				{
					bAWFullReelWildLocations[reel] = true;
					i++;
				}
			}
			// Insta spins keep the wild marks but queue no backdrop, animation, music or timer.
			if (!bInstaSpinsEnabled)
			{
				StopStoryboardMusic();
				pSprite_AWBackdrop.QueueFade(fTime, 0.0f, 1.0f, 150.0f);
				pSprite_AWAlice.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				// Plays frames 0 to 31 at fIdleFrameRate.
				pSprite_AWAlice.QueueTileMapAnimation(fTime, 0, 31, fIdleFrameRate);
				// The music follows the wild count: two wild reels play
				// pSamples_AWFeatureMusic[1].
				pSprite_WhiteBackdrop.QueuePlaySound(fTime, pSamples_AWFeatureMusic[iNumWildsThrown - 1]);
				// A dummy action on an empty sprite that acts only as a 2000 ms timer.
				pSprite_AWDummyTimer.QueueDummyAction(fTime, 2000.0f);
			}
		}

		/// <summary>
		/// The Cat turns two to five symbols of reels 2 to 5 wild.
		/// </summary>
		private void TriggerCatBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bCatIsGoingToTriggerBonus = false;
			bCatHasTriggeredBonus = true;
			// This gives 2 to 5 wilds.
			int iWilds = UnityEngine.Random.Range(2, 6);
			// Cells are drawn from reels 1 to 4 and rows 1 to 3, which is 12 cells with five
			// reels, and taken cells are rolled again. That yields distinct cells and ends, since
			// at most five are needed; row 0 and reel 0 are never chosen.
			for (int i = 0; i < iWilds; )
			{
				int reel = UnityEngine.Random.Range(1, m_iNumberOfReels);
				int row = UnityEngine.Random.Range(1, 4);
				if (!bCatWildPositionTrackers[reel][row])
				{
					bCatWildPositionTrackers[reel][row] = true;
					i++;
				}
			}
			if (!bInstaSpinsEnabled)
			{
				StopStoryboardMusic();
				pSprite_WhiteBackdrop.QueuePlaySound(fTime, pSample_CatMusicLoop, true);
				pSprite_CatDummyTimer.QueueDummyAction(fTime, 2000.0f);
			}
		}

		/// <summary>
		/// The Caterpillar multiplies this spin's line wins (see GetMultiplierForPayout).
		/// </summary>
		private void TriggerCaterpillarBonus()
		{
			bCaterpillarIsGoingToTriggerBonus = false;
			bCaterpillarHasTriggeredBonus = true;
			bNeedsToUseCaterpillarMultiplier = true;
			// Random.Range(0, 11) gives a whole number from 0 to 10.
			iCaterpillarTargetMultiplier = UnityEngine.Random.Range(0, 11);
			if (!bInstaSpinsEnabled)
				pSprite_CaterpillarDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000.0f);
		}

		/// <summary>
		/// The Super Mad Respin has no respin of its own here, so its landings add nothing.
		/// </summary>
		private void HandleSuperMadRespinReelLanding(int reel, int row)
		{
		}

		private void FadeOutIdleAnims(float fTime)
		{
			bIdleAliceIsPresent = false;
			bIdleAliceNeedsToAppear = false;
		}

		private void UpdateMusicFreeSpinsPayingOutState()
		{
		}

		private void RecordSlotAnalyticsThisSpin()
		{
			// Writes one line to the Unity console for every call.
			Debug.Log("AliceMadTeaParty spin: bonus " + iAMTPBonusToTrigger + ", free spins " + bGoingToTriggerFreeSpins + ", super mad respin " + bGoingToTriggerSuperMadRespin);
		}

		/// <summary>
		/// The count-up starts with its payout sound, which sets how long it runs.
		/// </summary>
		public override void StartCountup()
		{
			base.StartCountup();
			// The payout sound is played only when something pays, so a zero payout stays silent.
			if (m_i64CreditsToPayout > 0)
				PlayPayingOutSound();
		}

		//==========================================================================
		// Pick bonuses

		private int GetJewelValue()
		{
			return jewelValues[UnityEngine.Random.Range(0, jewelValues.Length)];
		}

		private int GetRabbitValue()
		{
			return rabbitValues[UnityEngine.Random.Range(0, rabbitValues.Length)];
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			// The base queue is filled first, then at most one pick bonus is added. The Alice, Cat
			// and Caterpillar ids queue nothing here, because those features play out on the
			// reels.
			base.AddPrePayBonusRoundsToQueue(pQueue);
			if (iAMTPBonusToTrigger == OBDERELSlotUtils.MAD_HATTER_BONUS)
				AddMadHatterBonusRoundToQueue(pQueue);
			else if (iAMTPBonusToTrigger == OBDERELSlotUtils.QUEENS_BONUS)
				AddQueenBonusRoundToQueue(pQueue);
		}

		private void AddMadHatterBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation theBonus = new BonusInformation();
			theBonus.eTaskType = BonusRoundTasks.BONUS;
			theBonus.iUniqueID = OBDERELSlotUtils.MAD_HATTER_BONUS;
			// The trigger shows for iMaxCharDelay, which is 2000 ms, and leaving the bonus takes
			// no transition time.
			theBonus.fTimeToShowTriggered = iMaxCharDelay;
			theBonus.fTimeToTransitionOutOf = 0.0f;
			// SPECIFIC_SYMBOLS is the winning-line type set for this queued bonus.
			theBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(theBonus, theQueue);
		}

		public override void InitBonus()
		{
			// Ids other than the two pick bonuses get only the base behaviour; the same holds in
			// UpdateBonus.
			base.InitBonus();
			if (GetCurrentBonusID() == OBDERELSlotUtils.MAD_HATTER_BONUS)
				InitMadHatterBonus();
			else if (GetCurrentBonusID() == OBDERELSlotUtils.QUEENS_BONUS)
				InitQueenBonus();
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (GetCurrentBonusID() == OBDERELSlotUtils.MAD_HATTER_BONUS)
				UpdateMadHatterBonus();
			else if (GetCurrentBonusID() == OBDERELSlotUtils.QUEENS_BONUS)
				UpdateQueenBonus();
		}

		/// <summary>
		/// The pick bonuses take their picks through their button palettes.
		/// </summary>
		public override void HandleInput()
		{
			base.HandleInput();
			// Outside DOING_BONUS neither palette is updated, so cup and card taps are ignored.
			if (m_eGameState != GameStates.DOING_BONUS)
				return;
			if (GetCurrentBonusID() == OBDERELSlotUtils.MAD_HATTER_BONUS)
				pPalette_MadHatterTeacups.Update();
			else if (GetCurrentBonusID() == OBDERELSlotUtils.QUEENS_BONUS)
				pPalette_QueenCards.Update();
		}

		/// <summary>
		/// Deals the cups and opens the table; in insta mode the first cup is picked at once.
		/// </summary>
		private void InitMadHatterBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Every teacup bonus starts from the DEFAULT state, no cupcakes, a multiplier of 1 and
			// no bonus win, so nothing carries over from an earlier one.
			eMadHatterSubgameState = MadHatterSubgameStates.DEFAULT;
			iMadHatterNumberOfCupcakesPicked = 0;
			iMadHatterMultiplier = 1;
			iMadHatterCupcakeDoubleRenderTracker = -1;
			m_i64BonusWinAmount = 0;
			StopStoryboardMusic();
			SetupPrizesAndTeacupPickemAssets();
			pPalette_MadHatterTeacups.SetActive(true);
			pPalette_MadHatterTeacups.SetVisible(true);

			if (bInstaSpinsEnabled == false)
			{
				pSprite_MadHatterBackdrop.QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				pSprite_MadHatterBackdrop.QueuePlaySound(fTime, pSample_MHMusic, true);
				pSprite_MadHatterTablecloth.QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				pSprite_MadHatterIntro.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				// The intro plays frames 0 to 22 at 16.
				pSprite_MadHatterIntro.QueueTileMapAnimation(fTime, 0, 22, 16.0f);
				pSprite_MadHatterMan.QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				for (int i = 0; i < 10; i++)
					pSprites_MadHatterTeacups[i].QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				for (int i = 0; i < (int)MadHatterBonusVars.NUMBER_OF_MAD_HATTER_MULTIPLIERS; i++)
					pSprites_MadHatterMultiplier[i].QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				pSprite_MadHatterPickATeacupSign.QueueFade(fTime, 0.0f, 1.0f, 500.0f);
				// Picks open once the table is laid.
				pSprite_MadHatterDummyTimer.QueueDummyAction(fTime, 1500.0f);
				// A separate 10000 ms timer on its own empty sprite.
				pSprite_MadHatterIdleDummyTimer.QueueDummyAction(fTime, 10000.0f);
			}
			else
			{
				// In insta mode there is no table show: a button event with a random cup from 0 to
				// 9 is built and passed straight to the pick handler.
				ButtonEvent tempEvent = new ButtonEvent();
				tempEvent.eventID = UnityEngine.Random.Range(0, 10);
				HandleMadHatterTeacupInput(tempEvent);
			}
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			int i;
			// The teacup scene is drawn from the backdrop and tablecloth up through cups, prizes,
			// labels and multipliers, ending with the disappear effect, signs and intro.
			if (GetCurrentBonusID() == OBDERELSlotUtils.MAD_HATTER_BONUS)
			{
				pSprite_MadHatterBackdrop.Draw();
				pSprite_MadHatterTablecloth.Draw();
				pSprite_MadHatterMan.Draw();
				for (i = 0; i < 10; i++)
				{
					pSprites_MadHatterTeacups[i].Draw();
					pSprites_MadHatterPrizesGrey[i].Draw();
					pSprites_MadHatterPrizes[i].Draw();
					pSprites_MadHatterPickFont[i].Draw();
					pSprites_MadHatterPickFontGrey[i].Draw();
				}
				for (i = 0; i < pList_MadHatterKeepPicking.Size(); i++)
					pList_MadHatterKeepPicking[i].Draw();
				for (i = 0; i < pSprites_MadHatterMultiplier.Length; i++)
					pSprites_MadHatterMultiplier[i].Draw();
				pSprite_MadHatterCupDisappearFX.Draw();
				pSprite_MadHatterPickATeacupSign.Draw();
				pSprite_MadHatterPickATeacupSignHighlight.Draw();
				pSprite_MadHatterIntro.Draw();
			}
			else if (GetCurrentBonusID() == OBDERELSlotUtils.QUEENS_BONUS)
			{
				pSprite_QueenBackdrop.Draw();
				pSprite_QueenQueen.Draw();
				for (i = 0; i < pSprites_QueenCards.Length; i++)
				{
					pSprites_QueenCards[i].Draw();
					pSprites_QueenFontGrey[i].Draw();
				}
				pSprite_QueenFont.Draw();
				pSprite_QueenPickACardSign.Draw();
				pSprite_QueenPickACardSignHighlight.Draw();
			}
			// The white backdrop is drawn after either bonus scene, and also when neither pick
			// bonus is current.
			pSprite_WhiteBackdrop.Draw();
		}
	}
}
