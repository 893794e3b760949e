/*
 * Runs the bonus flow of a five-reel slot game. After each spin it queues a respin bonus or a
 * free-spin retrigger from symbol counts, and it walks m_CurrentBonusStack to pay out free spins
 * and bonus rounds. It also plays the timed exit from free spins. CheckPayoutStack builds each
 * free spin's task queue once with AddPrePayBonusRoundsToQueue, a PAYOUT task and
 * AddPostPayBonusRoundsToQueue. When the last free-spin entry is popped and the stack is empty, it
 * calls TransitionOutOfFreeSpins, which sets bDoneFreeSpins. RenderGameOverlay draws the overlay
 * each frame and starts free spins when the start button shows the maracas tile.
 */
namespace RENNOTIA.Foundation.Slot.BrazilianBeauty {
	using System;
	using UnityEngine;

	public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame {

        /// <summary>
        /// Three or more bonus symbols outside free spins queue bonus ID 1, and a single symbol 11
        /// during free spins queues ID 2. The two blocks test m_bDoingFreeSpins in opposite ways,
        /// so a call queues at most one bonus. For example, four bonus symbols in base play queue
        /// ID 1 with no broadcast.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {

			// The respin bonus never starts during free spins or a respin bonus. It also does not
			// start while bDoneFreeSpins is set: from the way out of free spins to the next spin.
			if ( (!m_bDoingFreeSpins) && (!m_bDoingRespinBonus) && (!bDoneFreeSpins)) {
				//  try to add in the respin bonus if appropriate
                if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) >= 3) {

                    // Only exactly five bonus symbols send this special event, and the respin
                    // bonus is queued for any count of three or more.
                    if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) == 5) {
                        SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, 5));
                    }

                    // Only the ID, the trigger delay and the HUD flag are set here, so
                    // AddBonusToQueue gets every other field as a new BonusInformation holds it.
                    BonusInformation bonus = new BonusInformation();
                    bonus.iUniqueID = 1;
                    bonus.fTimeToShowTriggered = 0;
                    bonus.bHideHUDItems = false;
                    AddBonusToQueue(bonus, theQueue);
                }
            }

            // This counts symbol ID 11, not GetBonusSymbol(), and one such symbol anywhere on the
            // reels is enough to retrigger.
            if (m_bDoingFreeSpins && (GetTotalNumberOfSymbolsOnReels(11) > 0)) {
                // RETRIGGER
                BonusInformation bonus = new BonusInformation();
                bonus.iUniqueID = 2;
                bonus.fTimeToShowTriggered          = 0;
                bonus.bHideHUDItems                 = false;
                AddBonusToQueue(bonus, theQueue);
            }

        }

        /// <summary>
        /// The override is empty and does not call the base version, so a free-spin trigger does
        /// nothing here.
        /// </summary>
        public override void InitFreeSpinsTriggered() {
        }

        /// <summary>
        /// It always works on the top entry of m_CurrentBonusStack and reads it first, so it
        /// expects at least one entry. True means this call started or finished a payout step. A
        /// false return comes after a fresh free-spin queue is built, after the next free spin is
        /// scheduled, after a popped free-spin entry leaves others beneath it, and for other task
        /// types.
        /// </summary>
        public override bool CheckPayoutStack() {
			// Don't do anything if the payout task queue has items
			if ( m_CurrentBonusStack.Last().m_TaskQueue.Size() > 0 ) {
				// While queued tasks remain, only the queue is advanced and no free-spin or bonus
				// bookkeeping runs.
				CheckPayoutQueue(m_CurrentBonusStack.Last().m_TaskQueue);
				return true;
			} // end of if payout queue still has items in	

			if((m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS)) {
                // The queue is built once per free spin: pre-pay bonuses, then the payline and
                // scatter PAYOUT task, then post-pay bonuses such as the retrigger.
                if (!m_CurrentBonusStack.Last().m_bSetPayoutTasks) {
                    AddPrePayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);

                    BonusInformation bonus = new BonusInformation();
				    bonus.eTaskType = BonusRoundTasks.PAYOUT;
				    bonus.bAddPaylinePayoutsEvent = true;
				    bonus.bAddScatterPayoutsEvent = true;
    				
				    m_CurrentBonusStack.Last().m_TaskQueue.PushBack(bonus);
                    AddPostPayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);

                    m_CurrentBonusStack.Last().PayoutTasksSet(true);
                }

				// Right after it is built, the queue holds at least the PAYOUT task. So this
				// branch runs on a later call, once the queue has drained.
				if (m_CurrentBonusStack.Last().m_TaskQueue.Size() == 0) {
                   
                    // With no spins left, the entry's paybox line shows the free-spin win plus the
                    // bonus prize value. For example, 1200 + 300 shows 1500.
                    if (m_iNumberOfFreeSpins == 0) {
					  
                        BonusInformation bonusPrize = m_CurrentBonusStack.PopBack();
                        bonusPrize.line.creditsWon = m_i64FreeSpinWinAmount + m_iBonusCurrentPrizeValue;
                        bonusPrize.line.text = GetFreeSpinsPaidText(bonusPrize.line.creditsWon );

                        GetRelevantPaylineList().PushBack(bonusPrize.line);

					    // Only when no outer entry remains does it store the entry's ID for the
					    // end-of-free-spins event and start the exit transition.
					    if (m_CurrentBonusStack.Size() == 0) {
						   	m_iLastFreeSpinsID = bonusPrize.iUniqueID;
							TransitionOutOfFreeSpins();
							return true;
					    }
                    } else {
					    // With spins left it returns to bet placement and fires the repeat bet to
					    // start the next free spin, unless the cheat window is holding play
					    // between spins.
					    m_eGameState = GameStates.PLACING_BETS;
					    if (!CheatWindow.IsPausedBetweenFreeSpins()) {
					        FireAction(SlotActions.PLAY_REPEAT_BET);
					    }
                        // Clearing the flag makes the call after the next spin build a fresh
                        // queue. Otherwise every later call would land straight on the empty-queue
                        // check.
                        m_CurrentBonusStack.Last().PayoutTasksSet(false);
                    }
				}
				
			}
			else if((m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS)) {

				// The bonus win is written into the top entry before ExitBonusRound, and that same
				// entry's flags are read afterwards.
				m_CurrentBonusStack.Last().line.creditsWon = m_i64BonusWinAmount;
				m_CurrentBonusStack.Last().line.text = GetBonusPaidText(m_CurrentBonusStack.Last().line.creditsWon );
				ExitBonusRound();
				
				if(m_CurrentBonusStack.Last().bNeedsToShowPaylineInfo) {
					GetRelevantPaylineList().PushBack(m_CurrentBonusStack.Last().line);
				}
				// If either payout flag is set, a PAYOUT task copies both flags and is pushed to
				// the front of the relevant queue so it runs before tasks already waiting. The
				// bonus entry is popped first.
				if((m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent) ||
					(m_CurrentBonusStack.Last().bAddScatterPayoutsEvent)) {
						
					BonusInformation paylinesStuff = new BonusInformation();
					paylinesStuff.eTaskType = BonusRoundTasks.PAYOUT;
					paylinesStuff.bAddPaylinePayoutsEvent = m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent;
					paylinesStuff.bAddScatterPayoutsEvent = m_CurrentBonusStack.Last().bAddScatterPayoutsEvent;
					m_CurrentBonusStack.PopBack();					
					GetRelevantTaskQueue().PushFront(paylinesStuff);
					CheckPayoutStatus();
					return true;
				}
				else {
					// Without payout flags the entry is popped and the next entry is handled in
					// the same call, so several finished entries can unwind at once.
					m_CurrentBonusStack.PopBack();
					if(m_CurrentBonusStack.Size() > 0) {
						return(CheckPayoutStack());
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Nothing happens until more than 3000 ms have passed since m_fStateUpdateTimer, or 5 ms
		/// with insta spins, so this must be called again until the wait passes. For example, a
		/// timer of 10000 does nothing at 12500 and finishes at 13001.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode() {	

            float length = 3000.0f;
            if (bInstaSpinsEnabled) {
                length = 5.0f;
            }

			if((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > length) {
				m_bDoingFreeSpins = false;
                AdjustFreeSpinStats();
                // The reported total is the free-spin win plus the bonus prize, the same sum the
                // paybox line was given in CheckPayoutStack.
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(
					m_i64FreeSpinWinAmount+m_iBonusCurrentPrizeValue, (int)m_eCurrentDenomination, bDreamWorld,m_iLastFreeSpinsID));
				ClearWinningLines();
				InitReelProbs();
				RestoreSavedReels();
				m_i64CreditsToPayout = 0;
				m_iWinAmount = 0;
                StopFreeSpinMusic();
				// The payout amounts and the paid flag are reset before CheckPayoutStatus, so it
				// starts from zero after free spins.
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}
		
	    /// <summary>
	    /// With insta spins, all text and sprite animation is skipped, but the state changes below
	    /// still run. The bonus counts are set, along with bDoneFreeSpins, the zeroed symbol and
	    /// draw offsets, new reel strips and the base transition. Otherwise the summary slides in,
	    /// tallies up from about 800 ms, and leaves at 4200–4300 ms.
	    /// </summary>
	    public override void TransitionOutOfFreeSpins() {
			
			if (!bInstaSpinsEnabled) {
				// setup last number and do count up sounds 
				m_pCreditWinTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine)); //set free spin total
				m_pGirlTotalTextSprite.SetText(((m_iBonusNextPrizeLevel-1)*2).ToString());							//pass up number of girl won
			}

			// The girl total is (m_iBonusNextPrizeLevel - 1) * 2. For example, level 11 gives 20
			// and fires the special event, while level 10 gives 18 and does not.
			if (((m_iBonusNextPrizeLevel - 1) * 2) >= 20) {
                SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(1, 1));
			}

			if (!bInstaSpinsEnabled) {
				m_pBonusCreditTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_iBonusCurrentPrizeValue, m_eCurrentDenomination,!SlotGame.CONFIG_usingCredits,false,SlotGame.CONFIG_usingCredits,m_iBetPerLine));		
				m_pTotalWinTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount+m_iBonusCurrentPrizeValue, m_eCurrentDenomination,!SlotGame.CONFIG_usingCredits,false,SlotGame.CONFIG_usingCredits,m_iBetPerLine));	
			}
			bDoneFreeSpins = true;

			if (!bInstaSpinsEnabled) {
				// The two bars start at x -0.1328125 and the infill starts at x 1.1328125, on the
				// far side of 0.5. All three slide to x 0.5 over 800 ms, keeping their y.
				m_pUpperBarSprite.SetMidPosition(-0.1328125f, 0.10069445f);
				m_pLowerBarSprite.SetMidPosition(-0.1328125f, 0.7916667f);
				m_pInfillSprite2.SetMidPosition(1.1328125f, 0.4576389f);
				
				m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(),new PhantomPoint(0.5f, 0.10069445f),800);
				m_pLowerBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(),new PhantomPoint(0.5f, 0.7916667f),800);
				m_pInfillSprite2.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(0.5f, 0.4576389f), 800);
				m_pBonusStartButtonSprite.SetMidPosition(0.5f, 0.6527778f);
			
				m_pNextPrizeTextSprite.SetFadeLevel(0);
				m_pCurrentPrizeTextSprite.SetFadeLevel(0);
				
				m_pInfillSprite2.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(),m_pSampleSlideSFX);
				
				// The stars start and the free-spin meter pieces fade out at 800 ms, when the
				// slides end.
				pSplashStars.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS()+800);
				
				m_pBonusStartButtonSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);
				m_pLightingLoopSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);
				m_pLightingLoopSprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS()+800);
				m_pBonusTopMeterSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);			
				// Pending actions on the remaining-girl sprite are dropped first, so its fade is
				// the only action queued.
				m_pRemainingGirlCountSprite.ClearActionsQueue();				
				m_pRemainingGirlCountSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);		
				m_pBonusPulseMeterSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);
				for (int i=0;i<3;i++) {
					m_pBonusPrizeBarSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,100.0f);
				}
				
				m_pCreditWinTextSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS()+800,m_pSampleBonusTally);

				// The four tallies fade in 200 ms apart, at 800, 1000, 1200 and 1400 ms, in the
				// order credit win, girl total, bonus credit and total win.
				m_pCreditWinTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+800,0.0f,1.0f,100.0f);
				m_pGirlTotalTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+1000,0.0f,1.0f,100.0f);
				m_pBonusCreditTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+1200,0.0f,1.0f,100.0f);
				m_pTotalWinTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+1400,0.0f,1.0f,100.0f);
			}
			
			// These resets sit outside the insta-spin checks, so they happen in both modes.
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0.0f, 0.0f));

            skittleRenderer.SetDrawRectOffsetL(0.0f, 0.0f);
            skittleRenderer.SetDrawRectOffsetR(0.0f, 0.0f);
			
			InitReelProbs();

			if (!bInstaSpinsEnabled) {
				// At 4300 ms the bars slide back from x 0.5 to their start positions. The infill
				// uses y 0.43055555 under CONFIG_usingJPSCFormat and 0.4576389 otherwise, though
				// it slid in at 0.4576389.
				m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS()+4300,new PhantomPoint(0.5f, 0.10069445f),new PhantomPoint(-0.1328125f,0.10069445f),800);
				m_pLowerBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS()+4300,new PhantomPoint(0.5f, 0.7916667f),new PhantomPoint(-0.1328125f,0.7916667f),800);
				
				if (CONFIG_usingJPSCFormat) {
					m_pInfillSprite2.QueueMove(PhantomUtil.PhantomGetTimeMS()+4300,new PhantomPoint(0.5f, 0.43055555f),new PhantomPoint(1.1328125f,0.43055555f),800);
				} else {
					m_pInfillSprite2.QueueMove(PhantomUtil.PhantomGetTimeMS()+4300,new PhantomPoint(0.5f, 0.4576389f),new PhantomPoint(1.1328125f,0.4576389f),800);
				}
				m_pInfillSprite2.QueuePlaySound(PhantomUtil.PhantomGetTimeMS()+4300,m_pSampleSlideSFX);
				
				// The tallies fade out at 4200 ms, 100 ms before the bars start to leave.
				m_pCreditWinTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+4200,1.0f,0.0f,100.0f);
				m_pGirlTotalTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+4200,1.0f,0.0f,100.0f);
				m_pBonusCreditTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+4200,1.0f,0.0f,100.0f);
				m_pTotalWinTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+4200,1.0f,0.0f,100.0f);
				
				pSplashStars.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS()+4300);
                StopFreeSpinMusic();
				
				m_pTitleBarEnterSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+4200,0.0f,1.0f,100.0f);				
				m_pTitleBarEnterSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS()+4300);
			}
			
			ClearFreeSpinWinOffset();
			// The base transition runs last, after the win offset is cleared and the sprite
			// timeline is queued.
			base.TransitionOutOfFreeSpins();
		}
		
		
        /// <summary>
        /// Bonus ID 3 or 0 gets the free-spin layout and any other ID gets the bonus summary
        /// layout. Meters, prize bars, gems and the retrigger animation are drawn in both cases.
        /// The base overlay is drawn only once the glow heart has no pending actions.
        /// </summary>
        public override void RenderGameOverlay() {

			if ((GetCurrentBonusID()==3) || (GetCurrentBonusID()==0)) {
				//FREE SPIN MODE	
				m_pPurpleStripSprite.Update();
				m_pPurpleStripSprite.Draw();

				m_pFSMessageFireSprite.Update();
				m_pFSMessageFireSprite.Draw();
				
				m_pFreeSpinAnnounceSprite.Update();
				m_pFreeSpinAnnounceSprite.Draw();
				
				for (int i=0;i<3;i++) {
					m_pFreeSpinNumAnnounceSprite[i].Update();
					m_pFreeSpinNumAnnounceSprite[i].Draw();
				}
				

				// The clip values are pixel positions divided by 1024 and 960. For example,
				// 192/1024 = 0.1875.
				DrawUtils.SetClipRect(new PhantomRect(192.0f/1024.0f,16.0f/960.0f,640.0f/1024.0f,800.0f/960.0f));
				m_pUpperBarSprite.Update();
				m_pUpperBarSprite.Draw();
				m_pLowerBarSprite.Update();
				m_pLowerBarSprite.Draw();
				
				m_pInfillSprite1.Update();
				m_pInfillSprite1.Draw();			
				m_pBonusStartButtonSprite.Update();
				// The button animates only when fully faded in and idle. It plays backwards when
				// it rests on the necklace tile and forwards when it rests on the flower tile,
				// swinging between the two.
				if (m_pBonusStartButtonSprite.GetFadeLevel()==1.0f) {
					if (m_pBonusStartButtonSprite.ActionsComplete()) {
						if (m_pBonusStartButtonSprite.GetCurrentTile()==BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE) {
							m_pBonusStartButtonSprite.QueueBackwardsTileMapAnimation(PhantomUtil.PhantomGetTimeMS(),BRAZILIAN_BEAUTY_SYMBOL_FS_FLOWER,BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE,16.0f);
						} 
						if (m_pBonusStartButtonSprite.GetCurrentTile()==BRAZILIAN_BEAUTY_SYMBOL_FS_FLOWER) {
							m_pBonusStartButtonSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(),BRAZILIAN_BEAUTY_SYMBOL_FS_FLOWER,BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE,16.0f);
						} 
                        // The maracas tile starts free spins. The relevant queue is cleared and
                        // replaced by a FREE_SPINS entry with ID 0 and m_iNumberFreeSpinsWon
                        // spins, followed by a PAYOUT task.
                        if (m_pBonusStartButtonSprite.GetCurrentTile() == BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS) {
                            GetRelevantTaskQueue().Clear();

                            BonusInformation bonus = new BonusInformation();
                            bonus.bNeedsToShowPaylineInfo                   = true;
                            bonus.fTimeToShowTriggered                      = 0;
                            bonus.fTimeToTransitionOutOf                    = 2000;
                            bonus.eTaskType                                 = BonusRoundTasks.FREE_SPINS;
                            bonus.iUniqueID					                = 0;
                            bonus.iFreeSpinCount                            = m_iNumberFreeSpinsWon;
                            bonus.m_bUsePayoutTaskQueue                     = true;
                            bonus.bAddPaylinePayoutsEvent                   = true;
                            bonus.bAddScatterPayoutsEvent                   = true;

                            bonus.line.payboxColor                          = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
                            bonus.line.AddWinningSymbol(GetBonusSymbol()); 
                            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

                            for (int c = 0; c < 5; c++) {
                                // Rows are counted from 1 for AddSymbolOfInterest, while the
                                // overlay array starts at 0. For example, an overlay tile 67 at
                                // [2,0] marks reel 2, row 1.
                                for (int r = 1; r < SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1; r++) {
                                    if (m_pRespinOverlay[c,r-1].GetCurrentTile() == 67) {
                                        bonus.line.AddSymbolOfInterest(c, r);
                                    }                                    
                                }
                            }

                            AddBonusToQueue(bonus, GetRelevantTaskQueue());

                            BonusInformation subBonus = new BonusInformation();
                            subBonus.eTaskType = BonusRoundTasks.PAYOUT;
                            subBonus.bAddPaylinePayoutsEvent = true;
                            subBonus.bAddScatterPayoutsEvent = true;

                            AddBonusToQueue(subBonus, GetRelevantTaskQueue());
                            // Setting the fade to 0 makes the fade check above fail on later
                            // frames, so the free-spin start is queued only once.
                            m_pBonusStartButtonSprite.SetFadeLevel(0);
                            m_pBonusStartButtonSprite.Update();
                            CheckPayoutStatus();
						}
					}
				}
				m_pBonusStartButtonSprite.Draw();
				
				m_pTopAwardTextSprite.Update();
				m_pTopAwardTextSprite.Draw();
				DrawUtils.UnSetClipRect();
				
			}
			else {
				// BONUS MODE

				DrawUtils.SetClipRect(new PhantomRect(192.0f/1024.0f,16.0f/960.0f,640.0f/1024.0f,800.0f/960.0f));
				m_pUpperBarSprite.Update();
				m_pUpperBarSprite.Draw();
				m_pLowerBarSprite.Update();
				m_pLowerBarSprite.Draw();
				
				m_pInfillSprite2.Update();
				m_pInfillSprite2.Draw();
					
				m_pCreditWinTextSprite.Update();
				m_pGirlTotalTextSprite.Update();
				m_pBonusCreditTextSprite.Update();
				m_pTotalWinTextSprite.Update();
				m_pCreditWinTextSprite.Draw();
				m_pGirlTotalTextSprite.Draw();
				m_pBonusCreditTextSprite.Draw();
				m_pTotalWinTextSprite.Draw();
				DrawUtils.UnSetClipRect();

			}
			
			m_pBonusGirlWhiteSprite.Update();
			m_pBonusMiddleWhiteSprite.Update();
			m_pBonusSideWhiteSprite.Update();
			m_pOrangeGlowSprite.Update();

			m_pBonusGirlWhiteSprite.Draw();
			m_pBonusMiddleWhiteSprite.Draw();
			m_pBonusSideWhiteSprite.Draw();
			m_pOrangeGlowSprite.Draw();

			m_pMeterEffectSprite.Update();

			m_pMeterEffectSprite.Draw();

			m_pRemainingGirlCountSprite.Update();

			// The remaining-girl sprite changes tile only when its queued actions are done: tile 0
			// for two girls left and the RS logo tile for one. It is hidden outside free spins.
			if ((m_iRemainingGirls==2) && (m_pRemainingGirlCountSprite.ActionsComplete())) {
				m_pRemainingGirlCountSprite.SetCurrentTile(0);
			}
			if ((m_iRemainingGirls==1) && (m_pRemainingGirlCountSprite.ActionsComplete())) {
				m_pRemainingGirlCountSprite.SetCurrentTile(BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO);
			}
			if (!m_bDoingFreeSpins) {
				m_pRemainingGirlCountSprite.SetFadeLevel(0);
			}

			m_pRemainingGirlCountSprite.Draw();

			for (int i=0;i<3;i++) {
				m_pBonusPrizeBarSprite[i].Update();
				m_pBonusPrizeBarSprite[i].Draw();
			}
			
			m_pNextPrizeTextSprite.Update();
			m_pNextPrizeTextSprite.Draw();
			m_pCurrentPrizeTextSprite.Update();
			m_pCurrentPrizeTextSprite.Draw();

			m_pGlowHeartSprite.Update();
			m_pGlowHeartSprite.Draw();

			// The gem animations use the same clip rectangle as the reel-area layers above.
			DrawUtils.SetClipRect(new PhantomRect(192.0f/1024.0f,16.0f/960.0f,640.0f/1024.0f,800.0f/960.0f));
			for (int i=0;i<4;i++) {
				m_pGemAnimSprite[i].Update();
				m_pGemAnimSprite[i].Draw();
			}

			DrawUtils.UnSetClipRect();

            // The base overlay waits until the glow heart's queued actions finish.
            if (m_pGlowHeartSprite.ActionsComplete()) {
			    base.RenderGameOverlay();  
            }

			// The retrigger animation is drawn after everything else, so it sits on top.
			ps_RetriggerAnim.Update();
			ps_RetriggerAnim.Draw();
		}

		/// <summary>
		/// This only calls the base Draw, and all overlay work happens in RenderGameOverlay.
		/// </summary>
		public override void Draw() {

			base.Draw();
		}

		/// <summary>
		/// The base setup runs first, then five fixed strips replace the reels' contents. The
		/// strips hold 38, 38, 43, 41 and 43 symbols. Wilds appear only on reels 2 and 4, twice
		/// each.
		/// </summary>
		public override void InitReelProbs() {

			base.InitReelProbs();

			// Reel strips (reel order, combined top and bottom symbols)

			int[] Reel1Strip = new int[38] {
				0, 2, 6, 7,
                2, 9, 5, 7, 
                9, 8, 1, 4,
                8, 7, 4, 9,
                5, 3, 8, 7,
                4, 5, 3, 0,
                2, 8, 3, 4,
                7, 1, 3, 4,
                7, 8, 1, 4,
                7, 3
			};
		
			int[] Reel2Strip = new int[38] {
				3, 4, 6, 7,
                2, 9, 8, 5, 
                7, BRAZILIAN_BEAUTY_SYMBOL_WILD, 4,
                7, 5, BRAZILIAN_BEAUTY_SYMBOL_WILD, 2, 
                1, 4, 3, 0, 
                7, 4, 8, 3,
                4, 7, 8, 1, 
                3, 4, 7, 8,
                0, 3, 8, 5, 
                7, 2, 1
			};

			int[] Reel3Strip = new int[43] {
				4, 7, 6, 0,
                2, 6, 8, 4, 
                9, 5, 3, 4,
                7, 2, 1, 4,
                2, 5, 3, 2, 
                7, 3, 8, 1,
                7, 8, 3, 4,
                7, 8, 5, 1, 
                4, 3, 5, 8,
                4, 7, 0, 8,
                3, 7, 8
			};
		
			int[] Reel4Strip = new int[41] {
				8, 5, 6, 7,
                2, 6, 3, 4, 
                9, 2, 1, 7,
                8, 3, 4, 7,  
                1, 4, 3, 5, 
                BRAZILIAN_BEAUTY_SYMBOL_WILD, 3, 4, 7, 
                BRAZILIAN_BEAUTY_SYMBOL_WILD, 1, 8, 7, 
                0, 5, 2, 4,
                7, 8, 3, 4, 
                7, 8, 5, 0,
                2
			};
		
			int[] Reel5Strip = new int[43] {
				9, 5, 2, 3,
                4, 7, 2, 4, 
                8, 6, 7, 5,
                6, 4, 2, 0,
                7, 2, 1, 8, 
                3, 4, 7, 8,
                0, 1, 3, 2,
                7, 5, 4, 3, 
                7, 2, 5, 3,
                4, 7, 1, 2,
                3, 4, 0
			};

			// Random.Range with int arguments excludes the upper bound, so each start index runs
			// from 0 to the strip length minus one. For example, reel 4 gets 0 to 40. Each length
			// passed must match its array.
			slotReels[0].InitReelStrip(Reel1Strip,38);
			slotReels[0].SetReelPosition(UnityEngine.Random.Range (0,38));
			slotReels[1].InitReelStrip(Reel2Strip,38);
			slotReels[1].SetReelPosition(UnityEngine.Random.Range (0,38));
			slotReels[2].InitReelStrip(Reel3Strip,43);
			slotReels[2].SetReelPosition(UnityEngine.Random.Range (0,43));
			slotReels[3].InitReelStrip(Reel4Strip,41);
			slotReels[3].SetReelPosition(UnityEngine.Random.Range (0,41));
			slotReels[4].InitReelStrip(Reel5Strip,43);
			slotReels[4].SetReelPosition(UnityEngine.Random.Range (0,43));
		}
       
	}
}
