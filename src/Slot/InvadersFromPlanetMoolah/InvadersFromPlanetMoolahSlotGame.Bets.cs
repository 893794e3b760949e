/*
 * Drives the win display, bet stepping, payline drawing, payout crediting and the rebinding of art
 * when the game regains focus. AdvanceWinningLines steps m_iCurrentWinningLineIndex through
 * currentWinningLines. RenderPaylineLayer draws and highlights the line at that same index. For
 * wild and jackpot cells on that line, AdvanceWinningLines queues fades on m_pCascadeSymbolSprite.
 * AwardRemainingCredits waits until every one of those cascade sprites has run out of queued
 * actions before it moves m_i64CreditsToPayout into the totals. Both bet handlers jump between
 * fixed total-bet tiers rather than stepping one line at a time.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
	{

		/// <summary>
		/// Moves to the next winning line and replays the overlay animation on each wild or jackpot
		/// cell that lies on that line. It queues a stop on every cell's overlay sprites first, so
		/// cells that are not on the new line are left stopped.
		/// </summary>
		public override void AdvanceWinningLines() {
			int i, j;
			int oldWinningLineIndex = m_iCurrentWinningLineIndex;
			// Wraps to the first line once past the end. For example, with 3 winning lines an
			// index of 2 becomes 3, which is not below 3, so it resets to 0 and
			// m_bShownAllWinningPaylines records that a full cycle has been shown.
			if(++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}

			// With a single winning line the index wraps from 0 back to 0, so m_bChangedPaylines
			// is left untouched.
			if(m_iCurrentWinningLineIndex != oldWinningLineIndex)
			{
				m_bChangedPaylines = true;
			}

			m_fPaylineCycleRate = 2000f;

			paylineRenderer.SetLastPaylineChangedTime();
			SetAllWinningSymbolsToAnimate();
			RestartSymbolAnimations();

			for(i = 0; i < REEL_COUNT; i++)
			{
				// Rows are 1-based here to match GetSymbolImageIndex and the payline shape's
				// paylineIndexes, while the sprite arrays are 0-based, hence j - 1.
				for(j = 1; j <= VISIBLE_SYMBOL_COUNT; j++)
				{
					// display cows and jackpot symbols if they are a part of the winning payline
					m_pCowAnimationSprites[i, j - 1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					// A cell qualifies only if the row the payline passes through on reel i is j,
					// and if reel i is within the first winningSymbolCount reels. For example, a
					// count of 3 covers reels 0 to 2 only.
					if(SymbolIsWild(GetSymbolImageIndex(i, j)) == true &&
						m_iCurrentWinningLineIndex >= 0 &&
						currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex != -1 &&
						SlotUtilityFunctions.GetPaylineShape(currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes[i] == j &&
						currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount > i)
					{
						// Clearing the queue drops the stop queued just above, so the cow sprite
						// shows at full fade while the static cascade symbol beneath it is hidden.
						m_pCowAnimationSprites[i, j - 1].ClearActionsQueue();
						m_pCowAnimationSprites[i, j - 1].SetFadeLevel(1f);
						m_pCascadeSymbolSprite[i,j - 1].SetFadeLevel(0f);

						// The same symbol centre is used as for the cascade sprite, nudged by
						// small fixed offsets in x and y.
						m_pCowAnimationSprites[i, j - 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType).x + 0.00078125f, SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType).y + (1.0f / 720));

						if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_FS_WILD_A)
						{
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, PLANET_MOOLAH_SYMBOL_FS_DOG,  16.0f);
							// The fades are timed for the end of the clip: 19 frames at 16.0f FPS
							// is 1187.5 ms. At that point the cow sprite goes to 0 and the cascade
							// symbol goes back to 1, so the reel shows the static symbol again.
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((19.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((19.0f/16.0f)*1000f), 1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_FS_WILD_B)
						{
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), PLANET_MOOLAH_SYMBOL_FS_OLDLADY, 39, 16.0f);
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((19.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((19.0f/16.0f)*1000f),  1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_FS_WILD_C)
						{
							// This wild and the ones after it run 21-frame tile ranges, such as 40
							// to 60, but fade after 20 frames (1250 ms).
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 40, 60, 16.0f);
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f), 1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_WILD_A)
						{
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 61, 81, 16.0f);
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f),  1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_WILD_B)
						{
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 82, 102, 16.0f);
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f),  1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == PLANET_MOOLAH_SYMBOL_WILD_C)
						{
							m_pCowAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 103, 123, 16.0f);
							m_pCowAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((20.0f/16.0f)*1000f),  1.0f, 0.0f);
						}
					}

					// Applies the same stop-then-replay pattern for jackpot symbols, using their
					// own sprite grid and a different vertical offset.
					m_pJackpotAnimationSprites[i, j - 1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					if(SymbolIsJackpot(GetSymbolImageIndex(i, j)) == true &&
						m_iCurrentWinningLineIndex >= 0 &&
						currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex != -1 &&
						SlotUtilityFunctions.GetPaylineShape(currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).paylineIndexes[i] == j &&
						currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount > i)
					{
						m_pJackpotAnimationSprites[i, j-1].ClearActionsQueue();
						m_pJackpotAnimationSprites[i, j-1].SetFadeLevel(1.0f);
						m_pCascadeSymbolSprite[i,j - 1].SetFadeLevel(0f);

						m_pJackpotAnimationSprites[i, j - 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType).y + (1.0f / 120));

						// Image indexes 0 and 16 each get their own frame range. Both fade after
						// 10 frames (625 ms).
						if(GetSymbolImageIndex(i, j) == 0)
						{
							m_pJackpotAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), PLANET_MOOLAH_SYMBOL_SHACK, PLANET_MOOLAH_SYMBOL_FS_GUY, 16.0f);
							m_pJackpotAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((10.0f/16.0f)*1000f), 0.0f, 0.0f);	// 10 frames at 16.0f FPS
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((10.0f/16.0f)*1000f), 1.0f, 0.0f);
						}
						else if(GetSymbolImageIndex(i, j) == 16)
						{
							m_pJackpotAnimationSprites[i, j - 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, PLANET_MOOLAH_SYMBOL_MAILBOX,  16.0f);
							m_pJackpotAnimationSprites[i, j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((10.0f/16.0f)*1000f), 0.0f, 0.0f);
							m_pCascadeSymbolSprite[i,j - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + ((10.0f/16.0f)*1000f), 1.0f, 0.0f);
						}
					}
				}
			}

		}

		/// <summary>
		/// Raises the bet to the next fixed tier, always at CONFIG_defaultBetPerLine a line. With 5
		/// a line the tiers go 5 (1 line), 25 (5), 100 (20), 125 (25), 150 (30) and 200 (40).
		/// </summary>
		public override void HandleIncreaseBetButton(ButtonEvent e) {

			long lTotalBet = m_iBetPerLine * m_iPaylinesBetCount;

			// min bet is 5 now
			if(lTotalBet < 5)
			{
				// Each branch picks the tier above the current total. For example, 5 a line on 5
				// lines is a total of 25; that is not below 25 but is below 100, so it becomes 20
				// lines. A total of 200 or more matches no branch and the bet is left as it was.
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}
			else if(lTotalBet < 25)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if(lTotalBet < 100)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if(lTotalBet < 125)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if(lTotalBet < 150)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if(lTotalBet < 200)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 40;
			}



			// Caps the chosen tier at the number of paylines the game has. The decrease handler
			// does not apply this cap.
			if(m_iPaylinesBetCount > m_iNumberOfPaylines)
			{
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}

			// Maps the line count to a sound sample. Counts below 10 and a count of 20 use count -
			// 1, so 1 gives 0, 5 gives 4 and 20 gives 19. A count of 30 gives 9. Other counts
			// above 20 use count - 21, so 25 gives 4 and 40 gives 19. The count must be at least
			// 1, or the index is -1.
			if(m_iPaylinesBetCount < 10)
				m_pLineBetSound = lineSamples[m_iPaylinesBetCount -1];
			else if(m_iPaylinesBetCount == 30)
				m_pLineBetSound = lineSamples[9];
			else if(m_iPaylinesBetCount > 20)
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount-10)-10 -1];
			else
				m_pLineBetSound = lineSamples[m_iPaylinesBetCount -1];

			m_pLineBetSound.Play();

			// Both bet handlers set m_iMaxRepeatPlayState to 1 after every press.
			m_iMaxRepeatPlayState = 1;
		}

		/// <summary>
		/// Lowers the bet to the next fixed tier down, the mirror of the increase handler.
		/// </summary>
		public override void HandleDecreaseBetButton(ButtonEvent e) {

			long lTotalBet = m_iBetPerLine * m_iPaylinesBetCount;

			// Traced with 5 a line: a total of 200 becomes 30 lines (150), 150 becomes 25 (125),
			// 125 becomes 20 (100), 100 becomes 5 (25) and 25 becomes 1 (5). A total of 5 or less
			// matches no branch and keeps its line count.
			if(lTotalBet > 150)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if(lTotalBet > 125)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if(lTotalBet > 100)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if(lTotalBet > 25) // 5 * 5
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if(lTotalBet > 5) // 5 * 1
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}

			// Uses the same count-to-sample mapping as the increase handler, so the line count
			// must still be at least 1 here.
			if(m_iPaylinesBetCount < 10)
				m_pLineBetSound = lineSamples[m_iPaylinesBetCount -1];
			else if(m_iPaylinesBetCount == 30)
				m_pLineBetSound = lineSamples[9];
			else if(m_iPaylinesBetCount > 20)
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount-10)-10 -1];
			else
				m_pLineBetSound = lineSamples[m_iPaylinesBetCount -1];

			m_pLineBetSound.Play();
			m_iMaxRepeatPlayState = 1;
		}
		
		/// <summary>
		/// The empty overrides stop the base class stepping bets one payline at a time. Only the
		/// tier handlers above change the line count.
		/// </summary>
		public override void DoBetOnePayline() {}
		
		public override void DoBetOneLessPayline() {}

		/// <summary>
		/// Draws payline graphics first, updates the highlighter, then draws symbol highlights.
		/// Which lines it draws depends on the game state.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			// During insta-spins nothing is drawn and the highlighter is not updated.
			if(bInstaSpinsEnabled)
			{
				return;
			}

			// Set on every call before any highlight is created.
			highlighter.bForceSymbolClosed = true;

			int i;
			WinningLineInfo currentWinningLine;
			SlotSymbolPosition currentSymbolPosition = null;
			if(m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				for(int payline = 0; payline < m_iPaylinesBetCount; payline++)
				{
					paylineRenderer.DrawPayline(payline, 0, 0, true);
				}
			}
			else if(m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				// Payout states show the single line at the index that AdvanceWinningLines steps.
				// Lines of type NORMAL_PAYLINE draw a payline, and lines of type SPECIFIC_SYMBOLS
				// draw a box around each symbol.
				if(m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					currentWinningLine = currentWinningLines[m_iCurrentWinningLineIndex];
					if(currentWinningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						paylineRenderer.DrawPayline(currentWinningLine.paylineIndex, currentWinningLine.winningSymbolCount, currentWinningLine.creditsWon, false);
					}
					else if(currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for(i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++)
						{
							currentSymbolPosition = currentWinningLine.symbolsOfInterest[i];
							paylineRenderer.DrawPaybox(currentSymbolPosition.reel, currentSymbolPosition.row, currentWinningLine.creditsWon, currentWinningLine.payboxColor);
						}
					}
				}
			}
			else if(m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED || m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				// Trigger states always show the first winning line, not the current index, and
				// only when it is a SPECIFIC_SYMBOLS line.
				if(currentWinningLines.Size() > 0)
				{
					currentWinningLine = currentWinningLines[0];
					if(currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for(i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++)
						{
							currentSymbolPosition = currentWinningLine.symbolsOfInterest[i];
							paylineRenderer.DrawPaybox(currentSymbolPosition.reel, currentSymbolPosition.row, currentWinningLine.creditsWon, currentWinningLine.payboxColor);
						}
					}
				}
			}

			// Called between the drawing pass and the highlight pass, so it runs every frame
			// unless insta-spins returned early.
			highlighter.Update();

			if(m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED || m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				if(currentWinningLines.Size() > 0)
				{
					currentWinningLine = currentWinningLines[0];
					if(currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						// The grid is fixed at 5 reels by 4 rows. Each cell starts at -1, and
						// every symbol of interest is marked 0.
						int[,] highlightSymbols = new int[5,4]{{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1}};
						for(int j = 0; j < currentWinningLine.symbolsOfInterest.Size(); j++){
							// The symbol's row is 1-based, so row - 1 gives the grid index. For
							// example, reel 2, row 3 marks highlightSymbols[2, 2].
							highlightSymbols[currentWinningLine.symbolsOfInterest[j].reel ,currentWinningLine.symbolsOfInterest[j].row - 1] = 0;
						}
						highlighter.CreateScatterHighlight(highlightSymbols);
						highlighter.Draw();
					}
				}
			}
			else if(m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if(m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					currentWinningLine = currentWinningLines[m_iCurrentWinningLineIndex];
					if(currentWinningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						highlighter.CreateHighlight(currentWinningLine.paylineIndex, currentWinningLine.winningSymbolCount);
						highlighter.Draw();
					}
					else if(currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int[,] highlightSymbols = new int[5,4]{{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1},{-1,-1,-1,-1}};
						for(int j = 0; j < currentWinningLine.symbolsOfInterest.Size(); j++){
							highlightSymbols[currentWinningLine.symbolsOfInterest[j].reel ,currentWinningLine.symbolsOfInterest[j].row - 1] = 0;
						}
						highlighter.CreateScatterHighlight(highlightSymbols);
						highlighter.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Pays out the pending credits once the cascade symbol fades that AdvanceWinningLines
		/// queued have finished. While any are still running it returns without changing anything,
		/// so it has to be called again later.
		/// </summary>
		public override void AwardRemainingCredits() {
			bool waitForReelsToFinish = false;
			for(int i = 0; i < REEL_COUNT; i++)
			{
				for(int j = 0; j < VISIBLE_SYMBOL_COUNT; j++)
				{					
					if(!m_pCascadeSymbolSprite[i,j].ActionsComplete())
					{
						waitForReelsToFinish = true;
					}
				}
			}

			// Nothing is stopped or paid until every cascade sprite in the grid has no actions
			// left.
			if(waitForReelsToFinish == true)
			{
				return;
			}

			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();

			StopCreditCounterLoop();
			
			bigWinSound.SetFadeOut(100f);
			// In free spins the music carries on without a fade-in.
			if(m_bDoingFreeSpins == true)
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
				ContinueFreeSpinMusic();
			}
			// During free spins the win goes to m_i64FreeSpinWinAmount instead of m_iCredits.
			// m_iWinAmount takes it in either case.
			if(m_i64CreditsToPayout > 0)
			{
				if(m_bDoingFreeSpins == true)
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
					m_bShownAllWinningPaylines = true;
				}
				else
				{
					m_iCredits += m_i64CreditsToPayout;
				}
				m_iWinAmount += m_i64CreditsToPayout;
				// Zeroing the pending amount means the next call, with nothing left to pay, takes
				// the CheckPayoutStatus path instead.
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Rebinds tilemaps, textures and fonts to sprites after the base class has done its own.
		/// </summary>
		public override void InitPhantomSpritesOnFocus()
		{
			base.InitPhantomSpritesOnFocus();

			for(int i = 0; i < REEL_COUNT; i++)
			{
				// Row index j runs 0 to 2 for every per-cell sprite grid.
				for(int j = 0; j < 3; j++)
				{
					m_pCascadeSymbolSprite[i,j].SetPhantomTileMap(m_pStaticSymbolTilemap);
					m_pCowAnimationSprites[i,j].SetPhantomTileMap(m_pWildSymbolTilemap);
					m_pCowsUpSprite[i,j].SetPhantomTileMap(m_pCowsUpSymbolTilemap);
					m_pDogAndGalUpSprite[i,j].SetPhantomTileMap(m_pDogAndGalUpUpSymbolTilemap);
					m_pGuyUpSprite[i,j].SetPhantomTileMap(m_pGuyUpSymbolTilemap);
					m_pOldLadyUpSprite[i,j].SetPhantomTileMap(m_pOldLadyUpSymbolTilemap);
					m_pOldManUpSprite[i,j].SetPhantomTileMap(m_pOldManUpSymbolTilemap);
					m_pJackpotAnimationSprites[i,j].SetPhantomTileMap(m_pJackpotSymbolTilemap);
				}
			}

			for(int i = 0; i < 8; i++)
			{
				m_pBonusMeterTilesSprite[i].SetPhantomTexture(m_pBonusMeterTilesTexture[i]);
			}
			for(int i = 0; i < REEL_COUNT; i++)
			{
				// Each reel's beam has four layers, at indexes 0 to 3, and each layer has its own
				// tilemap. All three laser blast sprites on a reel share one tilemap.
				m_pBeamSprite[i,0].SetPhantomTileMap(m_pBeamGlowTilemap);
				m_pBeamSprite[i,1].SetPhantomTileMap(m_pBeamTopTilemap);
				m_pBeamSprite[i,2].SetPhantomTileMap(m_pBeamMediumTilemap);
				m_pBeamSprite[i,3].SetPhantomTileMap(m_pBeamBottomTilemap);
				m_pCowShipSprite[i].SetAnimatingTileMap(m_pCowShipAnimTilemap[i]);
				m_pLaserBlastSprite[i,0].SetPhantomTileMap(m_pLaserBlastTilemap);
				m_pLaserBlastSprite[i,1].SetPhantomTileMap(m_pLaserBlastTilemap);
				m_pLaserBlastSprite[i,2].SetPhantomTileMap(m_pLaserBlastTilemap);
			}
			for(int i = 0; i < REEL_COUNT; i++)
			{
				m_pAlienCowSprite[i].SetPhantomTileMap(m_pAlienCowTilemap);
			}
			for(int i = 0; i < 3; i++)
			{
				// Each colour's three laser sprites are paired index-for-index with that colour's
				// three tilemaps.
				m_pGreenLaserSprite[i].SetPhantomTileMap(m_pGreenLaserTilemap[i]);
				m_pPurpleLaserSprite[i].SetPhantomTileMap(m_pPurpleLaserTilemap[i]);
				m_pYellowLaserSprite[i].SetPhantomTileMap(m_pYellowLaserTilemap[i]);
				m_pRedLaserSprite[i].SetPhantomTileMap(m_pRedLaserTilemap[i]);
				m_pBlueLaserSprite[i].SetPhantomTileMap(m_pBlueLaserTilemap[i]);
			}
			m_pBonusCreditsWonFontSprite.SetFont(m_pBonusCreditsWonFont);
			m_pBonusTriggerFontSprite.SetFont(m_pBonusTriggerFont);
			m_pFreeSpinPlaysRemainSprite.SetPhantomTileMap(m_pFreeSpinPlaysRemainTilemap);
			m_pPlaysLeftTextSprite.SetFont(m_pPlaysLeftFontSCALED);
			m_pReelDarkenSprite.SetPhantomTexture(m_pReelDarkenTexture);
			m_pSymbolDarkenSprite.SetPhantomTexture(m_pSymbolDarkenTexture);
			m_pTransitionButtonSprite.SetPhantomTileMap(m_pTransitionButtonTilemap);
			messageTextSprite.SetFont(m_pPlanetMoolahMessageFont);
			MoolahBigWinSprite.SetPhantomTileMap(MoolahBigWinTileMap);
			MoolahBigWinCashSprite.SetPhantomTileMap(MoolahBigWinCashTileMap);
		}

		/// <summary>
		/// Binds the static symbol tilemap, with null as the second argument, to each listed symbol
		/// index. Both arguments of each cow ship animating tilemap get the same cow ship tilemap.
		/// </summary>
		public override void InitAnimatingTileMapsOnFocus()
		{
			base.InitAnimatingTileMapsOnFocus();

			animatingSymbols[16].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_OLDMAN].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_GAL].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_DOG].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_OLDLADY].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_GUY].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_FARM].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_TRAILER].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_CHICKEN].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_MILK].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_MAILBOX].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_SHACK].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_TRUCK].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_WILD_A].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_WILD_B].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_FS_WILD_C].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[0].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[1].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[2].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[3].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[4].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[5].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[6].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[7].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[8].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[9].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_MAILBOX].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_SHACK].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_TRUCK].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_WILD_A].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_WILD_B].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			animatingSymbols[PLANET_MOOLAH_SYMBOL_WILD_C].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
			m_pCowShipAnimTilemap[0].SetPhantomTileMap(m_pCowShipTilemap, m_pCowShipTilemap);
			m_pCowShipAnimTilemap[1].SetPhantomTileMap(m_pCowShipTilemap, m_pCowShipTilemap);
			m_pCowShipAnimTilemap[2].SetPhantomTileMap(m_pCowShipTilemap, m_pCowShipTilemap);
			m_pCowShipAnimTilemap[3].SetPhantomTileMap(m_pCowShipTilemap, m_pCowShipTilemap);
			m_pCowShipAnimTilemap[4].SetPhantomTileMap(m_pCowShipTilemap, m_pCowShipTilemap);
		}

		/// <summary>
		/// The credits, bet and win meters share one font; the big-win text has its own.
		/// </summary>
		public override void InitPhantomTextsOnFocus()
		{
			base.InitPhantomTextsOnFocus();

			creditsText.SetFont(m_pPlanetMoolahMeterFont);
			betText.SetFont(m_pPlanetMoolahMeterFont);
			bigWinText.SetFont(m_pBigWinFont);
			winText.SetFont(m_pPlanetMoolahMeterFont);
		}

		/// <summary>
		/// Adds nothing beyond the base call.
		/// </summary>
		public override void KillAllParticleSystems(){
			base.KillAllParticleSystems();
		}

	    /// <summary>
	    /// Each bundle is flushed only when it is not null, so an unassigned bundle is skipped.
	    /// </summary>
	    override public void FlushAllTextures(float fTime)
		{
			base.FlushAllTextures(fTime);
			if(bundle1!=null)
				bundle1.Flush();
			if(bundle2!=null)
				bundle2.Flush();
			if(bundle3!=null)
				bundle3.Flush();
	    }
		/// <summary>
		/// Returns a fixed name string.
		/// </summary>
		override public string GetSlotName()
		{
			return "Invaders from the Planet Moolah";
		}
	}
}
