/*
 * Builds this game's asset loading list and then reads the loaded assets into public fields that
 * other game code uses. InitAssetConfigs registers every file by name in one AssetConfig for
 * "AfterShock.unity3d". InitializeAssets fetches each one back by the same name, so a name changed
 * in one method must be changed in the other, or the lookup will not find the intended asset.
 * Symbol tile maps and their animations are indexed by the SYMBOL_ constants in
 * AfterShockSlotEnums. Reel stop overlays are indexed by reel and by animation number.
 */
using UnityEngine;
using System;


namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
public class AfterShockAssetMap : AssetMap 
{
	/// <summary>
	/// Number of reel stop compositions per reel, used by both the registration loop and the
	/// retrieval loop; with 3 reels, 66 compositions are registered and fetched.
	/// </summary>
	const int NUM_REELSTOP_ANIMS = 22;

	/// <summary>
	/// Filled from "Help_Page1_AECompData" through "Help_Page3_AECompData"; the array length
	/// decides how many page files both methods register and fetch.
	/// </summary>
	public AnimatingAEComposition[] 		aeComps_HelpPages 			= new AnimatingAEComposition[3];

	/// <summary>
	/// Assigned in InitializeAssets from the JSON texture entry named "SymbolPayOverlay".
	/// </summary>
	public PhantomTexture 					pTexture_DarkSphere;

	public AnimatingAEComposition 			aeComp_ReelPlateAndTransition;
	public AnimatingAEComposition 			aeComp_ReelFrameOverlays;
	public AnimatingAEComposition 			aeComp_PaylineOverlay;
	
	public MathLoader			 			ml_MathLoader;
	public PaylineConfigData				pcd_AfterShock;

	
	/// <summary>
	/// One tile map per symbol, indexed by the SYMBOL_ constants from SYMBOL_WILD at 0 to
	/// SYMBOL_BLANK at 8.
	/// </summary>
	public PhantomTileMap[]					pTileMaps_Main				= new PhantomTileMap[AfterShockSlotEnums.SYMBOL_COUNT];
	/// <summary>
	/// Animations built over pTileMaps_Main, with the same indexing; InitializeAssets assigns all
	/// nine slots.
	/// </summary>
	public AnimatingTileMap[]				pAnims_Main					= new AnimatingTileMap[AfterShockSlotEnums.SYMBOL_COUNT];
	
	/// <summary>
	/// Indexed as [reel][set][stop animation]; only the reel dimension is sized here, and
	/// InitializeAssets creates one set of NUM_REELSTOP_ANIMS compositions for each reel.
	/// </summary>
	public AnimatingAEComposition[][][]		aeComp_MechOverlays			= new AnimatingAEComposition[AfterShockSlotEnums.NUM_OF_REELS][][];

	
	
	/// <summary>
	/// Each sample field below is reassigned in InitializeAssets from the key noted beside it, so
	/// the object created at declaration is replaced once assets are initialized.
	/// </summary>
	public PhantomSample 					pSample_Intro_Aftershock 					= new PhantomSample		();//"SND_ReelPlateRaiseSwell"
	public PhantomSample 					pSample_WaterMarkSymbolLand 				= new PhantomSample		();//"SND_BonusLockSymbol".
	public PhantomSample 					pSample_en_US_Aftershock_Processed_wDelay	= new PhantomSample		();//"SND_en_US_Aftershock_Processed_wDelay".
	public PhantomSample 					pSample_AftershockReelStop			 		= new PhantomSample		();//"SND_AftershockReelStop".
	public PhantomSample 					pSample_ExplosionAttackFX			 		= new PhantomSample		();//"SND_ExplosionAttackFX".
	public PhantomSample 					pSample_AftershockFX			 			= new PhantomSample		();//"SND_AftershockFX".
	public PhantomSample 					pSample_AftershockExplosionFX	 			= new PhantomSample		();//"SND_AftershockExplosionFX".
	public PhantomSample 					pSample_AftershockExplosionFX2 				= new PhantomSample		();//"SND_AftershockExplosionFX2".
	public PhantomSample 					pSample_AftershockExplosionFX3 				= new PhantomSample		();//"SND_AftershockExplosionFX3".
	public PhantomSample 					pSample_AftershockEndFX 					= new PhantomSample		();//"SND_AftershockEndFX".
	public PhantomSample 					pSample_LOLFreeSpinSplits 					= new PhantomSample		();//"SND_LOLFreeSpinSplits"
	/// <summary>
	/// All seven entries are filled from the single "SND_LOLFreeSpinEndHit" key.
	/// </summary>
	public PhantomSample[] 					pSamples_LOLFreeSpinEndHit 					= new PhantomSample[7];		//"SND_LOLFreeSpinEndHit"
	public PhantomSample 					pSample_LOLKickBass 						= new	PhantomSample	();	//"SND_LOLKickBass"
	public PhantomSample 					pSample_LOLTallyScreen 						= new PhantomSample		();//"SND_LOLTallyScreen".
	public PhantomSample 					pSample_LOLPickScreenPad 					= new PhantomSample		();//"SND_LOLPickScreenPad".
	public PhantomSample 					pSample_LOLEndDelayPad 						= new PhantomSample		();//"SND_LOLEndDelayPad".
	public PhantomSample 					pSample_AftershockReelScreenFX1 			= new PhantomSample		();//"SND_AftershockReelScreenFX1".
	public PhantomSample 					pSample_AftershockReelScreenFX2 			= new PhantomSample		();//"SND_AftershockReelScreenFX2".
	public PhantomSample 					pSample_AftershockReelScreenFX3 			= new PhantomSample		();//"SND_AftershockReelScreenFX3".
	/// <summary>
	/// Indices 0, 1 and 2 hold grooves 1, 2 and 3.
	/// </summary>
	public PhantomSample[] 					pSamples_AftershockBouncingReelsGroove		= new PhantomSample[3];	//"SND_AftershockBouncingReelsGroove1" 2, 3.

