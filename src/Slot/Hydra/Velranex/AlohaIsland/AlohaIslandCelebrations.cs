/*
 * Runs the win celebrations for the Aloha Island slot. A table of eight levels sets, for each
 * payout, how long credits count up, which sounds play, and whether a big-win zoom, sparks and
 * fireworks appear. HandleSlotPaidOut picks the level, queues sprite effects at future times, and
 * starts the credit accumulator after the zoom-in lead time. Update then advances a list of
 * chained actions and every sprite each frame. The zoom-out is held in pStopCelebrationAction
 * until StopMainAreaCelebrations hands it to the action list, where a one-second delay runs before
 * the triggers that hide the effects.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	internal class AlohaIslandCelebrations : HydraSlotCelebrations
	{
		public delegate void MainAreaAnimStartDelegate(int iCelebLevel, float fAnimDuration);
		public delegate void MainAreaAnimStopDelegate(int iCelebLevel);
		public delegate void MainAreaTriggerDelegate(int iCelebLevel);

		/// <summary>
		/// Base of a small scheduler. AlohaIslandActionList updates each action every frame until
		/// IsComplete returns true, then appends that action's followers to the list, so actions
		/// chain into sequences without timers of their own.
		/// </summary>
		protected abstract class AlohaIslandAction
		{
			protected PhantomArrayList<AlohaIslandAction> pList_Followers = new PhantomArrayList<AlohaIslandAction>();

			protected AlohaIslandAction()
			{
			}

			public void AddFollower(AlohaIslandAction pFollowerAction)
			{
				pList_Followers.Add(pFollowerAction);
			}

			/// <summary>
			/// Moves the followers into the list and empties this action's own list, so each
			/// follower is handed over once even if this is called again.
			/// </summary>
			public void ActivateFollowers(AlohaIslandActionList pList)
			{
				foreach(AlohaIslandAction pFollower in pList_Followers)
				{
					pList.Add(pFollower);
				}
				pList_Followers.Clear();
			}

			public abstract void Update();
			public abstract bool IsComplete();
		}

		/// <summary>
		/// On its first Update it calls every delegate with the current time, then drops the array,
		/// so IsComplete is already true in that frame and its followers start in the same pass.
		/// </summary>
		protected class AlohaIslandTrigger : AlohaIslandAction
		{
			public delegate void TriggerDelegate(float fTime);

			protected TriggerDelegate[] pArray_Triggers;

			public AlohaIslandTrigger(params TriggerDelegate[] pFuncTriggers)
			{
				pArray_Triggers = new TriggerDelegate[pFuncTriggers.Length];
				for(int i = 0; i < pFuncTriggers.Length; i++)
				{
					pArray_Triggers[i] = pFuncTriggers[i];
				}
			}

			public override void Update()
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();

				foreach(TriggerDelegate trigger in pArray_Triggers)
				{
					trigger(fTime);
				}
				// NOTE: An AlohaIslandTrigger does not wait around for any of its triggers to complete,
				// it fires them, clears them and claims to be complete.
				pArray_Triggers = null;
			}

			public override bool IsComplete()
			{
				return (pArray_Triggers == null);
			}
		}

		/// <summary>
		/// Timing starts on the first Update, not at construction, so a delay built early (such as
		/// pStopCelebrationAction) only counts from when it joins the action list. Example: added
		/// at 5000 with a duration of 1000, it is complete from 6000.
		/// </summary>
		protected class AlohaIslandDelay : AlohaIslandAction
		{
			protected readonly float fDuration;
			protected float fStartTime = -1;

			public AlohaIslandDelay(float fDelayDuration)
			{
				fDuration = fDelayDuration;
			}

			public override void Update()
			{
				if(fStartTime < 0)
				{
					fStartTime = PhantomUtil.PhantomGetTimeMS();
				}
			}

			public override bool IsComplete()
			{
				// The fStartTime > 0 test keeps the delay incomplete until Update has recorded a
				// start.
				return ((fStartTime > 0) && (PhantomUtil.PhantomGetTimeMS() >= (fStartTime + fDuration)));
			}
		}

		/// <summary>
		/// Copies the accumulator's current value into the sprite text every frame, formatted by
		/// the payout delegate when one is given, until the accumulator stops adjusting. The list
		/// calls Update before IsComplete, so the last text written is the value at the moment
		/// adjusting stops.
		/// </summary>
		protected class AlohaIslandApplyAccumulatorToSprite : AlohaIslandAction
		{
			private readonly CreditAccumulator pAccumulator;
			private readonly PhantomSprite pSprite;
			private readonly AlohaIslandSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplay;

			public AlohaIslandApplyAccumulatorToSprite(CreditAccumulator pSourceAccumulator, PhantomSprite pTargetSprite, AlohaIslandSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplayString)
			{
				pAccumulator = pSourceAccumulator;
				pSprite = pTargetSprite;
				funcPayoutDisplay = funcPayoutDisplayString;
			}

			public override void Update()
			{
				long currentValue = pAccumulator.GetCurrentValue();

				string winAmountText = (funcPayoutDisplay != null) ? funcPayoutDisplay(currentValue, 1) : currentValue.ToString();
				pSprite.SetText(winAmountText);
			}

			public override bool IsComplete()
			{
				return (!pAccumulator.IsAdjusting());
			}
		}

		protected class AlohaIslandActionList
		{
			protected PhantomArrayList<AlohaIslandAction> pList_Actions = new PhantomArrayList<AlohaIslandAction>();

			public AlohaIslandActionList()
			{
			}

			public void Add(AlohaIslandAction pAction)
			{
				pList_Actions.Add(pAction);
			}

			/// <summary>
			/// Size() is read again on each pass, so followers appended by ActivateFollowers are
			/// updated in this same call. Example: [Delay] completes at i 0 and appends [Outro,
			/// HideFireworks]; the Delay is removed and i drops to -1, so the loop goes on at 0
			/// with Outro.
			/// </summary>
			public void Update()
			{
				for(int i = 0; i < pList_Actions.Size(); i++)
				{
					AlohaIslandAction pAction = pList_Actions.At(i);

					pAction.Update();
					if(pAction.IsComplete())
					{
						pAction.ActivateFollowers(this);
						pList_Actions.RemoveAt(i);
						// Steps back after the removal so the element shifted into slot i is not
						// skipped.
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Pairs one sound with whether it loops; only looping samples respond to StopCounter.
		/// </summary>
		protected class AlohaIslandCelebrationSample
		{
			private readonly PhantomSample pSample;
			private readonly bool bLoops;

			public AlohaIslandCelebrationSample(PhantomSample pCelebrationSample, bool bSampleLoops = false)
			{
				pSample = pCelebrationSample;
				bLoops = bSampleLoops;
			}

			public void Play()
			{
				if(bLoops)
				{
					pSample.Loop();
				}
				else
				{
					pSample.Play();
				}
			}

			/// <summary>
			/// Hands the sample to the sprite's timed queue at now plus the delay instead of
			/// playing it at once.
			/// </summary>
			public void PlayAfterDelay(PhantomSprite pSprite, float fDelayDuration)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();

				fTime += fDelayDuration;
				pSprite.QueuePlaySound(fTime, pSample, bLoops);
			}

			public void StopCounter(float fFadeDuration)
			{
				if(bLoops)
				{
					pSample.SetFadeOut(fFadeDuration);
				}
			}
		}

		/// <summary>
		/// Settings for one celebration level. The defaults (zero threshold and duration, no
		/// effects, null samples) describe a level with no celebration.
		/// </summary>
		protected class AlohaIslandCelebrationData
		{
			private readonly float fThreshold;
			private readonly float fCountup;
			private readonly bool bBigWinZoom;
			private readonly bool bFireworks;
			private readonly AlohaIslandCelebrationSample pCountup;
			private readonly AlohaIslandCelebrationSample pTrailing;

			public AlohaIslandCelebrationData(
				float fTriggerThreshold = 0f,
				float fCountupDuration = 0f,
				bool bShowBigWinZoom = false,
				bool bShowFireworks = false,
				AlohaIslandCelebrationSample pCountupSample = null,
				AlohaIslandCelebrationSample pTrailingSample = null)
			{
				fThreshold = fTriggerThreshold;
				fCountup = fCountupDuration;
				bBigWinZoom = bShowBigWinZoom;
				bFireworks = bShowFireworks;
				pCountup = pCountupSample;
				pTrailing = pTrailingSample;
			}

			public float GetThreshold()
			{
				return fThreshold;
			}

			public float GetCountupDuration()
			{
				return fCountup;
			}

			public bool ShowBigWinZoom()
			{
				return bBigWinZoom;
			}

			public bool ShowFireworks()
			{
				return bFireworks;
			}

			public AlohaIslandCelebrationSample GetCountupSample()
			{
				return pCountup;
			}

			public AlohaIslandCelebrationSample GetTrailingSample()
			{
				return pTrailing;
			}
		}

		protected const float fBigWinZoomInDuration = 200f;
		/// <summary>
		/// The zoom sprite starts at this scale and grows to 1 on the way in; the zoom-out shrinks
		/// it back to this scale.
		/// </summary>
		protected const float fBigWinZoomFromScale = 0.667f;
		protected const float fBigWinZoomInShortDelay = 50f;
		protected const float fBigWinHoldDisplayDuration = 1000f;
		protected const float fBigWinZoomOutDuration = 200f;

		protected const float fCelebrationFadeOutDuration = 150f;
		
		protected readonly AlohaIslandAssetMap assetMap_AlohaIsland;
		protected readonly AlohaIslandSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplay;

		/// <summary>
		/// Holds the actions now running, while pStopCelebrationAction keeps the prepared outro
		/// until StopMainAreaCelebrations adds it.
		/// </summary>
		protected AlohaIslandActionList pActionList = new AlohaIslandActionList();
		/// <summary>
		/// This class updates and draws only the sprites in this list; a sprite left out would
		/// never animate or appear.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_Sprites = new PhantomArrayList<PhantomSprite>();
		protected PhantomSprite pSprite_Fireworks = new PhantomSprite();
		protected PhantomSprite pSprite_GreenFireworks = new PhantomSprite();
		protected PhantomSprite pSprite_YellowFireworks = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinner = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinSparks = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinZoom = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinText = new PhantomSprite();
		protected AlohaIslandCelebrationSample pSample_CurrentCounter;
		protected int iDebugForceCelebrationLevel = 0;
		/// <summary>
		/// Indexed by celebration level. Only entries 0 to 7 are filled; 8 and 9 stay null.
		/// </summary>
		protected AlohaIslandCelebrationData[] pData_Celebrations = new AlohaIslandCelebrationData[10];
		protected AlohaIslandAction pStopCelebrationAction;

		protected PhantomPoint pPoint_BigWinZoomStart;
		protected PhantomPoint pPoint_BigWinZoomEnd;

		/// <summary>
		/// Lead time before the win starts counting. HandleMainAreaCelebrations sets it and
		/// HandleSlotPaidOut adds it to the accumulator's start time.
		/// </summary>
		protected float fMainAreaStartupDuration;

		public AlohaIslandCelebrations(bool showingCash, AlohaIslandAssetMap assetMap, AlohaIslandSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplayString)
			: base(showingCash)
		{
			// The asset map must be stored before InitLevels runs, because InitLevels reads its
			// samples.
			assetMap_AlohaIsland = assetMap;
			funcPayoutDisplay = funcPayoutDisplayString;

			InitLevels();

			// The zoom travels between this fixed point and the zoom sprite's own coordinate
			// midpoint, so the zoom-in ends where the sprite was placed.
			pPoint_BigWinZoomStart = new PhantomPoint(0.703125F, 0.9166667F);
			pPoint_BigWinZoomEnd = assetMap_AlohaIsland.pCoords.GetMidPoint(13);

			// Each effect sprite is placed at its coordinate entry, starts hidden and joins
			// pList_Sprites; queued visibility and animation calls reveal it later.
			pSprite_Fireworks.CreateFromAnimatingTileMap(assetMap_AlohaIsland.pAnimTileMap_Fireworks);
			pSprite_Fireworks.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(8));
			pSprite_Fireworks.SetScale(2F);
			pSprite_Fireworks.SetVisible(false);
			pList_Sprites.Add(pSprite_Fireworks);

			pSprite_GreenFireworks.CreateFromAnimatingTileMap(assetMap_AlohaIsland.pAnimTileMap_GreenFireworks);
			pSprite_GreenFireworks.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(10));
			pSprite_GreenFireworks.SetScale(2F);
			pSprite_GreenFireworks.SetVisible(false);
			pList_Sprites.Add(pSprite_GreenFireworks);

			pSprite_YellowFireworks.CreateFromAnimatingTileMap(assetMap_AlohaIsland.pAnimTileMap_YellowFireworks);
			pSprite_YellowFireworks.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(9));
			pSprite_YellowFireworks.SetScale(2F);
			pSprite_YellowFireworks.SetVisible(false);
			pList_Sprites.Add(pSprite_YellowFireworks);

			pSprite_BigWinner.CreateFromPhantomTexture(assetMap_AlohaIsland.pTexture_BigWinner);
			pSprite_BigWinner.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(11));
			pSprite_BigWinner.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinner);

			pSprite_BigWinSparks.CreateFromAnimatingTileMap(assetMap_AlohaIsland.pAnimTileMap_BigWinSparks);
			pSprite_BigWinSparks.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(12));
			pSprite_BigWinSparks.SetScale(2F);
			pSprite_BigWinSparks.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinSparks);

			pSprite_BigWinZoom.CreateFromPhantomTexture(assetMap_AlohaIsland.pTexture_BigWinZoom);
			pSprite_BigWinZoom.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(13));
			pSprite_BigWinZoom.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinZoom);

			pSprite_BigWinText.CreateFromText(String.Empty, assetMap_AlohaIsland.pFont_TallyNumberFont);
			pSprite_BigWinText.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(14));
			// Keeps the win text within the width of its coordinate rect.
			pSprite_BigWinText.SetDrawWithinWidth(assetMap_AlohaIsland.pCoords.GetRect(14).w);
			pSprite_BigWinText.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinText);
		}

		protected override void InitVariables()
		{
			base.InitVariables();
			iWinAmounts = new int[] { 0, 1, 2, 5, 7, 9, 10, 25, 50, 99999999 };
		}

		protected override void InitThresholdLevels()
		{
			// Handled in InitLevels
		}

		protected void InitLevels()
		{
			pData_Celebrations[0] = new AlohaIslandCelebrationData(
				0
				, 0,
				false,
				false);

			pData_Celebrations[1] = new AlohaIslandCelebrationData(
				0.000001f,
				2000,
				false,
				false,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Small));

			pData_Celebrations[2] = new AlohaIslandCelebrationData(
				1.25f,
				2500,
				false,
				false,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Medium));

			// Levels 3 to 6 loop their countup sample, add a trailing sample and show the zoom.
			// Levels 5 and 6 also show fireworks, and level 6 doubles the countup to 7000.
			pData_Celebrations[3] = new AlohaIslandCelebrationData(
				3,
				3500,
				true,
				false,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Large, true),
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Trailing));

			pData_Celebrations[4] = new AlohaIslandCelebrationData(
				8,
				3500,
				true,
				false,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Top, true),
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Trailing));

			pData_Celebrations[5] = new AlohaIslandCelebrationData(
				20,
				3500,
				true,
				true,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Fireworks, true),
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Trailing));

			pData_Celebrations[6] = new AlohaIslandCelebrationData(
				50,
				7000,
				true,
				true,
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Fireworks, true),
				new AlohaIslandCelebrationSample(assetMap_AlohaIsland.pSample_Celebration_Trailing));

			// Level 7 has a threshold of 1000000 and no effects; the debug cycler skips it as
			// unreachable.
			pData_Celebrations[7] = new AlohaIslandCelebrationData(
				1000000,
				0,
				false,
				false);


			// Copies the threshold and countup of each filled level into the base arrays at the
			// same index. Null entries leave those slots as they were.
			for(int i = 0; i < pData_Celebrations.Length; i++)
			{
				if(pData_Celebrations[i] != null)
				{
					fThresholds[i] = pData_Celebrations[i].GetThreshold();
					fCountupDurations[i] = pData_Celebrations[i].GetCountupDuration();
				}
			}
		}

		public override void Update()
		{
			base.Update();

			// Actions run before the sprite updates, so whatever they set or queue this frame
			// reaches the sprites' Update in the same frame.
			pActionList.Update();

			foreach(PhantomSprite pSprite in pList_Sprites)
			{
				pSprite.Update();
			}
		}

		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();

			// Sprites are drawn in the order the constructor added them, with the win text last.
			foreach(PhantomSprite pSprite in pList_Sprites)
			{
				pSprite.Draw();
			}
		}

		public int Debug_GetForceCelebrationLevel()
		{
			return iDebugForceCelebrationLevel;
		}

		/// <summary>
		/// Worked example: from 6, the inner loop stops at 7, which the outer loop rejects for its
		/// 1000000 threshold. The inner loop then passes the null entries 8 and 9 and wraps to 0.
		/// From 0, the next value is 1.
		/// </summary>
		public void Debug_NextForceCelebrationLevel()
		{
			// Increment at least once, try to skip null celebration levels
			int iOldValue = iDebugForceCelebrationLevel;
			do
			{
				do
				{
					iDebugForceCelebrationLevel = ((iDebugForceCelebrationLevel + 1) % pData_Celebrations.Length);
				} while ((iDebugForceCelebrationLevel != iOldValue) && (pData_Celebrations[iDebugForceCelebrationLevel] == null));

				// Skip levels that can never be reached, wrapping back around to non-celebration
			} while (pData_Celebrations[iDebugForceCelebrationLevel].GetThreshold() > 100000);
		}

		/// <summary>
		/// True once the zoom sprite is hidden and its queued actions are done. After a big win,
		/// that follows the hide queued at the end of BigWinZoomOut.
		/// </summary>
		public Boolean IsCelebrationComplete()
		{
			bool bIfNotVisible = true;

			return (!pSprite_BigWinZoom.GetVisible() && (pSprite_BigWinZoom.ActionsComplete() == bIfNotVisible));
		}

		/// <summary>
		/// Free spins play no countup sound. Otherwise the current level's countup sample plays and
		/// is kept so StopCreditCounterLoop can fade it; level 0 has no sample, so nothing plays.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins)
			{
				// nothing
			}
			else
			{
				pSample_CurrentCounter = GetCreditCounterSample();
				if(pSample_CurrentCounter != null)
				{
					pSample_CurrentCounter.Play();
				}
			}
		}

		/// <summary>
		/// Fades a looping countup over 150 and leaves non-looping samples to finish. The trailing
		/// sample is queued 75 later on the zoom sprite, but only once the win accumulator has
		/// stopped adjusting; levels 0 to 2 have no trailing sample.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if(pSample_CurrentCounter != null)
			{
				pSample_CurrentCounter.StopCounter(fCelebrationFadeOutDuration);
				pSample_CurrentCounter = null;
			}

			AlohaIslandCelebrationSample pTrailingSample = GetCreditTrailingSample();
			if((pTrailingSample != null) && (!m_Accumulator_winAmount.IsAdjusting()))
			{
				pTrailingSample.PlayAfterDelay(pSprite_BigWinZoom, 75f);
			}
		}

		protected AlohaIslandCelebrationSample GetCreditCounterSample()
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetCountupSample();
		}

		protected AlohaIslandCelebrationSample GetCreditTrailingSample()
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetTrailingSample();
		}

		/// <summary>
		/// Ignores the bet and the win; the duration comes only from the current level, for example
		/// 2500 at level 2.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetCountupDuration();
		}

		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, Denominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			// A nonzero debug level overrides the computed level; 0 keeps normal selection.
			if(iDebugForceCelebrationLevel > 0)
			{
				iCurrentCelebrationLevel = iDebugForceCelebrationLevel;
			}
			else
			{
				iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			}

			// Effects are queued before the accumulator starts, so fMainAreaStartupDuration has
			// already been set when this payout reads it.
			if(GetShowCelebrations())
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}

			// Delays counting by the zoom-in lead time. lPrePayOffset is subtracted from the
			// amount and from the duration input, then zeroed so it affects only this payout.
			float fTime = PhantomUtil.PhantomGetTimeMS() + fMainAreaStartupDuration;
			this.AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fTime);
			lPrePayOffset = 0;

			PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// Worked timeline for a zoom level starting at 10000: the zoom-in runs from 10000 to
		/// 10200, sparks and win text appear at 10200, and counting starts at 10250 (200 plus the
		/// 50 delay). The outro waits in pStopCelebrationAction.
		/// </summary>
		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();

			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Reset here so payouts without a zoom start counting at once.
			fMainAreaStartupDuration = 0;

			// Zoom large wins
			if(pData_Celebrations[iCurrentCelebrationLevel].ShowBigWinZoom())
			{
				TriggerBigWinZoomIn(fTime, fBigWinZoomInDuration);
				fMainAreaStartupDuration = fBigWinZoomInDuration + fBigWinZoomInShortDelay;

				fTime += fBigWinZoomInDuration;
				BigWinStartSparks(fTime);

				TriggerBigWinAccumulator(fTime);

				// create wait for off-zoom trigger
				AlohaIslandAction pDelayAction = new AlohaIslandDelay(fBigWinHoldDisplayDuration);
				// Kept aside instead of being added to pActionList, so the one-second hold only
				// starts after StopMainAreaCelebrations.
				pStopCelebrationAction = pDelayAction;

				// which in turn has stopping sparks and zooming out as its depends
				AlohaIslandAction pOutroAction = new AlohaIslandTrigger(
					BigWinStopSparks,
					BigWinZoomOut);
				// When the delay completes, this follower and the fireworks one fire in the same
				// frame.
				pDelayAction.AddFollower(pOutroAction);

				// Large wins get fireworks
				if(pData_Celebrations[iCurrentCelebrationLevel].ShowFireworks())
				{
					ShowBigWinner(fTime);
					ShowFireworks(fTime);

					AlohaIslandAction pHideFireworksAction = new AlohaIslandTrigger(
						HideBigWinner,
						HideFireworks);
					pDelayAction.AddFollower(pHideFireworksAction);
				}
			}
		}

		protected virtual void TriggerBigWinZoomIn(float fTime, float fDuration)
		{
			pSprite_BigWinZoom.QueueVisible(fTime, true);
			pSprite_BigWinZoom.QueueMove(fTime, pPoint_BigWinZoomStart, pPoint_BigWinZoomEnd, fDuration);
			pSprite_BigWinZoom.QueueScale(fTime, fBigWinZoomFromScale, 1, fDuration);
		}

		protected virtual void BigWinStartSparks(float fTime)
		{
			pSprite_BigWinSparks.QueueVisible(fTime, true);
			pSprite_BigWinSparks.QueueStartAnimation(fTime);
		}

		protected virtual void BigWinStopSparks(float fTime)
		{
			pSprite_BigWinSparks.QueueStopAnimation(fTime);
			pSprite_BigWinSparks.QueueVisible(fTime, false);
		}

		/// <summary>
		/// Hides the text at once, reverses the zoom-in path and scale over fBigWinZoomInDuration,
		/// and then hides the zoom sprite when that move ends.
		/// </summary>
		protected virtual void BigWinZoomOut(float fTime)
		{
			pSprite_BigWinText.QueueVisible(fTime, false);
			pSprite_BigWinZoom.QueueMove(fTime, pPoint_BigWinZoomEnd, pPoint_BigWinZoomStart, fBigWinZoomInDuration);
			pSprite_BigWinZoom.QueueScale(fTime, 1, fBigWinZoomFromScale, fBigWinZoomInDuration);
			fTime += fBigWinZoomInDuration;
			pSprite_BigWinZoom.QueueVisible(fTime, false);
		}

		/// <summary>
		/// Sets the text to "0" before it shows, then adds an action that mirrors the accumulator
		/// into the text until counting ends.
		/// </summary>
		protected virtual void TriggerBigWinAccumulator(float fTime)
		{
			pSprite_BigWinText.SetText("0");
			pSprite_BigWinText.QueueVisible(fTime, true);

			pActionList.Add(new AlohaIslandApplyAccumulatorToSprite(m_Accumulator_winAmount, pSprite_BigWinText, funcPayoutDisplay));
		}

		protected virtual void ShowBigWinner(float fTime)
		{
			pSprite_BigWinner.QueueVisible(fTime, true);
		}

		protected virtual void HideBigWinner(float fTime)
		{
			pSprite_BigWinner.QueueVisible(fTime, false);
		}

		protected virtual void ShowFireworks(float fTime)
		{
			pSprite_Fireworks.QueueVisible(fTime, true);
			pSprite_Fireworks.QueueStartAnimation(fTime);

			pSprite_GreenFireworks.QueueVisible(fTime, true);
			pSprite_GreenFireworks.QueueStartAnimation(fTime);

			pSprite_YellowFireworks.QueueVisible(fTime, true);
			pSprite_YellowFireworks.QueueStartAnimation(fTime);
		}

		protected virtual void HideFireworks(float fTime)
		{
			pSprite_Fireworks.QueueStopAnimation(fTime);
			pSprite_Fireworks.QueueVisible(fTime, false);

			pSprite_GreenFireworks.QueueStopAnimation(fTime);
			pSprite_GreenFireworks.QueueVisible(fTime, false);

			pSprite_YellowFireworks.QueueStopAnimation(fTime);
			pSprite_YellowFireworks.QueueVisible(fTime, false);
		}

		/// <summary>
		/// Hands the held outro to the action list once and clears it, so a second call adds
		/// nothing.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			if(pStopCelebrationAction != null)
			{
				pActionList.Add(pStopCelebrationAction);
				pStopCelebrationAction = null;
			}
		}
	}
}
