/*
 * Drives the reel phase of one slot game, a partial class over a five-reel base game whose
 * overrides run each frame. UpdateSpinningReelsState watches the five reels and, during bonus ID
 * 1, stretches the stop of flagged respin reels; once none spin it switches to SHOWING_PAYOUTS.
 * UpdateFreeSpinsTriggeredState holds the trigger display for the time set on the newest bonus
 * entry, then starts free spins. InitRespinReelProbs loads separate reel strips, HandleInput
 * starts the bonus ID 3 slide-out on a click, and the render methods draw overlay sprites and
 * dashboard text from m_bDoingFreeSpins, m_bDoingRespinBonus and m_eGameState.
 */
namespace RENNOTIA.Foundation.Slot.BrazilianBeauty
{
    using System;
    using UnityEngine;


    public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame
    {
        public override void UpdateSpinningReelsState()
        {
            // The spin check is taken once, before any slowdown is scheduled below, so a reel
            // given a slowdown this frame still counts as spinning until a later frame.
            int index = 0;
            bool bAnyReelSpinning = false;
            for (index = 0; index < 5; index++)
            {
                if (slotReels[index].IsSpinning())
                {
                    bAnyReelSpinning = true;
                }
            }
            // Runs once every reel has stopped: it clears the message line and fades out the spin
            // music.
            if (!bAnyReelSpinning)
            {
                SetMessageText(string.Empty, new PhantomColor(1f, 1f, 1f, 1f));
                spinMusic.SetFadeOut(100f);
            }
            // RESPIN SYMBOL
            if (GetCurrentBonusID() == 1)
            {
                // A reel gets a slowdown only if it is still spinning, is flagged in
                // bRespinThisReel, may stop, is within 100 ms of its end time and is not already
                // slowing. Example: end time 10000, now 9950; 10000 - 100 = 9900 < 9950, so a 1500
                // ms slowdown starts and the end time moves to 11450.
                for (index = 4; index >= 0; index--)
                {
                    if ((slotReels[index].IsSpinning() && bRespinThisReel[index]) && (slotReels[index].bOKToStopSpinning && (slotReels[index].fReelSpinEndTime - 100f < PhantomUtil.PhantomGetTimeMS())) && !slotReels[index].bDoingReelSlowDown)
                    {
                        // Setting bDoingReelSlowDown first makes the last test fail on later
                        // frames, so the end time is pushed back only once per stop.
                        slotReels[index].bDoingReelSlowDown = true;
                        slotReels[index].fReelSlowDownDuration = 1500f;
                        slotReels[index].fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
                        slotReels[index].fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + 1500f;
                    }
                }
            }
            // With all reels stopped the game moves to SHOWING_PAYOUTS and clears old winning
            // lines; under bonus ID 1 CheckPayoutStatus is skipped.
            if (!bAnyReelSpinning)
            {
                StopStoryboardMusic();
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                ClearWinningLines();
                if (m_bDoingFreeSpins && !FreeSpinsRemain()) { }
                if (GetCurrentBonusID() != 1)
                {
                    CheckPayoutStatus();
                }
            }
        }


        /// <summary>
        /// Waits until the time since m_fStateUpdateTimer passes fTimeToShowTriggered of the last
        /// bonus stack entry, then switches to payouts with free spins on, sets symbols idle,
        /// clears old lines, starts free spin music, broadcasts SlotEventFreeSpinsStarted and
        /// restarts both timers from now. Example: timer 20000 and show time 3000 switch at the
        /// first frame after 23000.
        /// </summary>
        public override void UpdateFreeSpinsTriggeredState()
        {
            if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > m_CurrentBonusStack.Last().fTimeToShowTriggered)
            {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                m_bDoingFreeSpins = true;

                SetAllSymbolsState(SymbolStates.IDLE);
                ClearWinningLines();
                StartFreeSpinMusic();
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }


        /// <summary>
        /// Draws the reel screen by calling each layer method once, in the order listed, from the
        /// reel plate and case art through symbols, paylines and text up to the game overlay.
        /// </summary>
        public void RenderReelStuff()
        {
            RenderReelPlateLayer();
            RenderCaseDenomination();
            RenderGameLogoAndInfoBanners();
            RenderSlotCaseButtons();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSavedSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderSkittles();
            RenderGameOverlay();
        }


        /// <summary>
        /// Counts wild entries among the payline symbols and maps the count to a multiplier: one
        /// wild gives 3, two give 9, and any other count, zero or three and up, gives 1. Example: a
        /// line reading wild, A, wild, A, B has two wilds and returns 9. winningSymbolCount plays
        /// no part in the result.
        /// </summary>
        public override int GetWildMultiplier(PhantomArrayList<int> paylineSymbols, int winningSymbolCount)
        {
            int wildCount = 0;

            for (int index = 0; index < paylineSymbols.Size(); index++)
            {
                if (paylineSymbols[index] == GetWildSymbol())
                {
                    wildCount++;
                }
            }

            if (wildCount == 2)
            {
                return 9;
            }
            else if (wildCount == 1)
            {
                return 3;
            }
            else
            {
                return 1;
            }
        }


        /// <summary>
        /// The rect control is updated every frame, before the respin loop reads its mid y as a
        /// clip edge.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            this.pRespinOverlayRectControl.Update();
            // During free spins the five landing sprites and the bonus sprite are updated and
            // drawn.
            if (m_bDoingFreeSpins)
            {
                for (int index = 0; index < 5; index++)
                {
                    m_pBeautyLandSprite[index].Update();
                    m_pBeautyLandSprite[index].Draw();
                }
                m_pBonusBeautySprite.Update();
                m_pBonusBeautySprite.Draw();
            }
            // RESPIN SYMBOL
            if (m_bDoingRespinBonus)
            {
                // Each reel has three overlay cells, and each cell is drawn under its own clip
                // rect, which is cleared right after so it does not cut off later draws.
                for (int reel = 0; reel < 5; reel++)
                {
                    for (int index2 = 0; index2 < 3; index2++)
                    {
                        // A reel flagged for respin takes the fourth clip value from the rect
                        // control's mid y, so that clip edge follows the control as it moves;
                        // other reels use a fixed 0.5472222.
                        if (bRespinThisReel[reel])
                        {
                            DrawUtils.SetClipRect(new PhantomRect(0.21875f, 0.13055556f, 0.5640625f, pRespinOverlayRectControl.GetMidPosition().y));
                        }
                        else
                        {
                            DrawUtils.SetClipRect(new PhantomRect(0.21875f, 0.13055556f, 0.5640625f, 0.5472222f));
                        }
                        m_pRespinOverlay[reel, index2].Update();
                        m_pRespinOverlay[reel, index2].Draw();
                        DrawUtils.UnSetClipRect();
                    }
                    m_pRespinFireSprite[reel].Update();
                    m_pRespinFireSprite[reel].Draw();
                }
            }
            // Flame sprites are updated and drawn every frame for all five reels, in every mode.
            for (int reel = 0; reel < 5; reel++)
            {
                m_pSunGodFlameSprite[reel].Update();
                m_pSunGodFlameSprite[reel].Draw();
            }
            for (int index3 = 0; index3 < 5; index3++)
            {
                m_pSymbolLandSprite[index3].Update();
                m_pSymbolLandSprite[index3].Draw();
                // When a landing sprite has finished its queued actions, is still visible and its
                // tilemap is no longer animating, its fade is set to 0 so the finished effect is
                // no longer shown.
                if (((m_pSymbolLandSprite[index3].ActionsComplete() && (m_pSymbolLandSprite[index3].GetFadeLevel() > 0f)) && !m_pSymbolLandAnimTilemap[index3].IsAnimating()))
                {
                    m_pSymbolLandSprite[index3].SetFadeLevel(0f);
                }
            }
        }


