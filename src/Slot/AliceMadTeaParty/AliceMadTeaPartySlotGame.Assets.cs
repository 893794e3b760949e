/*
 * Declares the game's art, font and sound fields and fills the sound fields at startup.
 * AddInitAssetBundlesMethods queues the InitAssetBundles coroutine. That coroutine opens the
 * bundle, waits until it can load, and reads the sheet description into jsonData. It then creates
 * the message font, loads every sample through LoadSample and unloads the bundle. Each sample
 * array's length is fixed at its declaration, some from enum counts, and a loop fills it from
 * numbered names.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty
{
	public partial class AliceMadTeaPartySlotGame : OBDERELFiveReelSlotGame
	{
		public static int AliceMadTeaPartyBundleVersion = 1;

		//==========================================================================
		// Art: one sheet described by jsonData; what the bundle lacks is blank

		protected PhantomAssetBundle bundle1;
		/// <summary>
		/// Created with the instance; InitAssetBundles fills it from the bundle's sheet
		/// description.
		/// </summary>
		protected PhantomJSONData jsonData = new PhantomJSONData();
		protected PhantomFont pFont_Message;
		public PhantomTexture payglass9Drawable;
		public PhantomTexture payglass10Drawable;
		public PhantomTexture payglass11Drawable;
		public PhantomTexture payglass12Drawable;
		protected PhantomTexture pTexturePreviousDraw, pTexturePreviousMO, pTextureNextDraw, pTextureNextMO, pTextureReturnDraw, pTextureReturnMO;
		protected PhantomButton pButtonPrevious, pButtonNext, pButtonReturn;
		protected PhantomTexture pTexture_AWBackdrop, pTexture_CatBackdrop, pTexture_Curtain, pTexture_FSCreditsWon, pTexture_FSFreeSpinsAwarded, pTexture_FSTallyFrame, pTexture_LogoSymbol, pTexture_MadHatterBackdrop, pTexture_MadHatterCupcakeGrey, pTexture_MadHatterDiamondGrey, pTexture_MadHatterKeepPicking, pTexture_MadHatterPickATeacupSign, pTexture_MadHatterPickATeacupSignHighlight, pTexture_MadHatterRabbitGrey, pTexture_MadHatterTablecloth, pTexture_MobileMessageBar, pTexture_PickATeapot, pTexture_PickAteapotOverlay, pTexture_PurpleReelOverlay, pTexture_QueenBackdrop, pTexture_QueenPickACardSign, pTexture_QueenPickACardSignHighlight, pTexture_QueenWildOverlay, pTexture_ReelOverlay, pTexture_WhiteBackdrop;
		/// <summary>
		/// Indexed by symbol id (see symbols).
		/// </summary>
		protected PhantomTileMap[] tileMapSymbols = new PhantomTileMap[AMTP_SYMBOL_COUNT];
		/// <summary>
		/// Sized by AMTP_SYMBOL_COUNT like tileMapSymbols, so both are indexed by the same symbol
		/// id.
		/// </summary>
		protected PhantomTileMap[] pTileMaps_SymbolHitAnimations = new PhantomTileMap[AMTP_SYMBOL_COUNT];
		protected PhantomTileMap[] pTileMaps_Teapots = new PhantomTileMap[3];
		protected PhantomTileMap[] pTileMaps_MadHatterTeacups = new PhantomTileMap[4];
		/// <summary>
		/// The length comes from the enum member cast to int, as do the Queen sound arrays below.
		/// </summary>
		protected PhantomTileMap[] pTileMaps_MadHatterMultipliers = new PhantomTileMap[(int)MadHatterBonusVars.NUMBER_OF_MAD_HATTER_MULTIPLIERS];
		protected PhantomTileMap pTileMap_AWAlice, pTileMap_AWAliceDisappears, pTileMap_AWFullReelWild, pTileMap_CatLicking, pTileMap_CatShrug, pTileMap_CatTail, pTileMap_CatWild, pTileMap_FSBonusSymbolTrigger, pTileMap_FSPickemOptions, pTileMap_FSSuitIsAlice, pTileMap_IdleAliceEnter, pTileMap_IdleAliceTurn, pTileMap_IdleCatHairBall, pTileMap_IdleCaterpillar, pTileMap_IdleCaterpillarWalk, pTileMap_IdleMadHatter, pTileMap_IdleQueenEat, pTileMap_IdleQueenEnters, pTileMap_LogoHighlight, pTileMap_MadHatterCupAppearFX, pTileMap_MadHatterCupDisappearFX, pTileMap_MadHatterCupcakes, pTileMap_MadHatterDiamond, pTileMap_MadHatterIntro, pTileMap_MadHatterMan, pTileMap_MadHatterRabbit, pTileMap_PayglassBot, pTileMap_PayglassTop, pTileMap_QueenCardWalkTurn, pTileMap_QueenQueen, pTileMap_RespinPickemOptions, pTileMap_SuperMadRespinHeader, pTileMap_TeapotGlow;
		protected AnimatingTileMap pAnim_LogoHighlight, pAnim_FSBonusSymbolTrigger, pAnim_FSBonusSymbolRetrigger;

		//==========================================================================
		// Sound

		protected PhantomSample pSample_AWStinger, pSample_BigWin, pSample_CatMusicEnd, pSample_CatMusicLoop, pSample_MHFoundTheWhiteRabbit, pSample_MHGoOnPickATeacup, pSample_MHMarchHarePooper, pSample_MHMinorPooper, pSample_MHMusic, pSample_MHPooperTag, pSample_MHTouchItem, pSample_QueenEnding, pSample_QueenExcellent, pSample_QueenIntroMusic, pSample_QueenLoopMusic, pSample_QueenOffWithTheirHeads, pSample_QueenSoldierArmRaiseFlag, pSample_QueenSoldierArmSwish, pSample_QueenSoldierMarchIn, pSample_QueenTagMusic, pSample_QueenYouMakeMeProud, pSample_QueenZing, pSample_ReelStop, pSample_SuperBigWin;
		/// <summary>
		/// Each array's declared length sets how many numbered samples InitAssetBundles loads into
		/// it.
		/// </summary>
		protected PhantomSample[] pSample_FSBonusTrigs = new PhantomSample[3];
		protected PhantomSample[] pSample_MHComments = new PhantomSample[7];
		protected PhantomSample[] pSamples_AWFeatureMusic = new PhantomSample[3];
		protected PhantomSample[] pSamples_AmbientMusic = new PhantomSample[2];
		protected PhantomSample[] pSamples_CounterLoops = new PhantomSample[3];
		protected PhantomSample[] pSamples_Stingers = new PhantomSample[3];
		protected PhantomSample[] pSamples_QueenCardAhem = new PhantomSample[(int)QueenBonusSounds.QUEEN_AHEM_SOUNDS];
		protected PhantomSample[] pSamples_QueenCardHere = new PhantomSample[(int)QueenBonusSounds.QUEEN_HERE_SOUNDS];
		protected PhantomSample[] pSamples_QueenCardNoMe = new PhantomSample[(int)QueenBonusSounds.QUEEN_NO_ME_SOUNDS];
		protected PhantomSample[] pSamples_QueenShhh = new PhantomSample[(int)QueenBonusSounds.QUEEN_SHHH_SOUNDS];
		protected PhantomSample[] pSamples_QueenSymbolIsNowWild = new PhantomSample[4];
		/// <summary>
		/// The reel spin tracks; one plays with each base spin.
		/// </summary>
		protected int m_iNumberOfReelSpinSamples = 3;
		/// <summary>
		/// Left null until InitAssetBundles sizes it from m_iNumberOfReelSpinSamples and fills it.
		/// </summary>
		protected PhantomSample[] uw;

		public override void AddInitAssetBundlesMethods()
		{
			// Calling the iterator only creates it; its body runs when the queue steps through it.
			// It is added ahead of anything the base method adds.
			InitCoroutineQueue.Add(InitAssetBundles());
			base.AddInitAssetBundlesMethods();
		}

		IEnumerator InitAssetBundles()
		{
			bundle1 = new PhantomAssetBundle();
			bundle1.Init("AliceMadTeaParty.unity3d", AliceMadTeaPartyBundleVersion);
			// Yielding null gives control back once per step until the bundle reports it can load,
			// so nothing below touches bundle1 earlier.
			while (!bundle1.ReadyForLoad())
				yield return null;

			// The sheet texture is read from bundle1, and jsonData also receives bundle1 itself,
			// so this must run before Unload.
			jsonData.Load(bundle1, new string[] { "AliceMadTeaParty" }, "", new Texture2D[] { bundle1.Load<Texture2D>("AliceMadTeaParty", "") });
			// The font is only constructed here; nothing in this method loads anything into it.
			pFont_Message = new PhantomFont();

			// Every LoadSample reads bundle1, so all sample loads sit between the ready wait and
			// Unload.
			pSample_AWStinger = LoadSample("AWStinger");
			pSample_BigWin = LoadSample("BigWin");
			pSample_CatMusicEnd = LoadSample("CatMusicEnd");
			pSample_CatMusicLoop = LoadSample("CatMusicLoop");
			pSample_MHFoundTheWhiteRabbit = LoadSample("MHFoundTheWhiteRabbit");
			pSample_MHGoOnPickATeacup = LoadSample("MHGoOnPickATeacup");
			pSample_MHMarchHarePooper = LoadSample("MHMarchHarePooper");
			pSample_MHMinorPooper = LoadSample("MHMinorPooper");
			pSample_MHMusic = LoadSample("MHMusic");
			pSample_MHPooperTag = LoadSample("MHPooperTag");
			pSample_MHTouchItem = LoadSample("MHTouchItem");
			pSample_QueenEnding = LoadSample("QueenEnding");
			pSample_QueenExcellent = LoadSample("QueenExcellent");
			pSample_QueenIntroMusic = LoadSample("QueenIntroMusic");
			pSample_QueenLoopMusic = LoadSample("QueenLoopMusic");
			pSample_QueenOffWithTheirHeads = LoadSample("QueenOffWithTheirHeads");
			pSample_QueenSoldierArmRaiseFlag = LoadSample("QueenSoldierArmRaiseFlag");
			pSample_QueenSoldierArmSwish = LoadSample("QueenSoldierArmSwish");
			pSample_QueenSoldierMarchIn = LoadSample("QueenSoldierMarchIn");
			pSample_QueenTagMusic = LoadSample("QueenTagMusic");
			pSample_QueenYouMakeMeProud = LoadSample("QueenYouMakeMeProud");
			pSample_QueenZing = LoadSample("QueenZing");
			pSample_ReelStop = LoadSample("ReelStop");
			pSample_SuperBigWin = LoadSample("SuperBigWin");
			for (int i = 0; i < pSample_FSBonusTrigs.Length; i++)
				pSample_FSBonusTrigs[i] = LoadSample("FSBonusTrigs" + (i + 1));
			for (int i = 0; i < pSample_MHComments.Length; i++)
				pSample_MHComments[i] = LoadSample("MHComments" + (i + 1));
			for (int i = 0; i < pSamples_AWFeatureMusic.Length; i++)
				pSamples_AWFeatureMusic[i] = LoadSample("AWFeatureMusic" + (i + 1));
			for (int i = 0; i < pSamples_AmbientMusic.Length; i++)
				pSamples_AmbientMusic[i] = LoadSample("AmbientMusic" + (i + 1));
			for (int i = 0; i < pSamples_CounterLoops.Length; i++)
				pSamples_CounterLoops[i] = LoadSample("CounterLoops" + (i + 1));
			for (int i = 0; i < pSamples_Stingers.Length; i++)
				pSamples_Stingers[i] = LoadSample("Stingers" + (i + 1));
			// These lengths come from QueenBonusSounds counts, so changing one of those enum
			// values changes how many numbered samples are requested.
			for (int i = 0; i < pSamples_QueenCardAhem.Length; i++)
				pSamples_QueenCardAhem[i] = LoadSample("QueenCardAhem" + (i + 1));
			for (int i = 0; i < pSamples_QueenCardHere.Length; i++)
				pSamples_QueenCardHere[i] = LoadSample("QueenCardHere" + (i + 1));
			for (int i = 0; i < pSamples_QueenCardNoMe.Length; i++)
				pSamples_QueenCardNoMe[i] = LoadSample("QueenCardNoMe" + (i + 1));
			for (int i = 0; i < pSamples_QueenShhh.Length; i++)
				pSamples_QueenShhh[i] = LoadSample("QueenShhh" + (i + 1));
			for (int i = 0; i < pSamples_QueenSymbolIsNowWild.Length; i++)
				pSamples_QueenSymbolIsNowWild[i] = LoadSample("QueenSymbolIsNowWild" + (i + 1));
			// Sized at load time, so m_iNumberOfReelSpinSamples must be set before this coroutine
			// runs; the default 3 loads ReelSpin1 to ReelSpin3.
			uw = new PhantomSample[m_iNumberOfReelSpinSamples];
			for (int i = 0; i < uw.Length; i++)
				uw[i] = LoadSample("ReelSpin" + (i + 1));
			// Runs last, after every read from the bundle; a load placed after it would read from
			// an unloaded bundle.
			bundle1.Unload();
		}

		/// <summary>
		/// Creates a new sample on each call and loads it by name from bundle1. It is usable only
		/// while bundle1 is initialised and not yet unloaded.
		/// </summary>
		PhantomSample LoadSample(string name)
		{
			PhantomSample sample = new PhantomSample();
			sample.LoadSound(bundle1, name);
			return sample;
		}
	}
}
