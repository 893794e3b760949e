/*
 * Draws the reel symbols and screen overlays for a five-reel slot and reacts to each stage of a
 * spin: start, reel landings, payouts, countup and the bonus trigger. SetAllReelsToSpin starts the
 * reels, or in insta-spin mode places them and calls HandleReelLandedEvent directly. Each landing
 * queues timed sprite fades, tile-map animations and sounds. SetSlotToPayout runs payouts, flags a
 * big win and calls StartCountup, which picks the next game state. The fields bShowingBigWin,
 * bigWinTimer, bigWinSoundDone and m_bPlayingCountup are set on the payout path and polled every
 * frame by RenderGameOverlay to switch the countup sounds.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame {
		/// <summary>
		/// Draws each symbol cell in rows 0 through 5 of the five reels, taking alpha from the
		/// reel's fade state. ANIMATING cells on rows 1 through the slot's row count go to
		/// RenderSymbolAnimation unless the symbol belongs to the second layer. Every other cell is
		/// drawn as a still frame clipped to the reel window.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			int iReel, iRow;
			float fX, fY;
			RenderTransform rTransform = new RenderTransform();
			
			// ============================================================================================================
			// Draw the symbols on the reels render pipe
			for (iReel = 0; iReel < 5; iReel++)
			{
				for (iRow = 0; iRow < 6; iRow++)
				{
					// A reel whose fade state is FADE_NONE is skipped as a whole column; otherwise
					// only INVISIBLE cells are skipped.
					if (slotReels[iReel].iFadeState == ReelFadeStates.FADE_NONE ||
						slotReels[iReel].slotSymbolAnimStates[iRow] == SymbolAnimStates.INVISIBLE)
						continue;
					
					if (slotReels[iReel].iFadeState == ReelFadeStates.FADE_IN) {
						// Alpha rises linearly from 0 to 1 over fFadeLength ms, counted from
						// fFadeTimer; for example, 250 ms into a 500 ms fade gives 0.5.
						rTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[iReel].fFadeTimer) / slotReels[iReel].fFadeLength;
					}
					else if (slotReels[iReel].iFadeState == ReelFadeStates.FADE_OUT) {
						// This mirrors the fade-in ramp: 250 ms into a 500 ms fade-out gives 1 -
						// 0.5 = 0.5, and past the end the value goes negative until the clamp
						// below.
						rTransform.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - slotReels[iReel].fFadeTimer) / slotReels[iReel].fFadeLength;
					}
					else { 
						rTransform.color.a = 1;
					}
					
					// The clamp is needed because the time ramp keeps growing past fFadeLength;
					// for example, 700 ms into a 500 ms fade-in yields 1.4, which becomes 1.
					if (rTransform.color.a > 1) {
						rTransform.color.a = 1;
					}
					else if (rTransform.color.a < 0) {
						rTransform.color.a = 0;
					}
					
					PhantomPoint symbolMidPosition = RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);
					fX = symbolMidPosition.x;
					// Adding the reel's current vertical offset makes the symbols move with the
					// spinning strip.
					fY = symbolMidPosition.y + slotReels[iReel].fCurrentYOffset;
					
					// Rows outside 1 to the slot's row count never take the animation path, even
					// when marked ANIMATING; they fall through to the still draw.
					if (slotReels[iReel].slotSymbolAnimStates[iRow] == SymbolAnimStates.ANIMATING
						&& iRow >= 1 && iRow <= RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
					{
						// Symbols that animate on the second layer
						if (!SymbolAnimatesOnSecondLayer(slotReels[iReel].slotSymbolTypes[iRow]))
							RenderSymbolAnimation(slotReels[iReel].slotSymbolTypes[iRow], iReel, iRow);
					}
					else
					{
						// The clip rect keeps the shifted still symbols inside the reel window. It
						// is removed straight after, so later draws are not clipped.
						DrawUtils.SetClipRect(RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
						animatingSymbols[slotReels[iReel].slotSymbolTypes[iRow]].DrawMid(fX, fY, false, rTransform);
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}
		
		/// <summary>
		/// Draws one symbol's animation at its reel cell. It uses the same fade-to-alpha ramp and
		/// clamp as RenderSymbolsLayer and the reel's current vertical offset, then moves a few
		/// symbol types by fixed amounts before drawing with the animation override. No clip rect
		/// is set here, unlike the still draw.
		/// </summary>
		public override void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
			RenderTransform rTransform = new RenderTransform();
			
			if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN) {
				rTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT) {
				rTransform.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else { 
				rTransform.color.a = 1;
			}
			
			if (rTransform.color.a > 1) {
				rTransform.color.a = 1;
			}
			else if (rTransform.color.a < 0) {
				rTransform.color.a = 0;
			}
			
			PhantomPoint symbolMidPosition = RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType);
			float fX = symbolMidPosition.x;
			float fY = symbolMidPosition.y + slotReels[reel].fCurrentYOffset;
			
			// Offset the animations of symbols 7, 0 and 10
			if (symbolType == 7) {
				// Offsets are pixel counts divided by 1280 horizontally and 360 vertically, so
				// 34/360 moves the drawing up by about 0.094 of that range.
				fX += 1.0f / 1280.0f; 
				fY -= 34.0f / 360.0f;
			}
			if (symbolType == 0) { // Balloon
				fX += 4.0f / 1280.0f; 
				fY -= 6.0f / 360.0f;
			}
			if (symbolType == 10) {
				fY -= 2.0f / 360.0f;
			}
			
			animatingSymbols[symbolType].DrawMidWithAnimationOverride(fX, fY, true, rTransform);
		}
		
		/// <summary>
		/// Runs as each reel lands. It chains to the base handler and plays the stop sound, then
		/// uses counts of symbols 6 and 5 on the landed reels to start anticipation on reel 4 and
		/// to queue the horn and figure animations. SetAllReelsToSpin also calls it directly with
		/// row 0 for each reel in insta-spin mode.
		/// </summary>
		public override void HandleReelLandedEvent(int reel, int row)
		{
			base.HandleReelLandedEvent(reel, row);
			reelStopSample.Play();
			
			// When reel 3 lands with symbol 6 on both reel 0 and reel 2, reel 4 slows down and the
			// anticipation sound starts. The sound is stopped again when reel 4 lands.
			if (reel == 3 && GetNumberOfSymbolsOnReel(0, 6, false) > 0 && GetNumberOfSymbolsOnReel(2, 6, false) > 0) {
				slotReels[4].StartSlowDown ();
				anticipationSample.Play();
			}
			
			if (GetNumberOfSymbolsOnReel(reel, 6, false) >= 1) {
				// Horn animation 0 serves reel 0 and horn 1 serves reel 2, and reel 2 qualifies
				// only if reel 0 also shows symbol 6. Reels 1, 3 and 4 never trigger a horn here.
				if (reel == 0 || (reel == 2 && GetNumberOfSymbolsOnReel(0, 6, false) >= 1))
				{
					// Timeline: fade in at now + 500 ms, tile frames 0 to 14 start at the same
					// moment, and fade out at now + 1375 ms (500 + 875).
					psPartyHornAnim[(reel == 0) ? 0 : 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 500, 1, 0);
					
					// The horn is placed from the first visible row (1 to 3) holding symbol 6, at
					// 75/1280 left of and 35/360 above the cell centre. If no row matches, the
					// previous position is kept.
					for (int i = 1; i <= 3; ++i) {
						if (GetSymbolImageIndex(reel, i) == 6) {
							psPartyHornAnim[(reel == 0) ? 0 : 1].SetPosition( RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(reel, i, m_eSlotType).x - (63.0f / 1280.0f) - (12.0f / 1280.0f), RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(reel, i, m_eSlotType).y - (29.0f / 360.0f) - (6.0f / 360.0f) );
							break;
						}
					}
					psPartyHornAnim[(reel == 0) ? 0 : 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500, 0, 14, 16);
					psPartyHornAnim[(reel == 0) ? 0 : 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 500 + 875, 0, 0);
				}
			}
			// The figure animation needs reel 4 to land with symbol 5 on it and exactly two
			// symbol-6 cells across all the reels.
			if (reel == 4 && GetNumberOfSymbolsOnReel(reel, 5, false) >= 1 && GetTotalNumberOfSymbolsOnReels(6) == 2)
			{
				psPartyGuyAnim.QueueFade(PhantomUtil.PhantomGetTimeMS() + 500, 1, 0);
				
				for (int i = 1; i <= 3; ++i) {
					if (GetSymbolImageIndex(reel, i) == 5) {
						// Offsets pull the figure 73/1280 left of and 148.5/360 above the centre
						// of the first visible symbol-5 cell.
						psPartyGuyAnim.SetPosition( RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(reel, i, m_eSlotType).x - (63.0f / 1280.0f) - 10.0f / 1280.0f, RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetSymbolMidPosition(reel, i, m_eSlotType).y - (29.0f / 360.0f) - (119.5f / 360.0f) );
						break;
					}
				}
				psPartyGuyAnim.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500, 0, 14, 16);
				// The fade-out is queued at now + 5875 ms; the fade-in and the tile animation
				// start at now + 500 ms.
				psPartyGuyAnim.QueueFade(PhantomUtil.PhantomGetTimeMS() + 5000 + 875, 0, 0);
			}
			if (reel == 4) {
				// There are seven loop samples, matching the Random.Range(0, 7) pick in
				// SetAllReelsToSpin, so stopping all of them covers whichever one was started.
				for (int i = 0; i < 7; ++i) {
					sjpReelSample[i].Stop();
				}
				anticipationSample.Stop();
			}
		}
		
		/// <summary>
		/// Only the base behaviour runs here; reel 4 anticipation is started from
		/// HandleReelLandedEvent instead.
		/// </summary>
		public override void DoReelAnticipation(int reel)
		{
			base.DoReelAnticipation(reel);
		}
		
		/// <summary>
		/// Per-frame overlay pass. It first switches the countup sounds from the big-win timer,
		/// then draws the base overlays, the lights-out sprite clipped to the reel plate, the
		/// message text, the horn and figure sprites, and the balloon transition. The lights-out,
		/// horn and figure sprites are updated before they are drawn.
		/// </summary>
		public override void RenderGameOverlay()
		{
			fiveOfAKindSprite.Draw();
						
			if (bShowingBigWin) {
				// At the 7000 ms mark after bigWinTimer, if the big-win sound is still playing,
				// the countup loop starts only when credits remain to pay out. bigWinSoundDone
				// keeps this to one run per big win.
				if (PhantomUtil.PhantomGetTimeMS() - bigWinTimer > 7000 && bigWinSound.IsPlaying() && !(bigWinSoundDone))
				{
					bigWinSoundDone = true;
					if (m_i64CreditsToPayout > 0) {
						m_bPlayingCountup = true;
						bupSample[1].Loop();
					}
				}
				// This covers the same 7000 ms mark when the branch above did not fire, for
				// example because the sound had already stopped. Here the countup loop starts
				// without checking the remaining credits.
				if (!bigWinSoundDone && PhantomUtil.PhantomGetTimeMS() - bigWinTimer >= 7000)
				{
					bigWinSoundDone = true;
					m_bPlayingCountup = true;
					bupSample[1].Loop();
				}
			}
			// When no credits remain while the countup flag is set, both bup loops stop and the
			// end sample plays. The sample plays once because the flag is cleared.
			if (m_i64CreditsToPayout <= 0 && m_bPlayingCountup == true) {
				m_bPlayingCountup = false;
				bupSample[1].Stop();
				bupSample[0].Stop();
				bupEnd2Sample.Play();
			}
			
			base.RenderGameOverlay();
			
			// The clip rect is the reel plate: its centre minus half the width and half the height
			// gives the top-left corner. For example, a centre x of 0.5 with a width of 0.6 starts
			// at 0.2.
			DrawUtils.SetClipRect(new PhantomRect(RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x - RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType) / 2, RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y - RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType) / 2, RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType)));
			psLightsOut.Update();
			psLightsOut.Draw();
			DrawUtils.UnSetClipRect();
			obderelMessageCenterText.Draw(new RenderTransform(0, new PhantomColor(1, 1, 1, 1), 0.75f));
			
			psPartyHornAnim[0].Update();
			psPartyHornAnim[0].Draw();
			
			psPartyHornAnim[1].Update();
			psPartyHornAnim[1].Draw();
			
			psPartyGuyAnim.Update();
			psPartyGuyAnim.Draw();
					
			RenderBalloonTransition();
					
			m_pPooperPersonSprite.Draw();
			m_pPooperPersonSprite.Update();
		}
		
		/// <summary>
		/// Enters the payout phase. It runs the requested payline and scatter payouts
		/// (bDoBonusOnlyPayout is not read here), flags a big win, and starts the countup. It then
		/// scans the visible cells for symbols 0 and 2 on the current winning line to play their
		/// sounds.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;				
			m_bDoingSkillStop = false;				
			
			if (bDoPaylinePayouts) {
				DoPaylinePayouts();
			}
			if (bDoScatterPayouts) {
				SetScatterPayout();
			}
			
			// A big win is a total win above 25 times the total line bet. For example, 10 per line
			// on 20 lines gives a threshold of 5000, so 5001 qualifies and 5000 does not. The 25L
			// literal makes the product a long.
			if (GetTotalWinAmount() > 25L * m_iBetPerLine * m_iPaylinesBetCount) {
				bShowingBigWin = true;
				// The fresh timer and the cleared bigWinSoundDone drive the 7000 ms countup switch
				// in RenderGameOverlay.
				bigWinTimer = PhantomUtil.PhantomGetTimeMS();
				bigWinSoundDone = false;
				if (bigWinSound != null) {
					bigWinSound.Play();
				}
			}
	
			// When there is anything to show, StartCountup sets m_iCurrentWinningLineIndex to 0,
			// so the scan below checks the first winning line.
			StartCountup();
			
			// The outer index walks reels 0 to 4 and the inner one walks visible rows 1 to 3,
			// matching GetSymbolImageIndex(reel, row).
			for (int row = 0; row < 5; row++) {
				for (int symbol = 1; symbol < 4; symbol++) {
					// A cell counts only when a current line exists, its payline shape passes
					// through this row on this reel, and the reel lies inside the winning run; for
					// example, a winningSymbolCount of 3 covers reels 0 to 2. The flag stops the
					// sound from repeating while it stays set.
					if (GetSymbolImageIndex(row, symbol) == 0 &&
					    m_iCurrentWinningLineIndex >= 0 &&
					    currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex != -1 &&
					    RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetPaylineShape(currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes [row] == symbol &&
					    currentWinningLines [m_iCurrentWinningLineIndex].winningSymbolCount > row &&
					    !balloonSoundPlayed) {
					  	balloonSample.Play();
						balloonSoundPlayed = true;
					}
					// This is the same test for symbol 2, with its own sample and flag.
					if (GetSymbolImageIndex(row, symbol) == 2 && 
					    m_iCurrentWinningLineIndex >= 0 &&
					    currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex != -1 &&
					    RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetPaylineShape(currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes [row] == symbol &&
					    currentWinningLines [m_iCurrentWinningLineIndex].winningSymbolCount > row &&
					    !discoBallSoundPlayed) {
						discoBallSample.Play();
						discoBallSoundPlayed = true;
					}
				}
			}
		}
		
		/// <summary>
		/// After the base moves to the next winning line, this repeats the symbol 0 and symbol 2
		/// sound check from SetSlotToPayout against the new current line. The played flags keep
		/// either sound from replaying on later lines.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			base.AdvanceWinningLines();
			for (int row = 0; row < 5; row++) {
				for (int symbol = 1; symbol < 4; symbol++) {
					if (GetSymbolImageIndex(row, symbol) == 0 &&
					    m_iCurrentWinningLineIndex >= 0 &&
					    currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex != -1 &&
					    RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetPaylineShape(currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes [row] == symbol &&
					    currentWinningLines [m_iCurrentWinningLineIndex].winningSymbolCount > row &&
					    !balloonSoundPlayed) {
					  	balloonSample.Play();
						balloonSoundPlayed = true;
					}
					if (GetSymbolImageIndex(row, symbol) == 2 && 
					    m_iCurrentWinningLineIndex >= 0 &&
					    currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex != -1 &&
					    RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetPaylineShape(currentWinningLines [m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes [row] == symbol &&
					    currentWinningLines [m_iCurrentWinningLineIndex].winningSymbolCount > row &&
					    !discoBallSoundPlayed) {
						discoBallSample.Play();
						discoBallSoundPlayed = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Announces the payout and adds the spin's total win to m_i64CreditsToPayout. It then
		/// chooses the state: SHOWING_PAYOUTS when there is anything to pay or show,
		/// SHOWING_PAYOUTS with every line marked shown during free spins, otherwise PLACING_BETS.
		/// Wins over 100 also arm the win animation.
		/// </summary>
		public override void StartCountup()
		{
			if (m_bDoingFreeSpins && currentWinningLines.Size() > 0) {
				StopFreeSpinMusic();
			}

			SlotEventDispatcher.Broadcast(new SlotEventPayout(GetTotalWinAmount(), m_iNumberOfPaylines * m_iBetPerLine, (int)m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()));
			
			long i64TotalWinAmount = GetTotalWinAmount();
			// The win is added rather than assigned, so credits still pending from an earlier
			// countup carry over.
			m_i64CreditsToPayout += i64TotalWinAmount;
			
			// A negative total calls neither handler.
			if (GetTotalWinAmount() > 0) {
				HandleWinningSpin();
			}
			else if (GetTotalWinAmount() == 0) {
				HandleLosingSpin();
			}
			
			// Session stats are skipped during free spins.
			if (!m_bDoingFreeSpins)
			UpdateSessionStats(PaidForSpin());
			
			// Either pending credits or any winning line is enough to open the payout display.
			if (m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				// The display starts at the first winning line, and the sound scan in
				// SetSlotToPayout reads this index.
				m_iCurrentWinningLineIndex = 0;
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime();
					
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
				
				SetAllWinningSymbolsToAnimate();
				RestartSymbolAnimations();
				
				PlayWinningSymbolSound();
				if (m_i64CreditsToPayout > 0) {
					PlayPayingOutSound();
				}
			}
			else if (m_bDoingFreeSpins) 
			{
				// During free spins with nothing to show, the state still becomes SHOWING_PAYOUTS,
				// with every line already marked as shown.
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				// no winning paylines, go to placing state
				m_eGameState = GameStates.PLACING_BETS;
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
			}
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			
			// This compares the raw win total, not a multiple of the bet: 101 credits arm the
			// animation and 100 do not.
			if (i64TotalWinAmount > 100)
			{
				bShowingWinAnimation = true;
				bWinAnimFirstLoop = true;
				currentWinAnimFrame = 0;
			}
		}
		
		/// <summary>
		/// Draws the pay-table button over the reel plate with one of three textures. Index 0 is
		/// used when the mouse is over it in PLACING_BETS or SHOWING_PAYOUTS, index 2 when it is
		/// not over it in those states, and index 1 in every other state.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS) {
				// The hit box is centred on the button's draw point and measures 76/1280 wide by
				// 29.5/360 high.
				if (PhantomUtil.CreateRectFromCenterCoord(503.0f/1280.0f , 265.0f/360.0f, 76.0f/1280.0f, 29.5f/360.0f).Contains(PhantomUtil.GetCurrentMouseCoord()))
				{		
					payTableButtonTexture[0].DrawMid(503.0f/1280.0f, 265.0f/360.0f, null);
				}
				else 
				{
					payTableButtonTexture[2].DrawMid(503.0f/1280.0f, 265.0f/360.0f, null);
				}
			}
			else
			{
				payTableButtonTexture[1].DrawMid(503.0f/1280.0f, 265.0f/360.0f, null);
			}
		}
		
		/// <summary>
		/// Queues bonus 0 when the reels hold at least two symbol-6 cells and at least one symbol-5
		/// cell, or, on a spin with neither symbol, on a 1-in-240 roll. The roll path plays a short
		/// lights-out and surprise sequence; otherwise the balloon transition starts unless
		/// insta-spins are on. The queued line lists every visible 6 or 5 cell, and the bonus scene
		/// sprites fade in when the intro ends.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			int iReel, iRow;
			// With int arguments Range excludes 240, so 0 comes up with a chance of 1 in 240.
			int iPoopersChance = UnityEngine.Random.Range(0, 240);
			
			if ((GetTotalNumberOfSymbolsOnReels(6) >= 2 &&
				 GetTotalNumberOfSymbolsOnReels(5) >= 1) 
				 || 
				 (GetTotalNumberOfSymbolsOnReels(6) == 0 &&
				  GetTotalNumberOfSymbolsOnReels(5) == 0 &&
				  iPoopersChance == 0)) 
			{
				poopersFound = 0;
				float fShakeDuration;
				
				if (GetTotalNumberOfSymbolsOnReels(6) == 0 &&
				    GetTotalNumberOfSymbolsOnReels(5) == 0 &&
				    iPoopersChance == 0) {
					// Roll-path timeline for the 2000 ms intro: the lights fade in over 1000 ms
					// from now and drop out at +2000; the surprise sprite appears at +1375 and
					// fades out at +3687.5.
					fShakeDuration = 2000.0f;
                    psLightsOut.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, fShakeDuration - 1000);
                    psLightsOut.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 0, 0);

					psSurpriseAnim.QueueFade(PhantomUtil.PhantomGetTimeMS() + (fShakeDuration - 625f), 1, 0);
					psSurpriseAnim.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + (fShakeDuration - 625f), 0, 16, 16);
					psSurpriseAnim.QueueFade(PhantomUtil.PhantomGetTimeMS() + (fShakeDuration - 312.5f) + 2000, 0, 0);
				}
				else if (!bInstaSpinsEnabled) {
					StartBalloonTransition();
					// The intro lasts 5000 ms while the transition plays.
					fShakeDuration = 5000.0f;
				}
				else {
					// With insta-spins the intro is cut to 10 ms and the scene setup below is
					// skipped.
					fShakeDuration = 10.0f;
				}
				
				BonusInformation pBonusInfo = new BonusInformation();
				pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
				pBonusInfo.iUniqueID = 0;
				pBonusInfo.m_bUsePayoutTaskQueue = false;
				// The trigger display time reuses the intro length chosen above.
				pBonusInfo.fTimeToShowTriggered = fShakeDuration;
	   			pBonusInfo.fTimeToTransitionOutOf = 3000;
				if (bInstaSpinsEnabled) {
					pBonusInfo.fTimeToTransitionOutOf = 10.0f;
				}
				pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
	   			// The line is matched by the specific symbols 6 and 5 rather than by a payline
	   			// shape.
	   			pBonusInfo.line.AddWinningSymbol(6);
				pBonusInfo.line.AddWinningSymbol(5);
	   			pBonusInfo.line.payboxColor = RENNOTIA.Foundation.Slot.SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
	   			pBonusInfo.bNeedsToShowPaylineInfo = true;
	   			
	    		// Only visible rows 1 to 3 are scanned, and each 6 or 5 cell there becomes a
	    		// symbol of interest.
	    		for (iReel = 0; iReel < 5; ++iReel) {
	    			for (iRow = 1; iRow < 4; ++iRow) {
		    			if (GetSymbolImageIndex(iReel, iRow) == 6) {
		    				pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
		    			}
		    			else if (GetSymbolImageIndex(iReel, iRow) == 5) {
		    				pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
		    			}
		    		}
		    	}
		    	
		    	if (!bInstaSpinsEnabled)
		    		ResetBonusAssets();
		    			    	
				AddBonusToQueue(pBonusInfo, pQueue);
				if (!bInstaSpinsEnabled) {
					// Sounds are keyed to now: the shout at +1500 ms and the music fade-in and
					// balloon sound at +2500. The scene sprites all fade in at now +
					// fShakeDuration, which is 2000 on the roll path and 5000 otherwise.
					m_pBalloonMassSprite.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS() + 2500, 250, newBonusMusicSample, true, 100);
					m_pBalloonMassSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2500, balloonsUpSample);
					m_pBalloonMassSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 1500, sjpShoutSample);
					m_pPartyPickemBackgroundSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					m_pPartyRoomSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					
					m_pBillyPartySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					m_pCindyPartySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					// With CONFIG_useReducedGraphics the psTiffany, psJohn and psJordy objects
					// fade in in place of the m_p party sprites.
					if (CONFIG_useReducedGraphics) {
						psTiffany.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
						psJohn.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
						psJordy.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					}
					else {
						m_pJohnPartySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
						m_pTiffanyPartySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
						m_pJordyPartySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					}
					
					// Fades in 43 present sprites, so m_pBonusPresentSprite must hold at least 43
					// entries.
					for (int i = 0; i < 43; ++i) {
						m_pBonusPresentSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + fShakeDuration, 1, 0);
					}
					balloonsUpSample.Play();
				}
				
				// Prizes are set up in every triggered case, including insta-spins.
				SetupPresentPrizes();
				SetupFavorPrizes();
			}
		}
		
		/// <summary>
		/// Returning -1 reports that there is no free-spin symbol.
		/// </summary>
		public override int GetFreeSpinSymbol()
		{
			return -1;
		}
		
		/// <summary>
		/// Returning -1 reports that there is no special on-reels symbol.
		/// </summary>
		public override int GetOnReelsSpecialSymbol()
		{
			return -1;
		}
		
		/// <summary>
		/// Returning -1 reports that there is no jackpot pay symbol.
		/// </summary>
		public override int GetJackpotPaySymbol()
		{
			return -1;
		}
		
		/// <summary>
		/// Starts a spin: it broadcasts the spin event and starts the music. With insta-spins each
		/// reel is placed at a random stop and its landing handler fires at once; otherwise each
		/// reel spins toward a random stop, or toward iCheatSymbols when bShouldNextSpinBeCheat is
		/// set. Afterwards every reel is set to adjust when stopping, and one of seven loop samples
		/// plays until reel 4 lands.
		/// </summary>
		public override void SetAllReelsToSpin()
		{	
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), m_bDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			
			StartStoryboardMusic();
			int iReel;
			
			if (bInstaSpinsEnabled) {
				for (iReel = 0; iReel < m_iNumberOfReels; iReel ++)
				{
					slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, slotReels[iReel].iMaxReelStop));
					// Landing events fire in reel order 0 to 4, so the reel-3 anticipation and
					// reel-4 stop logic still run.
					HandleReelLandedEvent(iReel, 0);
				}
			}
			else {
				for (iReel = 0; iReel < m_iNumberOfReels; iReel ++)
				{
					if (bShouldNextSpinBeCheat)
					{
						// Reel n starts at now + n × 150 ms, so reel 4 starts 600 ms after reel 0.
						slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + iReel * 150.0f, GetReelSpinDuration(iReel), iCheatSymbols[iReel], ReelSpinDirections.FORWARDS);
					}
					else
					{
						// Int Range excludes the upper bound, so the target stop runs from 0 to
						// GetNumberOfStops() - 1.
						slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + iReel * 150.0f, GetReelSpinDuration(iReel), UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
					}
				}
			}
			
			// The flag is cleared after use, so iCheatSymbols affects one spin only.
			bShouldNextSpinBeCheat = false;
			
			PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
			
			for (int i = 0; i < 5; ++i)
				slotReels[i].bAlwaysAdjustWhenStopping = true;

			sjpReelSample[UnityEngine.Random.Range(0, 7)].Play();
		}
		
		/// <summary>
		/// Queues landing sounds on the banner sprite's queue. A horn sounds 200 ms after reel 0
		/// shows symbol 6, and again after reel 2 when reels 0 and 2 both show it. A popper sounds
		/// 350 ms after reel 4 when reel 4 also shows symbol 5. The reduced-graphics branch does
		/// the same through m_pInfoBannerSprite1.
		/// </summary>
		public override void PlaySymbolLandingSound(int reel, int row)
		{
			base.PlaySymbolLandingSound(reel, row);
			if (CONFIG_useReducedGraphics) {
				if (reel == 0 && GetNumberOfSymbolsOnReel(0, 6, false) > 0) {
					m_pInfoBannerSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 200, partyHornSample);
				}
				if (reel == 2 && GetNumberOfSymbolsOnReel(0, 6, false) > 0 && GetNumberOfSymbolsOnReel(2, 6, false) > 0) {
					m_pInfoBannerSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 200, partyHornSample);
				}
				if (reel == 4 && GetNumberOfSymbolsOnReel(4, 5, false) > 0 && GetNumberOfSymbolsOnReel(0, 6, false) > 0 && GetNumberOfSymbolsOnReel(2, 6, false) > 0) {
					m_pInfoBannerSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 350, partyPopperSample);
				}
			}
			else {
				if (reel == 0 && GetNumberOfSymbolsOnReel(0, 6, false) > 0) {
					m_pInfoBannerSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 200, partyHornSample);
				}
				if (reel == 2 && GetNumberOfSymbolsOnReel(0, 6, false) > 0 && GetNumberOfSymbolsOnReel(2, 6, false) > 0) {
					m_pInfoBannerSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 200, partyHornSample);
				}
				if (reel == 4 && GetNumberOfSymbolsOnReel(4, 5, false) > 0 && GetNumberOfSymbolsOnReel(0, 6, false) > 0 && GetNumberOfSymbolsOnReel(2, 6, false) > 0) {
					m_pInfoBannerSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 350, partyPopperSample);
				}
			}
		}
		
		/// <summary>
		/// Before each spin, with 1-in-3 odds, swaps the shown banner among index 0
		/// (m_pGameLogoSprite) and banners 1 and 2. It only does so once the current banner's
		/// queued actions are complete, or when index 0 is shown. The old banner fades out first,
		/// and fTime is pushed forward so the new one fades in after it.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (CONFIG_useReducedGraphics) {
				if ((iCurrentInfoBanner > 0 && m_pInfoBannerSprite1.ActionsComplete()) ||
					iCurrentInfoBanner == 0) {
						if (UnityEngine.Random.Range(0, 3) == 0) {
							if (iCurrentInfoBanner == 1) {
								m_pInfoBannerSprite1.QueueFade(fTime + 500, 0, 125);
								// Example: leaving banner 1 fades it out at now + 500 over 125 ms,
								// and the next banner starts at now + 1000. Leaving index 0 starts
								// its fade at +250, and the next one starts at +750.
								fTime += 1000;
							}
							else if (iCurrentInfoBanner == 2) {
								m_pInfoBannerSprite2.QueueFade(fTime + 500, 0, 125);
								fTime += 1000;
							}
							else if (iCurrentInfoBanner == 0) {
								m_pGameLogoSprite.QueueFade(fTime + 250, 0, 250);
								fTime += 750;
							}
							int iOldBanner = iCurrentInfoBanner;
							
							int newNumber = UnityEngine.Random.Range(0, 3);
							// The draw is rerolled until it differs from the old index; with three
							// values each try succeeds with a chance of 2 in 3.
							while (newNumber == iOldBanner) {
								newNumber = UnityEngine.Random.Range(0, 3);
							}
							iCurrentInfoBanner = newNumber;
							
							if (iCurrentInfoBanner == 1) {
								m_pInfoBannerSprite1.QueueFade(fTime, 1, 125);
							}
							else if (iCurrentInfoBanner == 2) {
								m_pInfoBannerSprite2.QueueFade(fTime, 1, 125);
							}
							else if (iCurrentInfoBanner == 0) {
								// Index 0 fades back in 250 ms after fTime, which is +1250 when
								// coming from a banner.
								m_pGameLogoSprite.QueueFade(fTime + 250, 1, 250);
							}
						}
					}
			}
			else {
				if ((iCurrentInfoBanner > 0 && m_pInfoBannerSprite.ActionsComplete()) ||
					iCurrentInfoBanner == 0) {
						if (UnityEngine.Random.Range(0, 3) == 0) {
							if (iCurrentInfoBanner == 1) {
								// In this mode one tile-mapped sprite serves both banners. Frames
								// 0 to 8 and 8 to 15 are played for banner 1, and frames 16 to 23
								// and 23 to 31 for banner 2, with the later range played just
								// before the fade-out.
								m_pInfoBannerSprite.QueueTileMapAnimation(fTime, 8, 15, 16);
								m_pInfoBannerSprite.QueueFade(fTime + 500, 0, 125);
								fTime += 1000;
							}
							else if (iCurrentInfoBanner == 2) {
								m_pInfoBannerSprite.QueueTileMapAnimation(fTime, 23, 31, 16);
								m_pInfoBannerSprite.QueueFade(fTime + 500, 0, 125);
								fTime += 1000;
							}
							else if (iCurrentInfoBanner == 0) {
								m_pGameLogoSprite.QueueFade(fTime + 250, 0, 250);
								fTime += 750;
							}
							int iOldBanner = iCurrentInfoBanner;
							
							int newNumber = UnityEngine.Random.Range(0, 3);
							while (newNumber == iOldBanner) {
								newNumber = UnityEngine.Random.Range(0, 3);
							}
							iCurrentInfoBanner = newNumber;
							
							if (iCurrentInfoBanner == 1) {
								m_pInfoBannerSprite.QueueFade(fTime, 1, 125);
								m_pInfoBannerSprite.QueueTileMapAnimation(fTime, 0, 8, 16);
							}
							else if (iCurrentInfoBanner == 2) {
								m_pInfoBannerSprite.QueueFade(fTime, 1, 125);
								m_pInfoBannerSprite.QueueTileMapAnimation(fTime, 16, 23, 16);					
							}
							else if (iCurrentInfoBanner == 0) {
								m_pGameLogoSprite.QueueFade(fTime + 250, 1, 250);
							}
						}
					}
			}
		}
		
		/// <summary>
		/// Adds nothing to the base update.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
		}
		
		/// <summary>
		/// For bonus ID 0, the ID queued by AddPrePayBonusRoundsToQueue, renders the payline layer.
		/// With insta-spins it also calls HandleDancePrizeSelected and CheckPayoutStatus at once.
		/// </summary>
		public override void InitBonus()
		{
			if (GetCurrentBonusID() == 0) {
				RenderPaylineLayer();
				if (bInstaSpinsEnabled) {
					HandleDancePrizeSelected();
					CheckPayoutStatus();
				}
			}
		}
	}
}