        /// <summary>
        /// Runs the base clean-up first, then resets this game's flag, hides the five-of-a-kind
        /// sprite and, during free spins, stops and hides the five landing sprites left from the
        /// previous spin.
        /// </summary>
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            // A new spin clears the flag set on the way out of free spins, so that only the
            // restored reels of that round are kept from triggering the respin bonus again.
            bDoneFreeSpins = false;
            this.fiveOfAKindSprite.SetVisible(false);
            if (m_bDoingFreeSpins)
            {
                for (int index = 0; index < 5; index++)
                {
                    m_pBeautyLandSprite[index].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                    m_pBeautyLandSprite[index].SetFadeLevel(0f);
                }
            }
        }


        /// <summary>
        /// Loads a separate strip into each of the five reels and puts each reel at a random stop.
        /// Only the second and fourth strips hold wild entries, so a payline taking one symbol per
        /// reel can show at most two wilds from these strips, the largest count GetWildMultiplier
        /// scales.
        /// </summary>
        public void InitRespinReelProbs()
        {
            int[] array = new int[] 
            {
                BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE,
                BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER
            };
            int[] array2 = new int[]
            {
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_WILD,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_WILD, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY
            };
            int[] array3 = new int[]
            {
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE,
                BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE,
                BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE
            };
            int[] array4 = new int[]
            {
                BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_WILD, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_WILD, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY,
                BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS
            };
            int[] array5 = new int[]
            {
                BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO,
                BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS, BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS, BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS, BRAZILIAN_BEAUTY_SYMBOL_RS_CITY, BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS,
                BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE, BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY
            };
            // The length passed with each strip equals its array length (38, 38, 43, 41, 43);
            // changing a strip means changing both that length and the matching Random.Range
            // bound.
            this.slotReels[0].InitReelStrip(array, 38);
            // The int overload of Random.Range excludes its upper bound, so the start position is
            // 0 to 37 for a 38-entry strip.
            this.slotReels[0].SetReelPosition(UnityEngine.Random.Range(0, 38));
            this.slotReels[1].InitReelStrip(array2, 38);
            this.slotReels[1].SetReelPosition(UnityEngine.Random.Range(0, 38));
            this.slotReels[2].InitReelStrip(array3, 43);
            this.slotReels[2].SetReelPosition(UnityEngine.Random.Range(0, 43));
            this.slotReels[3].InitReelStrip(array4, 41);
            this.slotReels[3].SetReelPosition(UnityEngine.Random.Range(0, 41));
            this.slotReels[4].InitReelStrip(array5, 43);
            this.slotReels[4].SetReelPosition(UnityEngine.Random.Range(0, 43));
        }


        /// <summary>
        /// Base input runs first; the extra handling reacts only to a left button release while
        /// bonus ID 3 is active.
        /// </summary>
        public override void HandleInput()
        {
            base.HandleInput();
            if (Input.GetMouseButtonUp(0) && (GetCurrentBonusID() == 3))
            {
                // Both exact x checks must hold for the slide-out to start; once the slide has
                // carried the infill sprite away from 0.5, further clicks fail this check.
                if (m_pInfillSprite1.GetMidPosition().x == 0.5f)
                {
                    if (m_pLowerBarSprite.GetMidPosition().x == 1.1328125f)
                    {
                        m_pSampleBaseToFreeTransition.Play();
                        m_pSampleButtonPress.Play();
                        // Ends the respin bonus and hides the purple strip, fire message, announce
                        // sprite and all three number sprites before the slide starts.
                        m_bDoingRespinBonus = false;
                        m_pPurpleStripSprite.SetFadeLevel(0f);
                        m_pFSMessageFireSprite.SetFadeLevel(0f);
                        m_pFreeSpinAnnounceSprite.SetFadeLevel(0f);
                        m_pFreeSpinNumAnnounceSprite[0].SetFadeLevel(0f);
                        m_pFreeSpinNumAnnounceSprite[1].SetFadeLevel(0f);
                        m_pFreeSpinNumAnnounceSprite[2].SetFadeLevel(0f);
                        // The three layouts differ only in y positions; each snaps the upper bar,
                        // infill and award text to x 0.5, then queues an 800 ms move of the bar to
                        // x -0.1328125 and the other two to x 1.1328125, the same distance either
                        // side of 0.5.
                        if (CONFIG_transitionCompensatesForReelOffset)
                        {
                            if (CONFIG_usingJPSCFormat)
                            {
                                m_pUpperBarSprite.SetMidPosition(0.5f, 0.15069444f);
                                m_pInfillSprite1.SetMidPosition(0.5f, 0.48055556f);
                                m_pTopAwardTextSprite.SetMidPosition(0.5f, 0.5916667f);
                                m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(-0.1328125f, 0.15069444f), 800f);
                                m_pInfillSprite1.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.48055556f), 800f);
                                m_pTopAwardTextSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.5916667f), 800f);
                            }
                            else
                            {
                                m_pUpperBarSprite.SetMidPosition(0.5f, 0.15069444f);
                                m_pInfillSprite1.SetMidPosition(0.5f, 0.5076389f);
                                m_pTopAwardTextSprite.SetMidPosition(0.5f, 0.6513889f);
                                m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(-0.1328125f, 0.15069444f), 800f);
                                m_pInfillSprite1.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.5076389f), 800f);
                                m_pTopAwardTextSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.6513889f), 800f);
                            }
                        }
                        else
                        {
                            m_pUpperBarSprite.SetMidPosition(0.5f, 0.10069445f);
                            m_pInfillSprite1.SetMidPosition(0.5f, 0.4576389f);
                            m_pTopAwardTextSprite.SetMidPosition(0.5f, 0.6013889f);
                            m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(-0.1328125f, 0.10069445f), 800f);
                            m_pInfillSprite1.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.4576389f), 800f);
                            m_pTopAwardTextSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.6013889f), 800f);
                        }
                        m_pBonusStartButtonSprite.SetMidPosition(0.5f, 0.69166666f);
                        m_pInfillSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), m_pSampleSlideSFX);
                        m_pTopAwardTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 250f);
                        // The start button's queue is cleared before its tile animation to tile 29
                        // is queued, so earlier queued actions on it do not run; the 800 ms dummy
                        // action that follows lines up with the slide.
                        m_pBonusStartButtonSprite.ClearActionsQueue();
                        m_pBonusStartButtonSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), m_pBonusStartButtonSprite.GetCurrentTile(), 29, 16f);
                        m_pBonusStartButtonSprite.SetFadeLevel(1f);
                        m_pBonusStartButtonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 800f);
                        m_pLightingLoopSprite.SetFadeLevel(1f);
                        m_pLightingLoopSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                        m_pBonusTopMeterSprite.SetFadeLevel(1f);
                        m_pRemainingGirlCountSprite.SetCurrentTile(0);
                        m_pRemainingGirlCountSprite.SetFadeLevel(1f);
                        m_pCurrentPrizeTextSprite.SetFadeLevel(0f);
                        // The prize text starts hidden and fades in over 100 ms once the 800 ms
                        // slide is over, showing a zero credit amount at the current denomination
                        // and bet per line.
                        m_pCurrentPrizeTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 800f, 0f, 1f, 100f);
                        m_pCurrentPrizeTextSprite.SetText(PhantomSlotUtil.GetCreditsString(0L, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));
                        // Symbols and both skittle draw rects move down by 0.05 together, keeping
                        // them lined up for the bonus screen.
                        SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0f, 0.05f));
                        skittleRenderer.SetDrawRectOffsetL(0f, 0.05f);
                        skittleRenderer.SetDrawRectOffsetR(0f, 0.05f);
                    }
                }
            }
        }


        /// <summary>
        /// Draws the denomination outside free spins when drawDenom is set, chooses the message
        /// text from the game state, places it and draws the stroke and centre text.
        /// </summary>
        public override void RenderDashboardInformationText()
        {
            if (!m_bDoingFreeSpins && OBDERELFiveReelSlotGame.drawDenom)
            {
                if (OBDERELFiveReelSlotGame.denomFixedAtOneCent)
                {
                    largeOneCent.DrawMid(0.33046874f, 0.77708334f, (RenderTransform)null);
                }
                else
                {
                    // Searches the 17 denomination values for the current one and draws the atlas
                    // rects at the first match; with no match nothing is drawn.
                    for (int index = 0; index < 17; index++)
                    {
                        if (m_eCurrentDenomination == denomValues[index])
                        {
                            this.obderelAtlas.Draw(denomDrawRects[index], denomUVRects[index], (RenderTransform)null);
                            break;
                        }
                    }
                }
            }
            // The first matching case sets the text: winning line text needs SHOWING_PAYOUTS and
            // at least one line, both trigger states show the same bonus text, and free spins
            // outside those states show the bonus reels text.
            if (m_eGameState == GameStates.SHOWING_PAYOUTS && this.currentWinningLines.Size() >= 1)
            {
                // Reads the line at m_iCurrentWinningLineIndex, so that index must lie below
                // currentWinningLines.Size().
                this.SetMessageText(this.currentWinningLines[this.m_iCurrentWinningLineIndex].text, this.currentWinningLines[this.m_iCurrentWinningLineIndex].payboxColor);
            }
            else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
            {
                SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
            }
            else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
            {
                SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
            }
            else if ((m_eGameState == GameStates.SPINNING_REELS) && !m_bDoingFreeSpins)
            {
                SetMessageText("Good Luck!", new PhantomColor(1f, 1f, 1f, 1f));
            }
            else if (m_bDoingFreeSpins)
            {
                SetMessageText("Bonus Reels In Play", new PhantomColor(1f, 1f, 1f, 1f));
            }
            else
            {
                SetMessageText(string.Empty, new PhantomColor(1f, 1f, 1f, 1f));
            }
            // The message sits left of centre at 0.3 during free spins and centred at 0.5
            // otherwise, set each frame so it follows the mode.
            if (m_bDoingFreeSpins)
            {
                SetMessagePosition(0.3f, 0.795f);
            }
            else
            {
                SetMessagePosition(0.5f, 0.745f);
            }
            // The stroke text is drawn before the centre text.
            obderelMessageStrokeText.Draw(null);
            obderelMessageCenterText.Draw(null);
        }
    }
}