	/// <summary>
	/// Built from the "AfterShockScreenCoords" text asset at the end of InitializeAssets.
	/// </summary>
	public CoordLoader						cl_AfterShock;

	public AfterShockAssetMap(Atlas atlas) : base(atlas)
	{
		
	}	

	/// <summary>
	/// Calls the base first, then fills one config and appends it to assetConfigs as the final
	/// step, so every AddFileToLoad above the append is in the config when it is added.
	/// </summary>
	override protected void InitAssetConfigs()
	{
		base.InitAssetConfigs();
		
		//set up the asset configs.
		AssetConfig afterShockConfig = new AssetConfig("AfterShock.unity3d");
		
		AssetMapHelper.AddJsonFilesToAssetConfig(afterShockConfig, "Alpha", 1);
		AssetMapHelper.AddJsonFilesToAssetConfig(afterShockConfig, "NonAlpha", 2);
		
		//load aeComps	
		for(int i = 0; i < aeComps_HelpPages.Length; ++i)
		{
			// Each composition entry is sized to viewWidth by viewHeight; i starts at 0, so the
			// names run from Help_Page1 to Help_Page3.
			afterShockConfig.AddFileToLoad(
				new WrappedAssetData("Help_Page" + (i + 1) + "_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
		}

        afterShockConfig.AddFileToLoad(
            new WrappedAssetData("Transition_TransIn_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

        //reelframe
	    afterShockConfig.AddFileToLoad(
	        new WrappedAssetData(
	            String.Format("{0}_{0}", "Reelframe") + "_AECompData",
	            typeof(AnimatingAEComposition),
	            viewWidth,
	            viewHeight));
		
		// Registered under the same literal key that InitializeAssets uses to fill
		// aeComp_PaylineOverlay.
		afterShockConfig.AddFileToLoad(new WrappedAssetData("SymbolPayOverlay_SymbolPayOverlay_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
		
		//mech specific reel stop anims:
		for(int i = 0; i < AfterShockSlotEnums.NUM_OF_REELS; ++i)
		{
			for(int j = 0; j < NUM_REELSTOP_ANIMS; ++j)
			{
				// The names run from "Reel1_Reelstop1_AECompData" to
				// "Reel3_Reelstop22_AECompData", because reel and stop numbers are one-based while
				// i and j are zero-based.
				afterShockConfig.AddFileToLoad(new WrappedAssetData("Reel" + (i + 1) + "_Reelstop" + (j + 1) + "_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			}
		}

		//audio
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockBouncingReelsGroove1", "AftershockBouncingReelsGroove1", AssetType.Audio));
		// Each audio entry pairs an SND_ key with a second name; the SND_ key is the one
		// GetPhantomSample uses in InitializeAssets.
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockBouncingReelsGroove2", "AftershockBouncingReelsGroove2", AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockBouncingReelsGroove3", "AftershockBouncingReelsGroove3", AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockEndFX"				,	"AftershockEndFX"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockExplosionFX"		,	"AftershockExplosionFX"			, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockExplosionFX2"		,	"AftershockExplosionFX2"		, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockExplosionFX3"		,	"AftershockExplosionFX3"		, AssetType.Audio));
    afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockFX"             , "AftershockFX"              , AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockReelScreenFX1"		,	"AftershockReelScreenFX1"		, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockReelScreenFX2"		,	"AftershockReelScreenFX2"		, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockReelScreenFX3"		,	"AftershockReelScreenFX3"		, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_AftershockReelStop"			,	"AftershockReelStop"			, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_en_US_Aftershock_Processed_wDelay"			,	"en_US_Aftershock_Processed_wDelay"			, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_ExplosionAttackFX"			,	"ExplosionAttackFX"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_Intro_Aftershock"				,	"Intro_Aftershock"			, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLEndDelayPad"				,	"LOLEndDelayPad"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLFreeSpinEndHit"			,	"LOLFreeSpinEndHit"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLFreeSpinSplits"			,	"LOLFreeSpinSplits"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLKickBass"					,	"LOLKickBass"					, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLPickScreenPad"				,	"LOLPickScreenPad"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_LOLTallyScreen"				,	"LOLTallyScreen"				, AssetType.Audio));
		afterShockConfig.AddFileToLoad(new AssetData("SND_WaterMarkSymbolLand"			,	"WaterMarkSymbolLand"			, AssetType.Audio));

		// The three text assets (screen coordinates, math data and payline config) are each read
		// by their own loader at the end of InitializeAssets.
		afterShockConfig.AddFileToLoad(new AssetData(
			"AfterShockScreenCoords", AssetType.Text));

		afterShockConfig.AddFileToLoad(new AssetData("Aftershock95", AssetType.Text));
		
		afterShockConfig.AddFileToLoad(new AssetData("AfterShockPaylineConfig", AssetType.Text));
		
		assetConfigs.Add(afterShockConfig);
	}

	/// <summary>
	/// Calls the base first, then reads every asset registered in InitAssetConfigs back by its name
	/// and stores it in the matching field.
	/// </summary>
	override protected void InitializeAssets()
	{
		base.InitializeAssets();
		
		//help pages
		for(int i = 0; i < aeComps_HelpPages.Length; ++i)
		{
			aeComps_HelpPages[i] = GetAeComposition("Help_Page" + (i + 1) + "_AECompData");
		}

    // The reel frame fetch that follows uses the literal "Reelframe_Reelframe_AECompData". That is
    // the same string that String.Format("{0}_{0}", "Reelframe") plus the suffix produced at
    // registration.
    aeComp_ReelPlateAndTransition = GetAeComposition("Transition_TransIn_AECompData");

    //reelframe
    aeComp_ReelFrameOverlays = GetAeComposition("Reelframe_Reelframe_AECompData");

		aeComp_PaylineOverlay = GetAeComposition("SymbolPayOverlay_SymbolPayOverlay_AECompData");
		
		//mech specific reel stop anims:
		for(int i = 0; i < AfterShockSlotEnums.NUM_OF_REELS; ++i)
		{
			// Each reel gets a single set (outer length 1), so the middle loop runs once with j at
			// 0; the inner array has NUM_REELSTOP_ANIMS slots.
			aeComp_MechOverlays[i] = new AnimatingAEComposition[1][];
			
			for(int j = 0; j < aeComp_MechOverlays[i].Length; ++j)
			{
				aeComp_MechOverlays[i][j] = new AnimatingAEComposition[NUM_REELSTOP_ANIMS];
				
				for(int k = 0; k < aeComp_MechOverlays[i][j].Length; ++k)
				{
					// The stop number comes from k, so i 1 and k 21 fetch
					// "Reel2_Reelstop22_AECompData".
					aeComp_MechOverlays[i][j][k] = GetAeComposition("Reel" + (i + 1) +"_Reelstop" + ((k + 1)) + "_AECompData");
				}
			}
		}
		//TileMap stuff
		string[] strArrPrefix =
		{
			"SymbolWild",
			"SymbolDouble",
			"SymbolTriple",
			"SymbolA",
			"SymbolB",
			"SymbolC",
			"SymbolD",
			"SymbolE",
			"SymbolBlank"
		};
				
			// The prefixes follow the order of the SYMBOL_ constants (SymbolDouble at
			// SYMBOL_WILD2X, SymbolTriple at SYMBOL_WILD3X). The loop bound is SYMBOL_COUNT, 9,
			// which matches the nine prefixes, so a new symbol needs both lists extended together.
			for(int i = 0; i < pTileMaps_Main.Length; ++i)
			{
				string[] symbolNames = new string[]
				{
					strArrPrefix[i]
				};																				 
				
				// Each tile map is built from a one-name array, so it holds only the frames for
				// its own prefix.
				pTileMaps_Main[i] = GetPhantomTileMap(symbolNames);
				
			} 
			
		//all animate
		pAnims_Main[AfterShockSlotEnums.SYMBOL_BLANK] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_BLANK],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_BLANK],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_BLANK].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS
			
		// Every symbol animation, blank included, passes its own tile map for both map arguments
		// and starts at tile and frame 0. It ends at the map's last frame (GetNumFrames() - 1,
		// which is 19 for a 20-frame map) and plays at 10 frames per second.
		pAnims_Main[AfterShockSlotEnums.SYMBOL_WILD] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS

		pAnims_Main[AfterShockSlotEnums.SYMBOL_A] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_A],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_A],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_A].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS

