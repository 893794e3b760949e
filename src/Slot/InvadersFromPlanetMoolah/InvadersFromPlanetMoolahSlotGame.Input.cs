/*
 * Drives the per-spin presentation of a five-reel, three-row slot game with cascading symbols,
 * covering cleanup before each spin, button states, mouse input, the payout trigger and the
 * overlay drawing done each frame. PreSpinCleanUp resets the flags, sounds and sprites that
 * SetSlotToPayout and RenderGameOverlay later set or animate. HandleReelLandedEvent drops the
 * cascade sprites into place and SetCaseButtonsEnabled reads their pending actions to lock the bet
 * buttons until they settle. RenderGameOverlay and RenderSymbolOverlayLayer call Update before
 * Draw on every sprite, so anything queued elsewhere (big win, lasers, bonus counters) only
 * advances while these render calls run.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
    public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Called before each spin. It clears per-spin win state, picks the next sound variants,
        /// fades out sounds that are still playing, starts the big-win exit animation if one is
        /// showing, and hides the cow and jackpot overlays drawn by RenderSymbolOverlayLayer.
        /// </summary>
        public override void PreSpinCleanUp ()
        {
            StopAttractMode ();
            m_bNeedToCheckPayoutStatus = true;
            
            // The bonus-queue flags are cleared only outside free spins, so once a queue is filled
            // it stays marked for the rest of the free-spin run.
            if (!m_bDoingFreeSpins)
            {
                m_bFilledPrepayoutBonusQueueThisSpin = false;
                m_bFilledPostpayoutBonusQueueThisSpin = false;
            }
            
            m_bDoingSkillStop = false;
            m_bPaidOutThisSpin = false;
            m_iWinAmount = 0;
            
            m_nBonusTriggerSoundsPlayed = 0;
            
            m_strEncouragementText = GetEncouragementText ();
            
            m_bShowingSolidPaylines = false;
            m_bNeedToPlayWinningWildSound = false;
            
            // Picks a counter-loop index that differs from the one used last spin. Unity's integer
            // Random.Range excludes its upper bound, so with 3 loops and a last index of 1 the
            // loop rerolls until it draws 0 or 2. With one loop or none, the index is just 0.
            int random = 0;
            if (m_iNumberOfNormalPayCounterLoops > 1)
            {
                random = Random.Range (0, m_iNumberOfNormalPayCounterLoops);
                while (random == m_iLastCounterLoopPlayedIndex)
                {
                    random = Random.Range (0, m_iNumberOfNormalPayCounterLoops);
                }
            }
            m_iLastCounterLoopPlayedIndex = random;
            
            // Same no-repeat pick for the small-pay sound variants.
            random = 0;
            if (m_iNumberOfSmallPaySounds > 1)
            {
                random = Random.Range (0, m_iNumberOfSmallPaySounds);
                while (random == m_iLastSmallPayPlayedIndex)
                {
                    random = Random.Range (0, m_iNumberOfSmallPaySounds);
                }
            }
            m_iLastSmallPayPlayedIndex = random;
            
            ClearWinningLines ();
            ResetSpinBasedVariables ();
            SetAllSymbolsState (SymbolStates.IDLE);
            
            m_pSlotCounterLoop.Stop ();
            if(m_pIPM3rdTrigRamp.IsPlaying())
            {
                m_pIPM3rdTrigRamp.SetFadeOut(250f);
            }
            if(m_pIPM4thTrigSiren.IsPlaying())
            {
                m_pIPM4thTrigSiren.SetFadeOut(250f);
            }
            if(m_pSampleSmallPay.IsPlaying())
            {
                 m_pSampleSmallPay.SetFadeOut(250f);
            }
            // The big-win sprite plays tiles 0 to 8 backwards here, while RenderGameOverlay keeps
            // looping tiles 9 to 38 while the big win shows. Clearing bShowingBigWin next lets
            // RenderGameOverlay keep drawing this reverse animation until its actions complete.
            if(bShowingBigWin)
            {
                MoolahBigWinSprite.ClearActionsQueue();
                MoolahBigWinSprite.QueueBackwardsTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 8, 16f);// Play OutAnim
                
            }
            
            bShowingBigWin = false;
            if(m_pSampleWinningWild.IsPlaying())
            {
                m_pSampleWinningWild.SetFadeOut(250f);
            }
            
            if(m_pSampleWinningSymbol.IsPlaying())
            {
                m_pSampleWinningSymbol.SetFadeOut(250f);
            }
            
            if(bigWinSound.IsPlaying())
            {
                bigWinSound.SetFadeOut(250f);
            }
            // Free spins cycle through the winning paylines twice as fast: 1000 ms per line
            // against 2000 ms in the base game.
            if(m_bDoingFreeSpins)
            {
                m_fPaylineCycleRate = 1000f;
            }
            else
            {
                m_fPaylineCycleRate = 2000f;
            }
            
            
            // Each alien cow sprite goes back to its own fixed start tile. RenderGameOverlay then
            // keeps it attached to its ship.
            m_pAlienCowSprite[0].SetCurrentTile(0);
            m_pAlienCowSprite[1].SetCurrentTile(44);
            m_pAlienCowSprite[2].SetCurrentTile(91);
            m_pAlienCowSprite[3].SetCurrentTile(163);
            m_pAlienCowSprite[4].SetCurrentTile(203);
            
            // Setting fade to zero hides every cow and jackpot overlay cell.
            // RenderSymbolOverlayLayer still updates and draws them, so they show again only when
            // something fades them back in.
            for(int i = 0; i < 5; i ++)
            {
                for(int j = 0; j < 3; j ++)
                {
                    m_pCowAnimationSprites[i,j].SetFadeLevel(0f);
                    m_pJackpotAnimationSprites[i,j].SetFadeLevel(0f);
                }
            }
            
            // Cascade sprites get a fade queued 400 ms from now. Until it completes their actions
            // are pending, so SetCaseButtonsEnabled keeps the bet buttons locked. Insta-spins skip
            // this step.
            if(!bInstaSpinsEnabled)
            {
                for(int i = 0; i < 5; i ++)
                {
                    for(int j = 0; j < 3; j ++)
                    {
                        m_pCascadeSymbolSprite[i,j].QueueFade(PhantomUtil.PhantomGetTimeMS()+400f, 1f, 0f, 1f);
                    }
                }
            }
            
            if(m_bDoingFreeSpins)
            {
                m_pFreeSpinPlaysRemainSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, PLANET_MOOLAH_SYMBOL_WILD_A,16f);
            }
            
            // Resets the cascade chain count so each spin starts counting collapses from zero.
            iConsecutiveCollapse = 0;
            
            
        }

        /// <summary>
        /// Runs every frame. Draw order sets layering: each sprite drawn later in this method
        /// appears on top of those drawn before it. The method also ends bang-up loops and runs the
        /// big-win sequence and its timed sound changes.
        /// </summary>
        public override void RenderGameOverlay ()
        {
            RenderSkittles ();
            
            skittleRenderer.SetDrawRectOffsetL (0f, 0.0575f);
            skittleRenderer.SetDrawRectOffsetR (0f, 0.0575f);
            
            // The anticipation animation is centred on row 2 of whichever reel anticipationReel
            // names.
            if (bDoingAnticipation)
            {
                anticipationAnimatingTileMap.Update();
                anticipationAnimatingTileMap.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(anticipationReel, 2, m_eSlotType));
            }
            
            playButtonParticleSprite.Update ();
            playButtonParticleSprite.Draw ();
            
            int i = 0;
            int j;
            
            // Each reel has four beam sprites and three sprites for each character type. All of
            // them are updated and drawn every frame whatever their state.
            for (i = 0; i < 5; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    m_pBeamSprite[i, j].Update ();
                    m_pBeamSprite[i, j].Draw ();
                }
                for (j = 0; j < 3; j++)
                {
                    m_pCowsUpSprite[i, j].Update ();
                    m_pCowsUpSprite[i, j].Draw ();
                    m_pDogAndGalUpSprite[i, j].Update ();
                    m_pDogAndGalUpSprite[i, j].Draw ();
                    m_pGuyUpSprite[i, j].Update ();
                    m_pGuyUpSprite[i, j].Draw ();
                    m_pOldLadyUpSprite[i, j].Update ();
                    m_pOldLadyUpSprite[i, j].Draw ();
                    m_pOldManUpSprite[i, j].Update ();
                    m_pOldManUpSprite[i, j].Draw ();
                }
            }
            for (i = 0; i < 5; i++)
            {
                m_pCowShipSprite[i].Update ();
                m_pCowShipSprite[i].Draw ();
                
                // The bobbing cycle is refilled for all five ships when ship 0's queue runs dry,
                // so the ships stay in step. Even reels go from .12013889 up to .12708333 over
                // 1000 ms, then to .10902778 over 2000 ms, then back to .12013889 over 1000 ms.
                // Odd reels move in the opposite direction on the same timing, so each 4000 ms
                // cycle ends where it began.
                if (m_pCowShipSprite[0].ActionsQueueEmpty ())
                {
                    m_pCowShipSprite[0].QueueMove (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .12013889f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .12708333f), 1000f);
                    m_pCowShipSprite[1].QueueMove (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .11597222f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .10902778f), 1000f);
                    m_pCowShipSprite[2].QueueMove (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .12013889f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .12708333f), 1000f);
                    m_pCowShipSprite[3].QueueMove (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .11597222f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .10902778f), 1000f);
                    m_pCowShipSprite[4].QueueMove (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .12013889f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .12708333f), 1000f);
                    
                    m_pCowShipSprite[0].QueueMove (PhantomUtil.PhantomGetTimeMS () + 1000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .12708333f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .10902778f), 2000f);
                    m_pCowShipSprite[1].QueueMove (PhantomUtil.PhantomGetTimeMS () + 1000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .10902778f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .12708333f), 2000f);
                    m_pCowShipSprite[2].QueueMove (PhantomUtil.PhantomGetTimeMS () + 1000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .12708333f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .10902778f), 2000f);
                    m_pCowShipSprite[3].QueueMove (PhantomUtil.PhantomGetTimeMS () + 1000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .10902778f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .12708333f), 2000f);
                    m_pCowShipSprite[4].QueueMove (PhantomUtil.PhantomGetTimeMS () + 1000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .12708333f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .10902778f), 2000f);
                    
                    m_pCowShipSprite[0].QueueMove (PhantomUtil.PhantomGetTimeMS () + 3000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .10902778f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (0, 0, m_eSlotType).x, .12013889f), 1000f);
                    m_pCowShipSprite[1].QueueMove (PhantomUtil.PhantomGetTimeMS () + 3000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .12708333f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (1, 0, m_eSlotType).x, .11597222f), 1000f);
                    m_pCowShipSprite[2].QueueMove (PhantomUtil.PhantomGetTimeMS () + 3000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .10902778f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (2, 0, m_eSlotType).x, .12013889f), 1000f);
                    m_pCowShipSprite[3].QueueMove (PhantomUtil.PhantomGetTimeMS () + 3000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .12708333f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (3, 0, m_eSlotType).x, .11597222f), 1000f);
                    m_pCowShipSprite[4].QueueMove (PhantomUtil.PhantomGetTimeMS () + 3000f, new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .10902778f), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (4, 0, m_eSlotType).x, .12013889f), 1000f);
                }
                
                // Attaches the alien cow to its ship each frame, using the ship's x and its y
                // offset by .044444446. The cow follows the bobbing without having moves of its
                // own queued.
                m_pAlienCowSprite[i].SetMidPosition (m_pCowShipSprite[i].GetMidPosition ().x, m_pCowShipSprite[i].GetMidPosition ().y - .044444446f);
                m_pAlienCowSprite[i].Update ();
                m_pAlienCowSprite[i].Draw ();
            }
            
            for (i = 0; i < 5; i++)
            {
                
                m_pLaserBlastSprite[i, 0].Update ();
                m_pLaserBlastSprite[i, 1].Update ();
                m_pLaserBlastSprite[i, 2].Update ();
                
                // Laser blasts are always updated, but a blast is drawn only while it still has
                // actions pending. Once its queued animation finishes it disappears.
                if (!m_pLaserBlastSprite[i, 0].ActionsComplete ())
                {
                    m_pLaserBlastSprite[i, 0].Draw ();
                }
                if (!m_pLaserBlastSprite[i, 1].ActionsComplete ())
                {
                    m_pLaserBlastSprite[i, 1].Draw ();
                }
                if (!m_pLaserBlastSprite[i, 2].ActionsComplete ())
                {
                    m_pLaserBlastSprite[i, 2].Draw ();
                }
                
            }
            
            for (i = 0; i < 3; i++)
            {
                
                m_pGreenLaserSprite[i].Update ();
                m_pPurpleLaserSprite[i].Update ();
                m_pYellowLaserSprite[i].Update ();
                m_pRedLaserSprite[i].Update ();
                m_pBlueLaserSprite[i].Update ();
                
                m_pGreenLaserSprite[i].Draw ();
                m_pPurpleLaserSprite[i].Draw ();
                m_pYellowLaserSprite[i].Draw ();
                m_pRedLaserSprite[i].Draw ();
                m_pBlueLaserSprite[i].Draw ();
            }
            
            m_pFreeSpinPlaysRemainSprite.Update ();
            m_pFreeSpinPlaysRemainSprite.Draw ();
            
            // The plays-left number is rebuilt from m_iNumberOfFreeSpins each frame and copies the
            // fade level of the free-spin counter sprite, so it fades in and out with that sprite.
            m_pPlaysLeftTextSprite.SetText (m_iNumberOfFreeSpins.ToString ());
            m_pPlaysLeftTextSprite.SetFadeLevel (m_pFreeSpinPlaysRemainSprite.GetFadeLevel ());
            m_pPlaysLeftTextSprite.Update ();
            m_pPlaysLeftTextSprite.Draw ();
            
            
            m_pTransitionButtonSprite.Update ();
            m_pTransitionButtonSprite.Draw ();
            
            
            
            m_pSymbolDarkenSprite.Update ();
            
            // The darkening layer and the "x" text show only while the bonus-credits font sprite
            // is fully faded in. The "x" sprite is created again every frame at a fixed position
            // and scale.
            if(m_pBonusCreditsWonFontSprite.GetFadeLevel() == 1f)
            {
                m_pSymbolDarkenSprite.Draw ();
                
                PhantomSprite tm = new PhantomSprite(string.Empty, m_pBonusCreditsWonFont);
                tm.SetText("x");
                tm.SetScale(.8f);
                tm.SetMidPosition(.5f,.32222223f);
                tm.Update();
                tm.Draw();
            }
            
            m_pBonusCreditsWonFontSprite.Update ();
            m_pBonusCreditsWonFontSprite.Draw ();
            
            // When the countup reaches zero, any bang-up loop still playing is stopped and its
            // closing stinger plays. The loop is no longer playing on later frames, so each
            // stinger plays once per countup.
            if (m_i64CreditsToPayout == 0)
            {
                if (m_pNewBangupLoop.IsPlaying ())
                {
                    m_pNewBangupLoop.Stop ();
                    m_pNewBangupStinger.Play ();
                }
                if (m_pBonusBangupLoop.IsPlaying ())
                {
                    m_pBonusBangupLoop.Stop ();
                    m_pBonusBangupStinger.Play ();
                }
            }
            
            
            if (bShowingBigWin)
            {
                // Whenever one of the big-win animations finishes, it is queued again, so both
                // keep looping while bShowingBigWin stays true.
                if (MoolahBigWinSprite.ActionsComplete ())
                {
                    MoolahBigWinSprite.QueueTileMapAnimation (PhantomUtil.PhantomGetTimeMS (), 9, 38, 16f);
                }
                if (MoolahBigWinCashSprite.ActionsComplete ())
                {
                    MoolahBigWinCashSprite.QueueTileMapAnimation (PhantomUtil.PhantomGetTimeMS (), 0, 38, 16f);
                }
                
                MoolahBigWinSprite.Update ();
                MoolahBigWinCashSprite.Update ();
                
                MoolahBigWinSprite.Draw ();
                
                // The cash animation is clipped to a fixed rectangle, so it is cut off at the
                // rectangle's edges. The clip is removed straight after so later drawing is not
                // clipped.
                DrawUtils.SetClipRect (new PhantomRect (.18359375f, .016666668f, .6328125f, .8333333f));
                MoolahBigWinCashSprite.Draw ();
                DrawUtils.UnSetClipRect ();
                
                // The win amount is formatted as credits or as money, following
                // CONFIG_usingCredits.
                string creditString = PhantomSlotUtil.GetCreditsString (m_iWinAmount, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
                bigWinText.SetText (creditString);
                bigWinText.Draw (null);
                
                // Seven seconds after the big win starts, payout music fades in over 500 ms.
                // bigWinSoundDone stops this from firing again on later frames.
                if (!bigWinSoundDone && PhantomUtil.PhantomGetTimeMS () - bigWinTimer >= 7000)
                {
                    bigWinSoundDone = true;
                    
                    payoutMusic.SetFadeIn (500);
                }
            }
            // After PreSpinCleanUp clears bShowingBigWin, this branch keeps the reverse exit
            // animation running and visible until it completes.
            if (!bShowingBigWin && !MoolahBigWinSprite.ActionsComplete ())
            {
                MoolahBigWinSprite.Update ();
                MoolahBigWinSprite.Draw ();
            }
            // Runs only when 8 s have passed since bigWinTimer, the big-win sound is still playing
            // and bigWinSoundDone is not yet set. It then fades in the base-game or bonus bang-up
            // loop, depending on free spins.
            if (bShowingBigWin && bigWinTimer + 8000 < PhantomUtil.PhantomGetTimeMS () && bigWinSound.IsPlaying () && !bigWinSoundDone)
            {
                bigWinSoundDone = true;
                
                if (!m_bDoingFreeSpins)
                {
                    m_pNewBangupLoop.SetFadeIn (250);
                }
                else
                {
                    m_pBonusBangupLoop.SetFadeIn (250);
                }
            }
        }

        /// <summary>
        /// State 2 of m_iMaxRepeatPlayState means SetCaseButtonsEnabled shows the repeat-bet
        /// button. The particle effect on the play button restarts here.
        /// </summary>
        public override void DoPlayRepeatBet ()
        {
            base.DoPlayRepeatBet ();
            
            m_iMaxRepeatPlayState = 2;
            playButtonParticleSprite.QueueStartAnimation (PhantomUtil.PhantomGetTimeMS ());
            
        }

        /// <summary>
        /// Max bet also moves the buttons to state 2, so after either action only repeat-bet is
        /// shown.
        /// </summary>
        public override void DoMaxBet ()
        {
            base.DoMaxBet ();
            
            m_iMaxRepeatPlayState = 2;
            playButtonParticleSprite.QueueStartAnimation (PhantomUtil.PhantomGetTimeMS ());
            
        }

        /// <summary>
        /// Handles the transition button only for bonus 0. The button must be on tile 0 or 3 and
        /// fully faded in. While it waits, it swaps between tiles 0 and 3 each time a 500 ms dummy
        /// action finishes, which makes it blink.
        /// </summary>
        public override void HandleBonusInput ()
        {
            if (GetCurrentBonusID () == 0)
            {
                if(m_pTransitionButtonSprite.GetCurrentTile() == 0 || m_pTransitionButtonSprite.GetCurrentTile() == 3)
                {
                    
                    if (m_pTransitionButtonSprite.GetFadeLevel () == 1d)
                    {
                        if(m_pTransitionButtonSprite.ActionsComplete())
                        {
                            if(m_pTransitionButtonSprite.GetCurrentTile() == 0)
                            {
                                m_pTransitionButtonSprite.SetCurrentTile(3);
                                m_pTransitionButtonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (),500f);
                            }
                            else
                            {
                                m_pTransitionButtonSprite.SetCurrentTile(0);
                                m_pTransitionButtonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (),500f);
                            }
                        }
                        
                        // A release of the left mouse button starts free spins. It hides all eight
                        // bonus meter tiles and swaps the bonus loop for the button sound. It
                        // plays the button's tile 0 to 4 animation and fades the button and
                        // trigger text out, then fades the free-spin counter in after 312.5 ms.
                        // Once the animation moves the tile off 0 and 3, this branch stops
                        // responding.
                        if (Input.GetMouseButtonUp (0))
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                m_pBonusMeterTilesSprite[i].ClearActionsQueue();
                                m_pBonusMeterTilesSprite[i].SetFadeLevel(0f);
                            }
                            
                            m_pBonusTimpLoop.Stop();
                            m_pInvadersButton2.Play();
                            
                            m_pTransitionButtonSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS (),0,4,16f);
                            m_pFreeSpinPlaysRemainSprite.QueueFade(PhantomUtil.PhantomGetTimeMS ()+312.5f, 0f,1f,1000f);
                            m_pBonusTriggerFontSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 0f, 250);
                            m_pTransitionButtonSprite.QueueFade (PhantomUtil.PhantomGetTimeMS (), 1f, 0f, 1000f);
                            // CheckPayoutStatus runs right after the transition is queued, while
                            // the fades are still playing.
                            CheckPayoutStatus ();
                        }
                    
                    }
                }
            }
        }

        /// <summary>
        /// Any of the six base-game and free-spin wild constants counts as wild. Every other symbol
        /// type returns false.
        /// </summary>
        public override bool SymbolIsWild (int symbolType)
        {
            if (symbolType == PLANET_MOOLAH_SYMBOL_WILD_A || symbolType == PLANET_MOOLAH_SYMBOL_WILD_B || symbolType == PLANET_MOOLAH_SYMBOL_WILD_C)
            {
                return true;
            }
            if (symbolType == PLANET_MOOLAH_SYMBOL_FS_WILD_A || symbolType == PLANET_MOOLAH_SYMBOL_FS_WILD_B || symbolType == PLANET_MOOLAH_SYMBOL_FS_WILD_C)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Only symbol types 0 and 16 count as jackpots.
        /// </summary>
        public bool SymbolIsJackpot(int symbolType)
        {
            if (symbolType == 0 || symbolType == 16)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// m_iMaxRepeatPlayState picks which one of max-bet (0), play (1) or repeat-bet (2) is
        /// visible, and only that button gets bEnabled. A value outside 0 to 2 leaves all three as
        /// they were.
        /// </summary>
        protected override void SetCaseButtonsEnabled (bool bEnabled)
        {
            if (m_iMaxRepeatPlayState == 0)
            {
                obderelMaxBetButton.SetEnabled (bEnabled);
                obderelMaxBetButton.SetVisible (true);
                
                obderelRepeatBetButton.SetEnabled (false);
                obderelRepeatBetButton.SetVisible (false);
                
                obderelPlayButton.SetEnabled (false);
                obderelPlayButton.SetVisible (false);
            }
            else if (m_iMaxRepeatPlayState == 1)
            {
                obderelMaxBetButton.SetEnabled (false);
                obderelMaxBetButton.SetVisible (false);
                
                obderelRepeatBetButton.SetEnabled (false);
                obderelRepeatBetButton.SetVisible (false);
                
                obderelPlayButton.SetEnabled (bEnabled);
                obderelPlayButton.SetVisible (true);
            }
            else if (m_iMaxRepeatPlayState == 2)
            {
                obderelMaxBetButton.SetEnabled (false);
                obderelMaxBetButton.SetVisible (false);
                
                obderelRepeatBetButton.SetEnabled (bEnabled);
                obderelRepeatBetButton.SetVisible (true);
                
                obderelPlayButton.SetEnabled (false);
                obderelPlayButton.SetVisible (false);
            }
            
            // If any cascade sprite still has actions pending, this overrides the state above. All
            // three buttons are disabled and only repeat-bet stays visible. This keeps new bets
            // blocked while symbols drop or fade after PreSpinCleanUp and HandleReelLandedEvent.
            bool collapse = false;
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (!m_pCascadeSymbolSprite[i, j].ActionsComplete ())
                    {
                        collapse = true;
                    }
                }
            }
            if (collapse)
            {
                obderelMaxBetButton.SetEnabled (false);
                obderelMaxBetButton.SetVisible (false);
                
                obderelRepeatBetButton.SetEnabled (false);
                obderelRepeatBetButton.SetVisible (true);
                
                obderelPlayButton.SetEnabled (false);
                obderelPlayButton.SetVisible (false);
            }
            
            // Cash-out also requires OkToFireCashOut. The line and credit adjusters follow only
            // the global input lock.
            collectButton.SetEnabled (!bInputDisabled && OkToFireCashOut ());
            linesPlayedMinusButton.SetEnabled (!bInputDisabled);
            linesPlayedPlusButton.SetEnabled (!bInputDisabled);
            creditsPerLineMinusButton.SetEnabled (!bInputDisabled);
            creditsPerLinePlusButton.SetEnabled (!bInputDisabled);
        }

        /// <summary>
        /// Extra dashboard clicks are handled only when CONFIG_ShowRetailDashboardButtons is set
        /// and no bonus is showing. Each click acts on release of the left button inside a fixed
        /// rectangle.
        /// </summary>
        public override void HandleInput ()
        {
            base.HandleInput ();
            
            if(!OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardButtons)
            {
                return;
            }
            
            if (m_eRenderState == RenderStates.SHOWING_NO_BONUS)
            {
                if (rHelpPageButtonRect.Contains (PhantomUtil.GetCurrentMouseCoord ()))
                {
                    // The help area moves to the next paychart only outside free spins and while
                    // cash-out is enabled. It then sets showingPaycharts, which blocks the max-bet
                    // area below. Nothing in this method clears that flag.
                    if (collectButton.GetEnabled () && !m_bDoingFreeSpins && Input.GetMouseButtonUp (0) && OkToShowOrChangePaychart ())
                    {
                        DoShowNextPaychart ();
                        showingPaycharts = true;
                    }
                }
                if (rMaxBetButtonRect.Contains (PhantomUtil.GetCurrentMouseCoord ()))
                {
                    if (Input.GetMouseButtonUp (0) && !showingPaycharts && OkToFireMaxBet ())
                    {
                        FireAction (SlotActions.MAX_BET);
                    }
                }
            }
        }

        /// <summary>
        /// When a reel lands, its three cascade sprites lose their queued actions and become fully
        /// opaque. Sprite j shows the tile from GetCascadeSymbolTile for row j+1. With insta-spins
        /// they are placed straight onto rows 1 to 3. Otherwise they start stacked above the reels,
        /// 0.25 apart at -.65, -.4 and -.15, and then move down onto rows 1 to 3.
        /// </summary>
        public override void HandleReelLandedEvent (int reel, int row)
        {
            base.HandleReelLandedEvent (reel, row);

            m_pCascadeSymbolSprite[reel, 0].ClearActionsQueue ();
            m_pCascadeSymbolSprite[reel, 1].ClearActionsQueue ();
            m_pCascadeSymbolSprite[reel, 2].ClearActionsQueue ();
            
            m_pCascadeSymbolSprite[reel, 0].SetFadeLevel (1f);
            m_pCascadeSymbolSprite[reel, 1].SetFadeLevel (1f);
            m_pCascadeSymbolSprite[reel, 2].SetFadeLevel (1f);

            if (!bInstaSpinsEnabled)
            {
                // All three start x positions come from row 0 of this reel. The moves below keep
                // the same reel column.
                m_pCascadeSymbolSprite[reel, 0].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 0, m_eSlotType).x, -.65f);
                m_pCascadeSymbolSprite[reel, 1].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 0, m_eSlotType).x, -.4f);
                m_pCascadeSymbolSprite[reel, 2].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 0, m_eSlotType).x, -.15f);
            }
            else
            {
                m_pCascadeSymbolSprite[reel, 0].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 1, m_eSlotType));
                m_pCascadeSymbolSprite[reel, 1].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 2, m_eSlotType));
                m_pCascadeSymbolSprite[reel, 2].SetMidPosition (SlotUtilityFunctions.GetSymbolMidPosition (reel, 3, m_eSlotType));
            }

            m_pCascadeSymbolSprite[reel, 0].SetCurrentTile (GetCascadeSymbolTile (reel, 1));
            m_pCascadeSymbolSprite[reel, 1].SetCurrentTile (GetCascadeSymbolTile (reel, 2));
            m_pCascadeSymbolSprite[reel, 2].SetCurrentTile (GetCascadeSymbolTile (reel, 3));
            
            // The drop speed is 1.35 in the base game and 1.55 during free spins, so cascades land
            // faster in free spins. Until the moves end, SetCaseButtonsEnabled keeps the buttons
            // locked.
            if(!m_bDoingFreeSpins)
            {
                if (!bInstaSpinsEnabled)
                {
                    m_pCascadeSymbolSprite[reel, 0].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 1, m_eSlotType).y), 1.35f);
                    m_pCascadeSymbolSprite[reel, 1].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 2, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 2, m_eSlotType).y), 1.35f);
                    m_pCascadeSymbolSprite[reel, 2].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 3, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 3, m_eSlotType).y), 1.35f);
                }
            }
            else
            {
                if (!bInstaSpinsEnabled)
                {
                    m_pCascadeSymbolSprite[reel, 0].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 1, m_eSlotType).y), 1.55f);
                    m_pCascadeSymbolSprite[reel, 1].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 2, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 2, m_eSlotType).y), 1.55f);
                    m_pCascadeSymbolSprite[reel, 2].QueueMoveAtSpeed (PhantomUtil.PhantomGetTimeMS (), new PhantomPoint (SlotUtilityFunctions.GetSymbolMidPosition (reel, 3, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition (reel, 3, m_eSlotType).y), 1.55f);
                }
            }
        }
        
        /// <summary>
        /// Checks the symbol image at the cell against the same six wild constants as SymbolIsWild.
        /// </summary>
        public bool isACow(int reel, int row)
        {
            return (GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_WILD_A ||
            GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_WILD_B ||
            GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_WILD_C ||
            GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_FS_WILD_A ||
            GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_FS_WILD_B ||
            GetSymbolImageIndex (reel, row) == PLANET_MOOLAH_SYMBOL_FS_WILD_C);
        }
        
        /// <summary>
        /// Checks the image index at the cell against 0 and 16, the same values SymbolIsJackpot
        /// tests.
        /// </summary>
        public bool isAJackpot(int reel, int row)
        {
            return (GetSymbolImageIndex (reel, row) == 0 || 
            GetSymbolImageIndex (reel, row) == 16);
        }

        /// <summary>
        /// Marks the spin as paid, runs the requested payline and scatter payouts, and only then
        /// reads GetTotalWinAmount, so the big-win check includes this spin's payouts.
        /// </summary>
        public override void SetSlotToPayout (bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
        {
            m_bPaidOutThisSpin = true;
            m_bDoingSkillStop = false;
            
            if (bDoPaylinePayouts)
            {
                DoPaylinePayouts ();
            }
            
            if (bDoScatterPayouts)
            {
                SetScatterPayout ();
            }
            
            // A big win needs a total above 25 times the bet per line times the paylines bet. With
            // 2 per line on 20 lines the limit is 1000, so a win of 1000 is not a big win but 1001
            // is. It starts the looping animation, the big-win sound and the timer that
            // RenderGameOverlay checks at 7 s and 8 s.
            if (GetTotalWinAmount () > (25L * m_iBetPerLine * m_iPaylinesBetCount))
            {
                bShowingBigWin = true;
                MoolahBigWinSprite.QueueTileMapAnimation (PhantomUtil.PhantomGetTimeMS (), 0, 38, 16f);
                bigWinSound.Play ();
                bigWinTimer = PhantomUtil.PhantomGetTimeMS ();
                bigWinSoundDone = false;
            }
            
            // A negative winning-line index is set to 0 before broadcasting, so the first winning
            // line is shown.
            if ((GetTotalWinAmount () > 0 || currentWinningLines.Size () > 0))
            {
                if (m_iCurrentWinningLineIndex < 0)
                {
                    m_iCurrentWinningLineIndex = 0;
                }
                SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (currentWinningLines, m_iCurrentWinningLineIndex, false));
            }
            
            // The countup starts last, after the win total and the big-win state have been set.
            StartCountup ();
        }

        /// <summary>
        /// Draws the 5 by 3 cow overlays and then the jackpot overlays. Jackpot sprites therefore
        /// appear above cow sprites in the same cell. PreSpinCleanUp resets the fade level of both
        /// to zero.
        /// </summary>
        public override void RenderSymbolOverlayLayer ()
        {
            int i = 0, j = 0;
            
            for(i = 0; i < 5; i++)
            {
                for(j = 0; j < 3; j++)
                {
                    m_pCowAnimationSprites[i,j].Update();
                    m_pCowAnimationSprites[i,j].Draw();
                }
            }
            
            for(i = 0; i < 5; i++)
            {
                for(j = 0; j < 3; j++)
                {
                    m_pJackpotAnimationSprites[i,j].Update();
                    m_pJackpotAnimationSprites[i,j].Draw();
                }
            }
        }
    }
}
