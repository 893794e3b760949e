/*
 * Loads and prepares the art, animation data and sounds for a five-reel slot game. A coroutine
 * opens three asset bundles one after another, waits until each is ready, copies what it needs
 * into fields, then unloads it before opening the next. The first bundle yields the atlas
 * description held in JsonData. The two Init overrides later read JsonData to build named textures
 * and tile maps at a 1280 by 720 reference size, so they depend on the coroutine having finished
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
	{		
		/// <summary>
		/// Denomination artwork, one texture per credit value. InitPhantomTextures builds each one
		/// from a JsonData entry of matching name.
		/// </summary>
		protected PhantomTexture pDenom1_Texture;
		protected PhantomTexture pDenom10_Texture;
		protected PhantomTexture pDenom100_Texture;
		protected PhantomTexture pDenom1000_Texture;
		protected PhantomTexture pDenom2_Texture;
		protected PhantomTexture pDenom25_Texture;
		protected PhantomTexture pDenom5_Texture;
		protected PhantomTexture pDenom50_Texture;
		protected PhantomTexture pDenom500_Texture;
		protected PhantomTexture pDenom10Cents_Texture;
		protected PhantomTexture pDenom1Cent_Texture;
		protected PhantomTexture pDenom20Cents_Texture;
		protected PhantomTexture pDenom25Cents_Texture;
		protected PhantomTexture pDenom2Cents_Texture;
		protected PhantomTexture pDenom3Cents_Texture;
		protected PhantomTexture pDenom50Cents_Texture;
		protected PhantomTexture pDenom5Cents_Texture;		

		// The tilemaps in this game		
		protected PhantomTileMap		m_pStaticSymbolTilemap;		
		/// <summary>
		/// Each symbol tile map is built in InitPhantomTileMaps from its own JsonData entry; the
		/// wild map, for example, reads "CowsWild".
		/// </summary>
		protected PhantomTileMap		m_pWildSymbolTilemap;		
		protected PhantomTileMap		m_pJackpotSymbolTilemap;		
		protected PhantomTileMap		m_pCowsUpSymbolTilemap;		
		protected PhantomTileMap		m_pDogAndGalUpUpSymbolTilemap;		
		protected PhantomTileMap		m_pGuyUpSymbolTilemap;		
		protected PhantomTileMap		m_pOldLadyUpSymbolTilemap;		
		protected PhantomTileMap		m_pOldManUpSymbolTilemap;						
			
		// The textures in this game		
		protected PhantomTexture		m_pReelFrameTexture;		
		/// <summary>
		/// Frame drawn in free-spin mode, paired with m_pReelFrameTexture for normal play.
		/// </summary>
		protected PhantomTexture 		m_pFreeSpinReelFrameTexture;		
						
		/// <summary>
		/// Unlit and lit versions of the bonus meter strip, built from the "bonusBar" and
		/// "bonusBarLit" entries. The per-tile lit pieces live separately in
		/// m_pBonusMeterTilesTexture.
		/// </summary>
		protected PhantomTileMap		tileMapUnLitMeter;				
		protected PhantomTileMap		tileMapLitMeter;
						
		protected PhantomTexture		m_pLogoTextBannerTexture;		
		protected PhantomTexture		m_pGameLogoTexture;		
			
		/// <summary>
		/// Credit, bet and win meter plates for normal play. The three fields below are the
		/// matching free-spin set, so each meter has one texture per mode.
		/// </summary>
		protected PhantomTexture		m_pReelPlateCreditMeterTexture;		
		protected PhantomTexture		m_pReelPlateBetMeterTexture;		
		protected PhantomTexture		m_pReelPlateWinMeterTexture;		
		
		protected PhantomTexture		m_pReelPlateFSCreditMeterTexture;		
		protected PhantomTexture		m_pReelPlateFSBetMeterTexture;		
		protected PhantomTexture		m_pReelPlateFSWinMeterTexture;
		
		/// <summary>
		/// Animation maps for the bonus sequence: ships, cows, laser blast globes and the
		/// transition button.
		/// </summary>
		protected PhantomTileMap		m_pCowShipTilemap;		
		protected PhantomTileMap		m_pAlienCowTilemap;
		protected PhantomTileMap		m_pLaserBlastTilemap;
		protected PhantomTileMap		m_pTransitionButtonTilemap;
		
		/// <summary>
		/// Both darken textures are built from the same "ReelDarkenTile" entry. They are two
		/// separate texture objects over one atlas region, so each can be drawn or changed on its
		/// own.
		/// </summary>
		protected PhantomTexture		m_pReelDarkenTexture;		
		protected PhantomTexture		m_pSymbolDarkenTexture;
					
		/// <summary>
		/// Animation for the free-spin plays-remaining display, read from "PlaysRemainingAnims".
		/// </summary>
		protected PhantomTileMap		m_pFreeSpinPlaysRemainTilemap;
					
		/// <summary>
		/// Four layered pieces of the beam effect: glow, top, middle and bottom.
		/// </summary>
		protected PhantomTileMap		m_pBeamGlowTilemap;
		protected PhantomTileMap		m_pBeamTopTilemap;
		protected PhantomTileMap		m_pBeamMediumTilemap;
		protected PhantomTileMap		m_pBeamBottomTilemap;
		
		/// <summary>
		/// Big win banner and cash animations, read from the "Moolah_BigWin" and "Moolah_Cash"
		/// entries.
		/// </summary>
		protected PhantomTileMap		MoolahBigWinTileMap;
		protected PhantomTileMap		MoolahBigWinCashTileMap;
				
		/// <summary>
		/// Every sample declared below is created and loaded from the third bundle in
		/// InitAssetBundles. Until that coroutine reaches them, these fields stay null.
		/// </summary>
		protected PhantomSample			m_pBackgroundSounds;
		protected PhantomSample			m_pBackgroundHump;
		protected PhantomSample		 	m_pNewBangupLoop;
		protected PhantomSample		 	m_pBonusBangupLoop;
		protected PhantomSample			m_pNewBangupStinger;		
		protected PhantomSample			m_pBonusBangupStinger;		
		protected PhantomSample			m_pFSTheme;
		protected PhantomSample			m_pFSIntro;
		protected PhantomSample			m_pBonusTimpLoop;		
		/// <summary>
		/// Ten laser samples, loaded from bundle entries "LASER1" through "LASER10" in that order.
		/// </summary>
		protected PhantomSample			m_pBonusLaser1;
		protected PhantomSample			m_pBonusLaser2;
		protected PhantomSample			m_pBonusLaser3;
		protected PhantomSample			m_pBonusLaser4;
		protected PhantomSample			m_pBonusLaser5;
		protected PhantomSample			m_pBonusLaser6;
		protected PhantomSample			m_pBonusLaser7;
		protected PhantomSample			m_pBonusLaser8;
		protected PhantomSample			m_pBonusLaser9;
		protected PhantomSample			m_pBonusLaser10;
		protected PhantomSample			m_pTransSymDis;
		protected PhantomSample			m_pTransLaser;
		protected PhantomSample			m_pTransLaser2;
		/// <summary>
		/// Cow voice samples are grouped by kind: plain, confident, deep, nasal, question and
		/// smarmy. Each group is numbered from 1.
		/// </summary>
		protected PhantomSample			m_pBonusCow1;
		protected PhantomSample			m_pBonusCow2;
		protected PhantomSample			m_pBonusCow3;
		protected PhantomSample			m_pBonusCowConf1;
		protected PhantomSample			m_pBonusCowConf2;
		protected PhantomSample			m_pBonusCowConf3;
		protected PhantomSample			m_pBonusCowConf4;
		protected PhantomSample			m_pBonusCowDeep1;
		protected PhantomSample			m_pBonusCowDeep2;
		protected PhantomSample			m_pBonusCowNasal1;
		protected PhantomSample			m_pBonusCowNasal2;
		protected PhantomSample			m_pBonusCowNasal3;
		protected PhantomSample			m_pBonusCowNasal4;
		protected PhantomSample			m_pBonusCowNasal5;
		protected PhantomSample			m_pBonusCowNasal6;
		protected PhantomSample			m_pBonusCowQuestion1;
		protected PhantomSample			m_pBonusCowQuestion2;
		protected PhantomSample			m_pBonusCowQuestion3;
		protected PhantomSample			m_pBonusCowSmarmy1;
		protected PhantomSample			m_pBonusCowSmarmy2;
		protected PhantomSample			m_pBonusCowSmarmy3;
		protected PhantomSample			m_pBonusCowSmarmy4;
		protected PhantomSample			m_pBonusCowSmarmy5;
				
		protected PhantomSample			m_pInvadersButton2;
		protected PhantomSample			m_pAnnouncer;
		protected PhantomSample			m_pAnnouncer2;
		protected PhantomSample			m_pAnnouncer3;
				
		/// <summary>
		/// Samples loaded from the "IPM_3RD_TRIGGER_*" and "IPM_4TH_TRIGGER_*" bundle entries: a
		/// hit and a ramp-up for the third, a hit and a siren for the fourth.
		/// </summary>
		protected PhantomSample			m_pIPM3rdTrigHit;
		protected PhantomSample			m_pIPM3rdTrigRamp;
		protected PhantomSample			m_pIPM4thTrigHit;
		protected PhantomSample			m_pIPM4thTrigSiren;
		
		/// <summary>
		/// Atlas description loaded from the first bundle. Every named lookup in
		/// InitPhantomTextures and InitPhantomTileMaps reads from it, so it must be set before
		/// either runs.
		/// </summary>
		protected PhantomJSONData JsonData;
		
		/// <summary>
		/// Help screens 3 and 4 come from the second bundle, and 1 and 2 from the third. All four
		/// are wrapped as payglass drawables in InitPhantomTextures.
		/// </summary>
		protected UnityEngine.Texture2D HelpScreen1;
		protected UnityEngine.Texture2D HelpScreen2;
		protected UnityEngine.Texture2D HelpScreen3;
		protected UnityEngine.Texture2D HelpScreen4;
		/// <summary>
		/// Number strips and font textures, all loaded from the third bundle.
		/// </summary>
		protected UnityEngine.Texture2D BIG_WIN_NUMBS;
		protected UnityEngine.Texture2D Invaders_Thinner_Font;
		protected UnityEngine.Texture2D Message_Font;
		protected UnityEngine.Texture2D Meter_font;
		protected UnityEngine.Texture2D Meter_font_scaled;
		protected UnityEngine.Texture2D Meter_font_scaled_HORZ;
		protected UnityEngine.Texture2D PLAYS_LEFT_NUMBS;
		protected UnityEngine.Texture2D TEXT_TALLY_NUMBS;
		protected UnityEngine.Texture2D TEXT_TRANS_NUMBS;
		/// <summary>
		/// Each bundle field is reassigned and unloaded inside InitAssetBundles, so at most one of
		/// them is open at a time during loading.
		/// </summary>
		private PhantomAssetBundle bundle1;
		private PhantomAssetBundle bundle2;
		private PhantomAssetBundle bundle3;
		 
		/// <summary>
		/// Coroutine that fills the asset fields. It runs three load stages in fixed order: atlas
		/// data, then two help screens, then backgrounds, fonts and sounds. Each stage yields one
		/// frame at a time until its bundle reports ReadyForLoad. The final step notifies
		/// InitCoroutineQueue, which is how completion is signalled to the caller of this
		/// coroutine.
		/// </summary>
		private IEnumerator InitAssetBundles()
		{			
			bundle1 = new PhantomAssetBundle();
			// The bundle is opened by file name and by the version held in the matching static
			// field. That field must hold the intended version before the coroutine starts.
			bundle1.Init("InvadersFromPlanetMoolah1.unity3d", InvadersFromPlanetMoolahBundleVersion1);
			
			// Polls once per frame with no timeout, so the coroutine waits for as long as the
			// bundle is not ready.
			while(!bundle1.ReadyForLoad())
			{
				yield return null;
			}
			
			// Nineteen names, suffixed 0 through 18. Each name is loaded below as a texture and is
			// also passed to JsonData.Load as the list of data names.
			string[] JsonText = {"InvadersFromPlanetMoolah0",
								"InvadersFromPlanetMoolah1",
								 "InvadersFromPlanetMoolah2",
								 "InvadersFromPlanetMoolah3",
								 "InvadersFromPlanetMoolah4",
								 "InvadersFromPlanetMoolah5",
								 "InvadersFromPlanetMoolah6",
								 "InvadersFromPlanetMoolah7",
								 "InvadersFromPlanetMoolah8",
								 "InvadersFromPlanetMoolah9",
								 "InvadersFromPlanetMoolah10",
								 "InvadersFromPlanetMoolah11",
								 "InvadersFromPlanetMoolah12",
								 "InvadersFromPlanetMoolah13",
								 "InvadersFromPlanetMoolah14",
								 "InvadersFromPlanetMoolah15",
								 "InvadersFromPlanetMoolah16",
								 "InvadersFromPlanetMoolah17",
								 "InvadersFromPlanetMoolah18"};
			
			// Parallel to JsonText: texture i is the asset named JsonText[i]. For example, index 0
			// holds "InvadersFromPlanetMoolah0".
			Texture2D[] JsonTexture = new Texture2D[JsonText.Length];
			
			for(int i = 0; i < JsonText.Length; i++)
			{
				JsonTexture[i] = bundle1.Load<Texture2D>(JsonText[i], string.Empty);
			}
			
			JsonData = new PhantomJSONData();
			// The loader receives the bundle, the name list and the matching textures together, so
			// their order must stay aligned.
			JsonData.Load(bundle1, JsonText, string.Empty, JsonTexture);
						
			// The first bundle is unloaded only after JsonData.Load returns, because that call
			// still reads from the bundle.
			bundle1.Unload();
						
			bundle2 = new PhantomAssetBundle();
			bundle2.Init("InvadersFromPlanetMoolah2.unity3d", InvadersFromPlanetMoolahBundleVersion2);
			
			while(!bundle2.ReadyForLoad())
			{
				yield return null;
			}
						
			// Only help screens 3 and 4 are taken from this bundle; screens 1 and 2 come from the
			// third.
			HelpScreen3  			 = bundle2.Load<Texture2D>("HelpScreen3", string.Empty);
			HelpScreen4  			 = bundle2.Load<Texture2D>("HelpScreen4", string.Empty);
			
			// Both textures are assigned before this unload. Nothing else is read from the second
			// bundle.
			bundle2.Unload();
			
			bundle3 = new PhantomAssetBundle();
			bundle3.Init("InvadersFromPlanetMoolah3.unity3d", InvadersFromPlanetMoolahBundleVersion3);
			
			while(!bundle3.ReadyForLoad())
			{
				yield return null;
			}
			
			// These fields are not declared in this file. They receive the normal and free-spin
			// background images.
			reelPlateTexture	 		= bundle3.Load<Texture2D>("NormalBackground", string.Empty);
			freeSpinReelPlateTexture	= bundle3.Load<Texture2D>("FreeSpinsBackground", string.Empty);
			HelpScreen1  			 	= bundle3.Load<Texture2D>("HelpScreen1", string.Empty);
			HelpScreen2  			 	= bundle3.Load<Texture2D>("HelpScreen2", string.Empty);
			BIG_WIN_NUMBS 			 	= bundle3.Load<Texture2D>("BIG_WIN_NUMBS", string.Empty);
			Invaders_Thinner_Font  	 	= bundle3.Load<Texture2D>("Invaders_Thinner_Font", string.Empty);
			Message_Font  			 	= bundle3.Load<Texture2D>("Message_Font", string.Empty);
			Meter_font  			 	= bundle3.Load<Texture2D>("Meter_font", string.Empty);
			Meter_font_scaled  		 	= bundle3.Load<Texture2D>("Meter_font_scaled", string.Empty);
			Meter_font_scaled_HORZ   	= bundle3.Load<Texture2D>("Meter_font_scaled_HORZ", string.Empty);
			PLAYS_LEFT_NUMBS  		 	= bundle3.Load<Texture2D>("PLAYS_LEFT_NUMBS", string.Empty);
			TEXT_TALLY_NUMBS  		 	= bundle3.Load<Texture2D>("TEXT_TALLY_NUMBS", string.Empty);
			TEXT_TRANS_NUMBS  		 	= bundle3.Load<Texture2D>("TEXT_TRANS_NUMBS", string.Empty);
			
			// Menu, denomination and help navigation samples are loaded here from the same bundle
			// as the game sounds.
			m_pMenuButtonSound = new PhantomSample();
			m_pMenuButtonSound.LoadSound(bundle3, "SCREEN_BTN_HELP");
			
			m_pDenomSound = new PhantomSample();
			m_pDenomSound.LoadSound(bundle3, "SELECT_CREDITS");
			
			m_pBackgroundHump = new PhantomSample();
			m_pBackgroundHump.LoadSound(bundle3, "BACKGROUND_HUM");
			
			m_pBackgroundSounds = new PhantomSample();
			m_pBackgroundSounds.LoadSound(bundle3, "BACKGROUND_SOUNDS");
														
			m_pNewBangupLoop = new PhantomSample();
			m_pNewBangupLoop.LoadSound(bundle3, "NewBangupLoop");
			
			m_pBonusBangupLoop = new PhantomSample();
			m_pBonusBangupLoop.LoadSound(bundle3, "NewBonusBangupLoop");
			
			m_pNewBangupStinger = new PhantomSample();
			m_pNewBangupStinger.LoadSound(bundle3, "NewBangupStinger");
			
			m_pBonusBangupStinger = new PhantomSample();
			m_pBonusBangupStinger.LoadSound(bundle3, "NewBonusBangupStinger");
											
			m_pFSTheme = new PhantomSample();
			m_pFSTheme.LoadSound(bundle3, "MOOLAH_REV_FS_THEME");
						
			m_pFSIntro = new PhantomSample();
			m_pFSIntro.LoadSound(bundle3, "MOOLAH_INTRO");
			
			m_pBonusTimpLoop = new PhantomSample();
			m_pBonusTimpLoop.LoadSound(bundle3, "TIMPLOOP");
			
			m_pBonusLaser1 = new PhantomSample();
			m_pBonusLaser1.LoadSound(bundle3, "LASER1");
			
			m_pBonusLaser2 = new PhantomSample();
			m_pBonusLaser2.LoadSound(bundle3, "LASER2");
			
			m_pBonusLaser3 = new PhantomSample();
			m_pBonusLaser3.LoadSound(bundle3, "LASER3");
			
			m_pBonusLaser4 = new PhantomSample();
			m_pBonusLaser4.LoadSound(bundle3, "LASER4");
			
			m_pBonusLaser5 = new PhantomSample();
			m_pBonusLaser5.LoadSound(bundle3, "LASER5");
			
			m_pBonusLaser6 = new PhantomSample();
			m_pBonusLaser6.LoadSound(bundle3, "LASER6");
			
			m_pBonusLaser7 = new PhantomSample();
			m_pBonusLaser7.LoadSound(bundle3, "LASER7");
			
			m_pBonusLaser8 = new PhantomSample();
			m_pBonusLaser8.LoadSound(bundle3, "LASER8");
			
			m_pBonusLaser9 = new PhantomSample();
			m_pBonusLaser9.LoadSound(bundle3, "LASER9");
			
			m_pBonusLaser10 = new PhantomSample();
			m_pBonusLaser10.LoadSound(bundle3, "LASER10");		
			
			m_pTransSymDis = new PhantomSample();
			m_pTransSymDis.LoadSound(bundle3, "TRANSPORTER_SYMBOL_DISAPEAR");
			
			m_pTransLaser = new PhantomSample();
			m_pTransLaser.LoadSound(bundle3, "TRANSPORTER_LASER");
			
			m_pTransLaser2 = new PhantomSample();
			m_pTransLaser2.LoadSound(bundle3, "TRANSPORTER_LASER2");
			
			// From here on each sample field is paired with one bundle entry name. Renaming an
			// entry means changing only the string on the matching line.
			m_pBonusCow1 = new PhantomSample();
			m_pBonusCow1.LoadSound(bundle3, "COW1");
			
			m_pBonusCow2 = new PhantomSample();
			m_pBonusCow2.LoadSound(bundle3, "COW2");
			
			m_pBonusCow3 = new PhantomSample();
			m_pBonusCow3.LoadSound(bundle3, "COW3");
			
																								
			m_pBonusCowConf1 = new PhantomSample();
			m_pBonusCowConf1.LoadSound(bundle3, "COW_CONFIDENT_1");
			
			m_pBonusCowConf2 = new PhantomSample();
			m_pBonusCowConf2.LoadSound(bundle3, "COW_CONFIDENT_2");
			
			m_pBonusCowConf3 = new PhantomSample();
			m_pBonusCowConf3.LoadSound(bundle3, "COW_CONFIDENT_3");
			
			m_pBonusCowConf4 = new PhantomSample();
			m_pBonusCowConf4.LoadSound(bundle3, "COW_CONFIDENT_4");
			
			
			
			m_pBonusCowDeep1 = new PhantomSample();
			m_pBonusCowDeep1.LoadSound(bundle3, "COW_DEEP_1");
			
			m_pBonusCowDeep2 = new PhantomSample();
			m_pBonusCowDeep2.LoadSound(bundle3, "COW_DEEP_2");
			
			
			
			m_pBonusCowNasal1 = new PhantomSample();
			m_pBonusCowNasal1.LoadSound(bundle3, "COW_NASAL_1");
			
			m_pBonusCowNasal2 = new PhantomSample();
			m_pBonusCowNasal2.LoadSound(bundle3, "COW_NASAL_2");
			
			m_pBonusCowNasal3 = new PhantomSample();
			m_pBonusCowNasal3.LoadSound(bundle3, "COW_NASAL_3");
			
			m_pBonusCowNasal4 = new PhantomSample();
			m_pBonusCowNasal4.LoadSound(bundle3, "COW_NASAL_4");
			
			m_pBonusCowNasal5 = new PhantomSample();
			m_pBonusCowNasal5.LoadSound(bundle3, "COW_NASAL_5");
			
			m_pBonusCowNasal6 = new PhantomSample();
			m_pBonusCowNasal6.LoadSound(bundle3, "COW_NASAL_6");
			
			
			
			m_pBonusCowQuestion1 = new PhantomSample();
			m_pBonusCowQuestion1.LoadSound(bundle3, "COW_QUESTION_1");
			
			m_pBonusCowQuestion2 = new PhantomSample();
			m_pBonusCowQuestion2.LoadSound(bundle3, "COW_QUESTION_2");

			m_pBonusCowQuestion3 = new PhantomSample();
			m_pBonusCowQuestion3.LoadSound(bundle3, "COW_QUESTION_3");
			
			m_pBonusCowSmarmy1 = new PhantomSample();
			m_pBonusCowSmarmy1.LoadSound(bundle3, "COW_SMARMY_1");
			
			m_pBonusCowSmarmy2 = new PhantomSample();
			m_pBonusCowSmarmy2.LoadSound(bundle3, "COW_SMARMY_2");
			
			m_pBonusCowSmarmy3 = new PhantomSample();
			m_pBonusCowSmarmy3.LoadSound(bundle3, "COW_SMARMY_3");
			
			m_pBonusCowSmarmy4 = new PhantomSample();
			m_pBonusCowSmarmy4.LoadSound(bundle3, "COW_SMARMY_4");
			
			m_pBonusCowSmarmy5 = new PhantomSample();
			m_pBonusCowSmarmy5.LoadSound(bundle3, "COW_SMARMY_5");
						
			
			
			m_pInvadersButton2 = new PhantomSample();
			m_pInvadersButton2.LoadSound(bundle3, "INVADERS_BUTTON2");
			
			m_pAnnouncer = new PhantomSample();
			m_pAnnouncer.LoadSound(bundle3, "Invader_Anncr_Intro");
			
			m_pAnnouncer2 = new PhantomSample();
			m_pAnnouncer2.LoadSound(bundle3, "Anncr2");
			
			m_pAnnouncer3 = new PhantomSample();
			m_pAnnouncer3.LoadSound(bundle3, "Anncr3");
			
			m_pIPM3rdTrigHit = new PhantomSample();
			m_pIPM3rdTrigHit.LoadSound(bundle3, "IPM_3RD_TRIGGER_HIT");
			
			m_pIPM3rdTrigRamp = new PhantomSample();
			m_pIPM3rdTrigRamp.LoadSound(bundle3, "IPM_3RD_TRIGGER_RAMPUP");
			
			m_pIPM4thTrigHit = new PhantomSample();
			m_pIPM4thTrigHit.LoadSound(bundle3, "IPM_4TH_TRIGGER_HIT");
			
			m_pIPM4thTrigSiren = new PhantomSample();
			m_pIPM4thTrigSiren.LoadSound(bundle3, "IPM_4TH_TRIGGER_SIREN");
						
			m_pMenuExitButtonSound = new PhantomSample();
			m_pMenuExitButtonSound.LoadSound(bundle3, "HELPEND");
			
			m_pMenuNextButtonSound = new PhantomSample();
			m_pMenuNextButtonSound.LoadSound(bundle3, "BUTTON_FORWARD");
			
			m_pMenuPreviousButtonSound = new PhantomSample();
			m_pMenuPreviousButtonSound.LoadSound(bundle3, "BUTTON_BACK");
			
			// Loads five reel spin samples with the name offset by 7. Looper 0 loads "reelspin7"
			// and looper 4 loads "reelspin11". reelSpinSounds must already have at least five
			// slots.
			for (int looper = 0; looper < 5; looper++)
			{
				reelSpinSounds[looper] = new PhantomSample();
				reelSpinSounds[looper].LoadSound(bundle3, "reelspin" + (looper + 7).ToString());
			}
			maxBetSample = new PhantomSample();
						
			// All third-bundle loads are issued above this line. Any load added after it would run
			// against an unloaded bundle.
			bundle3.Unload();
			
			// Called once, after the last unload, so completion is reported only when all three
			// stages are done.
			InitCoroutineQueue.EndInitCoroutine();
		}
		
        /// <summary>
        /// Static, so one version value per bundle is shared by every instance. These values are
        /// read in InitAssetBundles when each bundle is opened.
        /// </summary>
        public static int InvadersFromPlanetMoolahBundleVersion1;
        public static int InvadersFromPlanetMoolahBundleVersion2;
        public static int InvadersFromPlanetMoolahBundleVersion3;
		protected PhantomTexture[] m_pHelpPageButtonTexture;    // Help texture buttons
		protected PhantomTexture[] m_pMaxBetButtonTexture;    // Max bet button textures

		/// <summary>
		/// Five laser colours, each with three tile maps. Index 0 reads a "T" entry, 1 an "M" entry
		/// and 2 a "B" entry. The numbers differ by colour; green, for example, uses Laser3T,
		/// Laser1M and Laser5B.
		/// </summary>
		protected	PhantomTileMap[] m_pGreenLaserTilemap;
	    protected	PhantomTileMap[] m_pPurpleLaserTilemap;
	    protected	PhantomTileMap[] m_pYellowLaserTilemap;
		protected	PhantomTileMap[] m_pRedLaserTilemap;
	    protected	PhantomTileMap[] m_pBlueLaserTilemap;         
		
		/// <summary>
		/// Eight lit meter tiles, index i reading "bonusBarLit0i", so index 7 reads
		/// "bonusBarLit07".
		/// </summary>
		protected PhantomTexture[] m_pBonusMeterTilesTexture;

		/// <summary>
		/// Holds the five reel spin samples filled by the loop in InitAssetBundles.
		/// </summary>
		protected PhantomSample[] reelSpinSounds;		
		
		/// <summary>
		/// Builds every texture wrapper from JsonData entries or from loaded images. The base setup
		/// runs first. The array fields used here must already be allocated: eight slots for the
		/// meter tiles, four each for the help and max bet buttons. JsonData and the help screen
		/// images must be loaded before this runs.
		/// </summary>
		public override void InitPhantomTextures()
		{
			// Base setup runs first, so the paybox and payline assignments below replace anything
			// the base stored in those fields.
			base.InitPhantomTextures();
						
			// Each lit tile reads its own numbered entry at the 1280 by 720 reference size used by
			// every entry in this method.
			m_pBonusMeterTilesTexture[0] = new PhantomTexture(JsonData, "bonusBarLit00", 1280, 720);			
			m_pBonusMeterTilesTexture[1] = new PhantomTexture(JsonData, "bonusBarLit01", 1280, 720);			
			m_pBonusMeterTilesTexture[2] = new PhantomTexture(JsonData, "bonusBarLit02", 1280, 720);			
			m_pBonusMeterTilesTexture[3] = new PhantomTexture(JsonData, "bonusBarLit03", 1280, 720);			
			m_pBonusMeterTilesTexture[4] = new PhantomTexture(JsonData, "bonusBarLit04", 1280, 720);			
			m_pBonusMeterTilesTexture[5] = new PhantomTexture(JsonData, "bonusBarLit05", 1280, 720);			
			m_pBonusMeterTilesTexture[6] = new PhantomTexture(JsonData, "bonusBarLit06", 1280, 720);			
			m_pBonusMeterTilesTexture[7] = new PhantomTexture(JsonData, "bonusBarLit07", 1280, 720);
			
			m_pFreeSpinReelFrameTexture = new PhantomTexture(JsonData, "FreeSpinReelFrameTexture", 1280, 720);			
			m_pGameLogoTexture = new PhantomTexture(JsonData, "GameLogoTexture", 1280, 720);
			
			// Four help button states, read from entries whose names include the index in
			// brackets, such as "HelpPageButtonTexture[0]".
			m_pHelpPageButtonTexture[0] = new PhantomTexture(JsonData, "HelpPageButtonTexture[0]", 1280, 720);
			m_pHelpPageButtonTexture[1] = new PhantomTexture(JsonData, "HelpPageButtonTexture[1]", 1280, 720);
			m_pHelpPageButtonTexture[2] = new PhantomTexture(JsonData, "HelpPageButtonTexture[2]", 1280, 720);
			m_pHelpPageButtonTexture[3] = new PhantomTexture(JsonData, "HelpPageButtonTexture[3]", 1280, 720);
			
			m_pLogoTextBannerTexture = new PhantomTexture(JsonData, "LogoTextBannerTexture", 1280, 720);
			
			// The max bet button states read entries named "MaxButtonTexture[n]", not
			// "MaxBetButtonTexture".
			m_pMaxBetButtonTexture[0] = new PhantomTexture(JsonData, "MaxButtonTexture[0]", 1280, 720);
			m_pMaxBetButtonTexture[1] = new PhantomTexture(JsonData, "MaxButtonTexture[1]", 1280, 720);
			m_pMaxBetButtonTexture[2] = new PhantomTexture(JsonData, "MaxButtonTexture[2]", 1280, 720);
			m_pMaxBetButtonTexture[3] = new PhantomTexture(JsonData, "MaxButtonTexture[3]", 1280, 720);
			
			m_pReelDarkenTexture = new PhantomTexture(JsonData, "ReelDarkenTile", 1280, 720);			
			m_pReelFrameTexture = new PhantomTexture(JsonData, "ReelFrameTexture", 1280, 720);
			
			m_pReelPlateBetMeterTexture = new PhantomTexture(JsonData, "ReelPlateBetMeterTexture", 1280, 720);
			m_pReelPlateCreditMeterTexture = new PhantomTexture(JsonData, "ReelPlateCreditMeterTexture", 1280, 720);
			
			m_pReelPlateFSBetMeterTexture = new PhantomTexture(JsonData, "ReelPlateFSBetMeterTexture", 1280, 720);
			m_pReelPlateFSCreditMeterTexture = new PhantomTexture(JsonData, "ReelPlateFSCreditMeterTexture", 1280, 720);
			m_pReelPlateFSWinMeterTexture = new PhantomTexture(JsonData, "ReelPlateFSWinMeterTexture", 1280, 720);
			
			m_pReelPlateWinMeterTexture = new PhantomTexture(JsonData, "ReelPlateWinMeterTexture", 1280, 720);
			// Reads the same entry as m_pReelDarkenTexture above.
			m_pSymbolDarkenTexture = new PhantomTexture(JsonData, "ReelDarkenTile", 1280, 720);
			
			// Each denomination texture reads the JsonData entry of the same name without its "p"
			// prefix.
			pDenom1000_Texture = new PhantomTexture(JsonData, "Denom1000_Texture", 1280, 720);
			pDenom100_Texture = new PhantomTexture(JsonData, "Denom100_Texture", 1280, 720);			
			pDenom10Cents_Texture = new PhantomTexture(JsonData, "Denom10Cents_Texture", 1280, 720);			
			pDenom10_Texture = new PhantomTexture(JsonData, "Denom10_Texture", 1280, 720);
			
			pDenom1Cent_Texture = new PhantomTexture(JsonData, "Denom1Cent_Texture", 1280, 720);
			pDenom1_Texture = new PhantomTexture(JsonData, "Denom1_Texture", 1280, 720);
			
			pDenom20Cents_Texture = new PhantomTexture(JsonData, "Denom20Cents_Texture", 1280, 720);			
			pDenom25Cents_Texture = new PhantomTexture(JsonData, "Denom25Cents_Texture", 1280, 720);			
			pDenom25_Texture = new PhantomTexture(JsonData, "Denom25_Texture", 1280, 720);
			
			pDenom2Cents_Texture = new PhantomTexture(JsonData, "Denom2Cents_Texture", 1280, 720);
			pDenom2_Texture = new PhantomTexture(JsonData, "Denom2_Texture", 1280, 720);
			
			pDenom3Cents_Texture = new PhantomTexture(JsonData, "Denom3Cents_Texture", 1280, 720);
			
			pDenom500_Texture = new PhantomTexture(JsonData, "Denom500_Texture", 1280, 720);
			pDenom50Cents_Texture = new PhantomTexture(JsonData, "Denom50Cents_Texture", 1280, 720);
			pDenom50_Texture = new PhantomTexture(JsonData, "Denom50_Texture", 1280, 720);
			
			pDenom5Cents_Texture = new PhantomTexture(JsonData, "Denom5Cents_Texture", 1280, 720);
			pDenom5_Texture = new PhantomTexture(JsonData, "Denom5_Texture", 1280, 720);
			
			// Inner and outer payboxes get identical size arguments and differ only in their
			// source image.
			obderelInnerPaybox = new PhantomTexture(obderelInnerPayboxTexture, 0.0984375f, 152.0f / 960.0f);
			obderelOuterPaybox = new PhantomTexture(obderelOuterPayboxTexture, 0.0984375f, 152.0f / 960.0f);
			obderelPayline = new PhantomTexture(obderelPaylineTexture);
			// The payline surround uses its own size, 13.5/960 by 24/960. The plain payline uses
			// the one-argument constructor.
			obderelPaylineSurround = new PhantomTexture(obderelPaylineSurroundTexture, 13.5f / 960.0f, 24.0f / 960.0f);
			
			// All four help screens get the same size. 850/1280 is about 0.664 and 1025/720 is
			// about 1.424, so the second value exceeds 1.
			payglass1Drawable = new PhantomTexture(HelpScreen1, (850.0f / 1280.0f), (1025.0f / 720.0f));
			payglass2Drawable = new PhantomTexture(HelpScreen2, (850.0f / 1280.0f), (1025.0f / 720.0f));
			payglass3Drawable = new PhantomTexture(HelpScreen3, (850.0f / 1280.0f), (1025.0f / 720.0f));
			payglass4Drawable = new PhantomTexture(HelpScreen4, (850.0f / 1280.0f), (1025.0f / 720.0f));
		}
		
		// Init all tilemaps
		public override void InitPhantomTileMaps()
		{
			// Base setup comes first, so the null assignment below replaces whatever the base put
			// in obderelPaylineAnimationTileMap.
			base.InitPhantomTileMaps();
			
			obderelPaylineAnimationTileMap = null;			
			
			// Each tile map reads a named JsonData entry at the 1280 by 720 reference size. Entry
			// names are used exactly as stored, for example "BeamMilddle" for the middle beam.
			MoolahBigWinCashTileMap = new PhantomTileMap(JsonData, "Moolah_Cash", 1280, 720);
			MoolahBigWinTileMap = new PhantomTileMap(JsonData, "Moolah_BigWin", 1280, 720);
			m_pAlienCowTilemap = new PhantomTileMap(JsonData, "Space_Cows", 1280, 720);
			m_pBeamBottomTilemap = new PhantomTileMap(JsonData, "BeamBottom", 1280, 720);
			m_pBeamGlowTilemap = new PhantomTileMap(JsonData, "BeamGlow", 1280, 720);
			m_pBeamMediumTilemap = new PhantomTileMap(JsonData, "BeamMilddle", 1280, 720);
			m_pBeamTopTilemap = new PhantomTileMap(JsonData, "BeamTop", 1280, 720);
			
			// The laser arrays must hold at least three slots each before this method runs.
			m_pBlueLaserTilemap[0] = new PhantomTileMap(JsonData, "Laser4T", 1280, 720);
			m_pBlueLaserTilemap[1] = new PhantomTileMap(JsonData, "Laser5M", 1280, 720);
			m_pBlueLaserTilemap[2] = new PhantomTileMap(JsonData, "Laser3B", 1280, 720);
			
			m_pCowShipTilemap = new PhantomTileMap(JsonData, "CowShips", 1280, 720);
			m_pCowsUpSymbolTilemap = new PhantomTileMap(JsonData, "CowsUpSymbols", 1280, 720);
			m_pDogAndGalUpUpSymbolTilemap = new PhantomTileMap(JsonData, "DognGalAnims", 1280, 720);
			m_pFreeSpinPlaysRemainTilemap = new PhantomTileMap(JsonData, "PlaysRemainingAnims", 1280, 720);
			
			// Green laser: top, middle and bottom pieces.
			m_pGreenLaserTilemap[0] = new PhantomTileMap(JsonData, "Laser3T", 1280, 720);
			m_pGreenLaserTilemap[1] = new PhantomTileMap(JsonData, "Laser1M", 1280, 720);
			m_pGreenLaserTilemap[2] = new PhantomTileMap(JsonData, "Laser5B", 1280, 720);
			
			m_pGuyUpSymbolTilemap = new PhantomTileMap(JsonData, "GuyAnims", 1280, 720);
			m_pJackpotSymbolTilemap = new PhantomTileMap(JsonData, "JackpotAnims", 1280, 720);
			m_pLaserBlastTilemap = new PhantomTileMap(JsonData, "Globes", 1280, 720);
			
			m_pOldLadyUpSymbolTilemap = new PhantomTileMap(JsonData, "OldLadyAnims", 1280, 720);
			m_pOldManUpSymbolTilemap = new PhantomTileMap(JsonData, "OldManAnims", 1280, 720);
			
			// Purple laser pieces read Laser1T, Laser4M and Laser2B.
			m_pPurpleLaserTilemap[0] = new PhantomTileMap(JsonData, "Laser1T", 1280, 720);
			m_pPurpleLaserTilemap[1] = new PhantomTileMap(JsonData, "Laser4M", 1280, 720);
			m_pPurpleLaserTilemap[2] = new PhantomTileMap(JsonData, "Laser2B", 1280, 720);
			
			// Red laser pieces read Laser5T, Laser2M and Laser4B.
			m_pRedLaserTilemap[0] = new PhantomTileMap(JsonData, "Laser5T", 1280, 720);
			m_pRedLaserTilemap[1] = new PhantomTileMap(JsonData, "Laser2M", 1280, 720);
			m_pRedLaserTilemap[2] = new PhantomTileMap(JsonData, "Laser4B", 1280, 720);
			
			m_pStaticSymbolTilemap = new PhantomTileMap(JsonData, "AloneSymbols", 1280, 720);
			m_pTransitionButtonTilemap = new PhantomTileMap(JsonData, "TransitionButtonAnim", 1280, 720);
			m_pWildSymbolTilemap = new PhantomTileMap(JsonData, "CowsWild", 1280, 720);
			
			// Yellow laser pieces read Laser2T, Laser3M and Laser1B. Across all five colours, each
			// T, M and B number is used exactly once.
			m_pYellowLaserTilemap[0] = new PhantomTileMap(JsonData, "Laser2T", 1280, 720);
			m_pYellowLaserTilemap[1] = new PhantomTileMap(JsonData, "Laser3M", 1280, 720);
			m_pYellowLaserTilemap[2] = new PhantomTileMap(JsonData, "Laser1B", 1280, 720);
			
			// Whole-strip lit and unlit meter maps, built alongside the eight per-tile lit
			// textures from InitPhantomTextures.
			tileMapLitMeter = new PhantomTileMap(JsonData, "bonusBarLit", 1280, 720);
			tileMapUnLitMeter = new PhantomTileMap(JsonData, "bonusBar", 1280, 720);
		}
	}
}