	   pAnims_Main[AfterShockSlotEnums.SYMBOL_B] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_B],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_B],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_B].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS

	   pAnims_Main[AfterShockSlotEnums.SYMBOL_C] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_C],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_C],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_C].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS

	   pAnims_Main[AfterShockSlotEnums.SYMBOL_D] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_D],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_D],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_D].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS
			
	   pAnims_Main[AfterShockSlotEnums.SYMBOL_E] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_E],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_E],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_E].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS
			
		pAnims_Main[AfterShockSlotEnums.SYMBOL_WILD2X] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD2X],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD2X],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD2X].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS

		pAnims_Main[AfterShockSlotEnums.SYMBOL_WILD3X] = new AnimatingTileMap(
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD3X],
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD3X],
			0, 						//iTileToStartWith
			0,						//iFrameToStartWith
			pTileMaps_Main[AfterShockSlotEnums.SYMBOL_WILD3X].GetNumFrames() -1,//iFrameToEndWith  
			10);					//_animTileFPS
		
		
		// Reads the JSON entry named "SymbolPayOverlay", the same base name as the payline overlay
		// composition.
		pTexture_DarkSphere = GetPhantomTextureFromJSON("SymbolPayOverlay");

		//audio
		pSamples_AftershockBouncingReelsGroove[0] = GetPhantomSample("SND_AftershockBouncingReelsGroove1");
		pSamples_AftershockBouncingReelsGroove[1] = GetPhantomSample("SND_AftershockBouncingReelsGroove2");
		pSamples_AftershockBouncingReelsGroove[2] = GetPhantomSample("SND_AftershockBouncingReelsGroove3");
		
		pSample_en_US_Aftershock_Processed_wDelay	= GetPhantomSample("SND_en_US_Aftershock_Processed_wDelay");
		
		//Aftershock Related:
		pSample_AftershockReelStop			 		= GetPhantomSample("SND_AftershockReelStop");
		pSample_ExplosionAttackFX			 		= GetPhantomSample("SND_ExplosionAttackFX");
    pSample_AftershockFX                    = GetPhantomSample("SND_AftershockFX");
		pSample_AftershockExplosionFX	 			= GetPhantomSample("SND_AftershockExplosionFX");
		pSample_AftershockExplosionFX2 				= GetPhantomSample("SND_AftershockExplosionFX2");
		pSample_AftershockExplosionFX3 				= GetPhantomSample("SND_AftershockExplosionFX3");
		pSample_AftershockEndFX 					= GetPhantomSample("SND_AftershockEndFX");
		pSample_LOLFreeSpinSplits 					= GetPhantomSample("SND_LOLFreeSpinSplits");
		
		// The declared length of 7 drives how many times the one key is fetched.
		for(int i = 0; i < pSamples_LOLFreeSpinEndHit.Length; ++i)
			pSamples_LOLFreeSpinEndHit[i] = GetPhantomSample("SND_LOLFreeSpinEndHit");
		
		pSample_LOLKickBass 						= GetPhantomSample("SND_LOLKickBass");
		pSample_LOLTallyScreen 						= GetPhantomSample("SND_LOLTallyScreen");
		pSample_LOLPickScreenPad					= GetPhantomSample("SND_LOLPickScreenPad");
		pSample_LOLEndDelayPad 						= GetPhantomSample("SND_LOLEndDelayPad");	
		pSample_AftershockReelScreenFX1 			= GetPhantomSample("SND_AftershockReelScreenFX1");
		pSample_AftershockReelScreenFX2 			= GetPhantomSample("SND_AftershockReelScreenFX2");	
		pSample_AftershockReelScreenFX3 			= GetPhantomSample("SND_AftershockReelScreenFX3");
		
		
		// Game intro audio
		pSample_WaterMarkSymbolLand			= GetPhantomSample	("SND_WaterMarkSymbolLand");

		pSample_Intro_Aftershock		     	= GetPhantomSample	("SND_Intro_Aftershock");

		// The last three reads use the text assets registered at the end of InitAssetConfigs.
		cl_AfterShock = GetCoordLoader("AfterShockScreenCoords");
		    
		ml_MathLoader = GetMathLoader("Aftershock95", false, false);
		
		// The payline configuration is constructed from the raw text of the
		// "AfterShockPaylineConfig" asset.
		pcd_AfterShock = new PaylineConfigData((GetTextAssetData("AfterShockPaylineConfig")));
	}
}
}
