/*
 * Holds the Super Jackpot Party bonus and art state and loads it. AddInitAssetBundlesMethods only
 * queues the InitAssetBundles coroutine. When stepped, that coroutine creates four asset bundles
 * and waits until all four report ready. It then fills the texture fields, cuts every tile map
 * from one JSON sprite sheet, creates the fonts, loads every sound from the first bundle and
 * allocates the sprite and texture arrays. The present colour lists are static and shared by all
 * instances; every other field belongs to one game.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// One version number for all four bundles: InitAssetBundles passes it to each bundle's
		/// Init, so changing it applies to every one of them. It is static, shared by every
		/// instance.
		/// </summary>
		public static int SuperJackpotPartyBundleVersion = 1;

		//==========================================================================
		// Bonus state

		/// <summary>
		/// 0 picking, 1 dance, 2 whack, 3 picking under a multiplier, 4 a pooper found; then
		/// BONUS_STATE_REVEAL and BONUS_STATE_DONE.
		/// </summary>
		public int bonusState;
		public int bonusSubState;
		public int m_iPresentMultiplier1 = 1;
		public int m_iPresentMultiplier2 = 1;
		public int iRemainingMultiplierPicks1;
		public int iRemainingMultiplierPicks2;
		public int poopersFound;
		protected int iCurrentInfoBanner;
		protected long m_iDanceWinnings;
		/// <summary>
		/// What each of the 43 presents holds (see presentPrizeTable).
		/// </summary>
		public int[] presentPrizesValues = new int[43];
		/// <summary>
		/// The presents by colour; each colour has its own opening animation.
		/// </summary>
		protected static int[] reds = { 8, 10, 12, 14, 18, 19, 23, 29 };
		/// <summary>
		/// Together with reds, the four colour lists hold 8 + 14 + 13 + 8 = 43 indices, each of 0
		/// to 42 exactly once, so every present has exactly one colour.
		/// </summary>
		protected static int[] purples = { 0, 2, 4, 6, 16, 21, 25, 27, 31, 34, 35, 38, 39, 42 };
		protected static int[] greens = { 1, 3, 5, 7, 9, 11, 13, 17, 22, 28, 32, 36, 40 };
		protected static int[] yellows = { 15, 20, 24, 26, 30, 33, 37, 41 };
		/// <summary>
		/// The variable multiplier: 3x for 2 picks, 3x for 3, 5x for 1 or 10x for 1.
		/// </summary>
		protected PhantomWeightTable pwtVariableMultipliers = new PhantomWeightTable(40, 30, 20, 10);
		/// <summary>
		/// One position and one rect per present, indexed like presentPrizesValues and the colour
		/// lists.
		/// </summary>
		public PhantomPoint[] m_pBonusPresentPosition = new PhantomPoint[43];
		public PhantomRect[] m_pBonusPresentRect = new PhantomRect[43];

		// Whack-a-pooper
		protected bool m_bDoingWhackPooperBonus;
		protected bool m_bWaitingOnWhackSelection;
		protected int m_iWhackPicksRemaining;
		protected int m_iBonusWhackLocation;
		protected long m_iWhackWinnings;
		/// <summary>
		/// Six prize values, the same length as the pooper sprite, prize sprite and pooper tile map
		/// arrays below.
		/// </summary>
		protected long[] m_iWhackPrizeValue = new long[6];
		protected PhantomSprite m_pWhackBackgroundSprite;
		protected PhantomSprite m_pWhackMeterSprite;
		protected PhantomSprite m_pWhackMalletSprite;
		protected PhantomSprite m_pWhackMeterPicksSprite;
		protected PhantomSprite m_pWhackMeterWinSprite;
		protected PhantomSprite m_pExtraWhackSprite;
		protected PhantomSprite[] m_pWhackPooperSprite = new PhantomSprite[6];
		protected PhantomSprite[] m_pWhackPrizeSprite = new PhantomSprite[6];
		protected PhantomTileMap m_pWhackMalletTilemap;
		/// <summary>
		/// Created with six entries here; InitAssetBundles fills them from WhackPooper0 to
		/// WhackPooper5 without reallocating the array.
		/// </summary>
		protected PhantomTileMap[] m_pWhackPooperTilemap = new PhantomTileMap[6];

		// Party favours, ordered noise, hat, popper, tickler, horn
		protected PhantomRect[] partyFavorRects = new PhantomRect[5];
		protected PhantomSprite[] partyFavorSprites;
		protected PhantomSprite[] partyFavorSpritesGrey;

		// Reduced-graphics figures: mid positions, and the party-goers in 1280x720 pixels
		protected PhantomPoint AlienMidPos;
		protected PhantomPoint BossMidPos;
		protected PhantomPoint CopMidPos;
		protected PhantomPoint NerdMidPos;
		protected PhantomPoint PunkMidPos;
		/// <summary>
		/// Pixel coordinates in the same 1280 by 720 space that LoadTileMap gives every tile map.
		/// </summary>
		protected float tiffX = 526.5f;
		protected float tiffY = 286.5f;
		protected float johnX = 746.0f;
		protected float johnY = 289.5f;
		protected float jordX = 578.5f;
		protected float jordY = 279.5f;

		protected bool balloonSoundPlayed;
		protected bool discoBallSoundPlayed;
		protected bool m_bPlayingCountup;

		// Symbols: one static sheet, and animations for the balloon, disco ball, present and jackpot 7
		protected PhantomTileMap m_pStaticSymbolTilemap;
		protected PhantomTileMap m_pBalloonsAnimTilemap;
		protected PhantomTileMap m_pDiscoBallAnimTilemap;
		protected PhantomTileMap m_pPresentAnimTilemap;
		protected PhantomTileMap m_pJackpot7AnimTilemap;

		//==========================================================================
		// Samples

		protected PhantomSample[] sjpReelSample = new PhantomSample[7];
		/// <summary>
		/// Each array's length sets how many numbered sounds LoadSamples loads into it: popSample
		/// gets pop1 to pop3, and lineSample gets line1 to line20.
		/// </summary>
		protected PhantomSample[] popSample = new PhantomSample[3];
		protected PhantomSample[] paMultiBonusSample = new PhantomSample[2];
		protected PhantomSample[] paPlayWhackSample = new PhantomSample[3];
		protected PhantomSample[] bossSample = new PhantomSample[2];
		protected PhantomSample[] alienSample = new PhantomSample[4];
		protected PhantomSample[] nerdSample = new PhantomSample[2];
		protected PhantomSample[] nunSample = new PhantomSample[1];
		protected PhantomSample[] sargSample = new PhantomSample[1];
		protected PhantomSample[] copSample = new PhantomSample[2];
		protected PhantomSample[] rockerSample = new PhantomSample[4];
		protected PhantomSample[] paPooperSample = new PhantomSample[6];
		protected PhantomSample[] paHitSample = new PhantomSample[3];
		protected PhantomSample[] swishSample = new PhantomSample[4];
		protected PhantomSample[] splitsSample = new PhantomSample[3];
		protected PhantomSample[] bupSample = new PhantomSample[2];
		protected PhantomSample[] lineSample = new PhantomSample[20];
		/// <summary>
		/// Single sounds, each loaded by name from the first bundle in InitAssetBundles.
		/// </summary>
		protected PhantomSample newBonusMusicSample, discoLoopSample, balloonsUpSample, sjpShoutSample, balloonSample,
			discoBallSample, reelStopSample, anticipationSample, partyHornSample, partyPopperSample, prizeSpinSample,
			pooperUpSample, pooperDropSample, hammerHitSample, alienStarsSample, nerdStarsSample, rockStarsSample,
			sargStarsSample, constructStarsSample, danceBonusSample, goSample, bupEnd2Sample;

		//==========================================================================
		// Loading

		public override void AddInitAssetBundlesMethods()
		{
			// Calling InitAssetBundles here only builds its enumerator. None of its body, not even
			// creating the bundles, runs until whatever works through InitCoroutineQueue steps it.
			InitCoroutineQueue.Add(InitAssetBundles());
			base.AddInitAssetBundlesMethods();
		}

		/// <summary>
		/// Opens the game's four bundles and loads its art, sheets, fonts and sounds, and makes
		/// the arrays the init hooks fill. With no bundle on this machine every asset is blank.
		/// </summary>
		IEnumerator InitAssetBundles()
		{
			// Fresh bundle objects on every run, replacing any the fields held; each is then
			// initialised with its own file name and the shared version.
			bundle1 = new PhantomAssetBundle();
			bundle2 = new PhantomAssetBundle();
			bundle3 = new PhantomAssetBundle();
			bundle4 = new PhantomAssetBundle();
			bundle1.Init("SuperJackpotParty1.unity3d", SuperJackpotPartyBundleVersion);
			bundle2.Init("SuperJackpotParty2.unity3d", SuperJackpotPartyBundleVersion);
			bundle3.Init("SuperJackpotParty3.unity3d", SuperJackpotPartyBundleVersion);
			bundle4.Init("SuperJackpotParty4.unity3d", SuperJackpotPartyBundleVersion);
			// Yields and checks again until all four bundles are ready; if one never gets ready,
			// the coroutine never gets past here and none of the assets below are set.
			while (!bundle1.ReadyForLoad() || !bundle2.ReadyForLoad() || !bundle3.ReadyForLoad() || !bundle4.ReadyForLoad())
				yield return null;

			// Each name must match the asset name in the bundle that loads it, and the split
			// across bundles is fixed per name, so moving an asset to another bundle means
			// changing which bundle loads it here.
			textureBalloonMass = bundle1.Load<Texture2D>("textureBalloonMass", "");
			textureSuperJackpotPartyTransition = bundle1.Load<Texture2D>("textureSuperJackpotPartyTransition", "");
			textureLogoTitleAnimSmall = bundle1.Load<Texture2D>("textureLogoTitleAnimSmall", "");
			textureLightsOut = bundle1.Load<Texture2D>("textureLightsOut", "");
			texturePaytableButton = bundle1.Load<Texture2D>("texturePaytableButton", "");
			textureDimCube = bundle1.Load<Texture2D>("textureDimCube", "");
			texturePresentBonusBackground = bundle2.Load<Texture2D>("texturePresentBonusBackground", "");
			textureSuperJackpotPartyBonusStuff = bundle2.Load<Texture2D>("textureSuperJackpotPartyBonusStuff", "");
			textureMultiplierBonus = bundle2.Load<Texture2D>("textureMultiplierBonus", "");
			textureStaticParty = bundle2.Load<Texture2D>("textureStaticParty", "");
			textureDanceBonusBox = bundle3.Load<Texture2D>("textureDanceBonusBox", "");
			textureDanceBonusMeter = bundle3.Load<Texture2D>("textureDanceBonusMeter", "");
			textureSuperJackpotPArtyWhack = bundle3.Load<Texture2D>("textureSuperJackpotPArtyWhack", "");
			textureMallet = bundle3.Load<Texture2D>("textureMallet", "");
			textureHelpScreen1 = bundle4.Load<Texture2D>("textureHelpScreen1", "");
			textureHelpScreen2 = bundle4.Load<Texture2D>("textureHelpScreen2", "");
			textureHelpScreen3 = bundle4.Load<Texture2D>("textureHelpScreen3", "");
			textureHelpScreen4 = bundle4.Load<Texture2D>("textureHelpScreen4", "");
			textureHelpScreen5 = bundle4.Load<Texture2D>("textureHelpScreen5", "");
			textureHelpScreen6 = bundle4.Load<Texture2D>("textureHelpScreen6", "");
			textureHelpScreen7 = bundle4.Load<Texture2D>("textureHelpScreen7", "");
			textureHelpScreen8 = bundle4.Load<Texture2D>("textureHelpScreen8", "");
			// The five party-goer textures are wrapped in PhantomTexture as they load; the
			// textures above are stored as loaded.
			pTextureAlien = new PhantomTexture(bundle2.Load<Texture2D>("textureAlien", ""));
			pTextureBoss = new PhantomTexture(bundle2.Load<Texture2D>("textureBoss", ""));
			pTextureCop = new PhantomTexture(bundle2.Load<Texture2D>("textureCop", ""));
			pTextureNerd = new PhantomTexture(bundle2.Load<Texture2D>("textureNerd", ""));
			pTexturePunk = new PhantomTexture(bundle2.Load<Texture2D>("texturePunk", ""));

			PhantomJSONData jsonData = new PhantomJSONData();
			// One sheet description and its texture, both named SuperJackpotPartySheet in the
			// first bundle; every tile map below is cut from this one jsonData by name.
			jsonData.Load(bundle1, new string[] { "SuperJackpotPartySheet" }, "", new Texture2D[] { bundle1.Load<Texture2D>("SuperJackpotPartySheet", "") });
			m_pStaticSymbolTilemap = LoadTileMap(jsonData, "StaticSymbols");
			m_pBalloonsAnimTilemap = LoadTileMap(jsonData, "BalloonsAnim");
			m_pDiscoBallAnimTilemap = LoadTileMap(jsonData, "DiscoBallAnim");
			m_pPresentAnimTilemap = LoadTileMap(jsonData, "PresentAnim");
			m_pJackpot7AnimTilemap = LoadTileMap(jsonData, "Jackpot7Anim");
			m_pPartyGuyAnimTilemap = LoadTileMap(jsonData, "PartyGuyAnim");
			m_pPartyHornAnimTilemap = LoadTileMap(jsonData, "PartyHornAnim");
			m_pInfoBannerTilemap = LoadTileMap(jsonData, "InfoBanner");
			m_pBillyPartyTilemap = LoadTileMap(jsonData, "BillyParty");
			m_pCindyPartyTilemap = LoadTileMap(jsonData, "CindyParty");
			m_pJohnPartyTilemap = LoadTileMap(jsonData, "JohnParty");
			m_pTiffanyPartyTilemap = LoadTileMap(jsonData, "TiffanyParty");
			m_pJordyPartyTilemap = LoadTileMap(jsonData, "JordyParty");
			ptmDanceArmUpAnim = LoadTileMap(jsonData, "DanceArmUpAnim");
			ptmDanceCabbagePatchAnim = LoadTileMap(jsonData, "DanceCabbagePatchAnim");
			ptmDanceChinAnim = LoadTileMap(jsonData, "DanceChinAnim");
			ptmDanceHeadAnim = LoadTileMap(jsonData, "DanceHeadAnim");
			ptmDanceOuchAnim = LoadTileMap(jsonData, "DanceOuchAnim");
			ptmDancePoseAnim = LoadTileMap(jsonData, "DancePoseAnim");
			ptmDanceRunningAnim = LoadTileMap(jsonData, "DanceRunningAnim");
			ptmDancetongueAnim = LoadTileMap(jsonData, "DancetongueAnim");
			ptmDanceSpinAnim = LoadTileMap(jsonData, "DanceSpinAnim");
			ptmExitFromWapAnim = LoadTileMap(jsonData, "ExitFromWapAnim");
			ptmGetReadyAnim = LoadTileMap(jsonData, "GetReadyAnim");
			ptmGetWapBoardAnim = LoadTileMap(jsonData, "GetWapBoardAnim");
			ptmIntroAnim = LoadTileMap(jsonData, "IntroAnim");
			ptmPushFavorBoardAnim = LoadTileMap(jsonData, "PushFavorBoardAnim");
			ptmSurpriseAnim = LoadTileMap(jsonData, "SurpriseAnim");
			ptmSurpriseBumpingAnim = LoadTileMap(jsonData, "SurpriseBumpingAnim");
			ptmThrowsMalletAnim = LoadTileMap(jsonData, "ThrowsMalletAnim");
			ptmUpAnim = LoadTileMap(jsonData, "UpAnim");
			m_pWhackMalletTilemap = LoadTileMap(jsonData, "WhackMallet");
			// For the numbered tile maps, the array length sets the count, so BonusPresent0 to
			// BonusPresent3, PooperAnimation0 to PooperAnimation6 and WhackPooper0 to WhackPooper5
			// are looked up in the sheet.
			m_pBonusPresentTilemap = new PhantomTileMap[4];
			for (int i = 0; i < m_pBonusPresentTilemap.Length; i++)
				m_pBonusPresentTilemap[i] = LoadTileMap(jsonData, "BonusPresent" + i);
			m_pPooperAnimationTilemap = new PhantomTileMap[7];
			for (int i = 0; i < m_pPooperAnimationTilemap.Length; i++)
				m_pPooperAnimationTilemap[i] = LoadTileMap(jsonData, "PooperAnimation" + i);
			for (int i = 0; i < m_pWhackPooperTilemap.Length; i++)
				m_pWhackPooperTilemap[i] = LoadTileMap(jsonData, "WhackPooper" + i);

			// Eleven entries, all on the static symbol sheet, with i as the third argument and the
			// same 0, 15 and 16.0f for every one.
			animatingSymbols = new AnimatingTileMap[11];
			for (int i = 0; i < animatingSymbols.Length; i++)
				animatingSymbols[i] = new AnimatingTileMap(m_pStaticSymbolTilemap, null, i, 0, 15, 16.0f);

			// The four fonts are only constructed here; nothing in this method loads anything into
			// them.
			FavorFont = new PhantomFont();
			m_pPresentFont = new PhantomFont();
			m_pPresentFontGray = new PhantomFont();
			m_pDanceFont = new PhantomFont();

			// Each numbered set is loaded under its name plus a number from 1 up to the array
			// length.
			LoadSamples(sjpReelSample, "sjpReel");
			LoadSamples(popSample, "pop");
			LoadSamples(paMultiBonusSample, "paMultiBonus");
			LoadSamples(paPlayWhackSample, "paPlayWhack");
			LoadSamples(bossSample, "boss");
			LoadSamples(alienSample, "alien");
			LoadSamples(nerdSample, "nerd");
			LoadSamples(nunSample, "nun");
			LoadSamples(sargSample, "sarg");
			LoadSamples(copSample, "cop");
			LoadSamples(rockerSample, "rocker");
			LoadSamples(paPooperSample, "paPooper");
			LoadSamples(paHitSample, "paHit");
			LoadSamples(swishSample, "swish");
			LoadSamples(splitsSample, "splits");
			LoadSamples(bupSample, "bup");
			LoadSamples(lineSample, "line");
			newBonusMusicSample = LoadSample("newBonusMusic");
			discoLoopSample = LoadSample("discoLoop");
			balloonsUpSample = LoadSample("balloonsUp");
			sjpShoutSample = LoadSample("sjpShout");
			balloonSample = LoadSample("balloon");
			discoBallSample = LoadSample("discoBall");
			reelStopSample = LoadSample("reelStop");
			anticipationSample = LoadSample("anticipation");
			partyHornSample = LoadSample("partyHorn");
			partyPopperSample = LoadSample("partyPopper");
			prizeSpinSample = LoadSample("prizeSpin");
			pooperUpSample = LoadSample("pooperUp");
			pooperDropSample = LoadSample("pooperDrop");
			hammerHitSample = LoadSample("hammerHit");
			alienStarsSample = LoadSample("alienStars");
			nerdStarsSample = LoadSample("nerdStars");
			rockStarsSample = LoadSample("rockStars");
			sargStarsSample = LoadSample("sargStars");
			constructStarsSample = LoadSample("constructStars");
			danceBonusSample = LoadSample("danceBonus");
			goSample = LoadSample("go");
			bupEnd2Sample = LoadSample("bupEnd2");
			// Three inherited sound slots are replaced with this game's sounds; slotSoundEffects
			// is indexed by SoundTypes, and only LEVER_PULL is set here.
			bigWinSound = LoadSample("bigWin");
			storyboardMusic = LoadSample("storyboardMusic");
			slotSoundEffects[(int)SoundTypes.LEVER_PULL] = LoadSample("leverPull");

			// Arrays sized here for later filling: 43 entries in each present sprite array, one
			// per present; two party horn sprites; and twelve transition letters and eight extra
			// balloons, each as both texture and sprite.
			malletPoints = new PhantomPoint[6, 5];
			payTableButtonTexture = new PhantomTexture[3];
			m_pTransitionLettersTexture = new PhantomTexture[12];
			m_pTransitionLettersSprite = new PhantomSprite[12];
			m_pExtraBalloonTexture = new PhantomTexture[8];
			m_pExtraBalloonSprite = new PhantomSprite[8];
			m_pBonusPresentSprite = new PhantomSprite[43];
			presentPrizesSprites = new PhantomSprite[43];
			presentPrizesSpritesGrey = new PhantomSprite[43];
			psPartyHornAnim = new PhantomSprite[2];
		}

		PhantomTileMap LoadTileMap(PhantomJSONData jsonData, string name)
		{
			// Every tile map is built for a 1280 by 720 space, the same one the party-goer
			// coordinates use.
			return new PhantomTileMap(jsonData, name, 1280, 720);
		}

		PhantomSample LoadSample(string name)
		{
			PhantomSample sample = new PhantomSample();
			// Every sound comes from the first bundle whatever its kind, so all the sample names
			// above must be in SuperJackpotParty1.unity3d.
			sample.LoadSound(bundle1, name);
			return sample;
		}

		void LoadSamples(PhantomSample[] samples, string name)
		{
			// Names count from 1: a three-entry array loads name1, name2 and name3, and a
			// zero-length array loads nothing.
			for (int i = 0; i < samples.Length; i++)
				samples[i] = LoadSample(name + (i + 1));
		}
	}
}
