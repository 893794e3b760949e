/*
 * Drives the spin cycle of a five-reel game with its own respin, free-spin and character bonus
 * features. SetAllReelsToSpin picks and starts reel stops, re-rolls them in some test modes, and
 * sets the pending-feature flags. UpdateOKToStopSpinningReels and DoSkillStop control when reels
 * may stop. Each landed reel then calls HandleReelLandedEvent, which queues hit animations and
 * sounds and winds down pending character features once reel 4 lands. PlayPayingOutSound sets the
 * length of the credit count-up, and the two paying-out updates move credits across in steps over
 * that time. Pay text and GetMultiplierForPayout read the same multiplier flags, so the text shows
 * the base win times the multiplier.
 */
namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty {
    /////////////////////////////////////////////////////////////////////////////
    /// class AliceMadTeaPartySlotGame                                             
    /////////////////////////////////////////////////////////////////////////////
    public partial class AliceMadTeaPartySlotGame : OBDERELFiveReelSlotGame 
    {
        /// <summary>
        /// Runs once per reel as it lands. The spin-start code also calls it directly for every
        /// reel when insta-spins skip the reel animation. Pending features, landed-reel counts and
        /// wild overlays all shape what is queued here.
        /// </summary>
        public override void HandleReelLandedEvent(int reel, int row)
        {
            base.HandleReelLandedEvent(reel, row);

            // Every animation below is queued relative to this one timestamp. The later offsets,
            // such as the reel bounce time or the 562.5 ms below, are measured from the moment the
            // reel landed.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (bSuperMadRespinEnabled)
            {
                HandleSuperMadRespinReelLanding(reel, row);
            }

            int i, j;

            // 1) if the reel has the bonus trigger symbol on it, play the bonus
            //    trigger animation
            bool bPlayBonusTriggerPropAnimation = false;
            if (!bGoingToTriggerSuperMadRespin && !bDoingSuperMadRespin)
            {
                if (reel == 0)
                {
                    bPlayBonusTriggerPropAnimation = true;
                }
                else if (iNumberOfBonusSymbolsLanded == 1 && reel == 2)
                {
                    bPlayBonusTriggerPropAnimation = true;
                }
                else if (iNumberOfBonusSymbolsLanded == 2 && reel == 4)
                {
                    bPlayBonusTriggerPropAnimation = true;
                }
            }

            // The count goes up at most once per reel, however many bonus symbols the reel shows.
            // Counting after the gate above keeps the gate working on earlier reels only.
            if (GetNumberOfActualSymbolsOnReel(reel, GetBonusSymbol(), false) > 0)
            {
                iNumberOfBonusSymbolsLanded++;
            }

            // A reel covered by a full-reel wild gets no hit animations and no reel-stop sound.
            if (!bAWFullReelWildLocations[reel])
            {
                // Only rows 1 to 3 are checked. Row 0 is skipped in the same way the symbol
                // counters below skip it.
                for (i = 1; i < 4; ++i)
                {
                    // Rows with a cat wild overlay are skipped. GetSymbolImageIndex would report
                    // them as wild anyway, so a symbol match would not hold there.
                    if (!bCatWildPositionTrackers[reel][i])
                    {
                        if (bPlayBonusTriggerPropAnimation)
                        {
                            // PlayHitAnimationForSymbol only animates when the row's image index
                            // equals the given type, so this call has no effect on rows that are
                            // not symbol 12.
                            PlayHitAnimationForSymbol(reel, i, 12);

                            // The count already includes this reel. Reel 0 with count 1, reel 2
                            // with count 2 and reel 4 with count 3 therefore mean every qualifying
                            // reel so far held the bonus symbol, and each step plays the next
                            // trigger sample.
                            if (reel == 0 && iNumberOfBonusSymbolsLanded == 1)
                            {
                                pSample_FSBonusTrigs[0].Play();
                            }
                            else if (reel == 2 && iNumberOfBonusSymbolsLanded == 2)
                            {
                                pSample_FSBonusTrigs[1].Play();
                            }
                            else if (reel == 4 && iNumberOfBonusSymbolsLanded == 3)
                            {
                                // On the third qualifying reel, a trigger sprite is placed on the
                                // row that GetSymbolRowOnReel reports for symbol 12 on each reel.
                                // These are faded in and animated after the reel bounce time,
                                // except during free spins, test free spins or insta-spins.
                                pSample_FSBonusTrigs[2].Play();

                                // start the ripple effect
                                for (j = 0; j < m_iNumberOfReels; ++j)
                                {
                                    if (!m_bDoingFreeSpins && !bTestFreeSpins && !bInstaSpinsEnabled)
                                    {
                                        pSprite_FSBonusSymbolTrigger[j].SetMidPosition(
                                            SlotUtilityFunctions.GetSymbolMidPosition(j, GetSymbolRowOnReel(j, 12), m_eSlotType)
                                        );
                                        pSprite_FSBonusSymbolTrigger[j].QueueFade(fTime + fReelBounceTime, 0.0f, 1f, 0.0f);
                                        pSprite_FSBonusSymbolTrigger[j].QueueStartAnimation(fTime + fReelBounceTime);
                                    }
                                }
                            }
                        }

                        // Symbol type 0 is checked on every uncovered row, whether or not the
                        // trigger animation was chosen.
                        PlayHitAnimationForSymbol(reel, i, 0);
                    }
                }

                // During a running respin the regular reel-stop sound is left out.
                if (!bDoingSuperMadRespin)
                {
                    pSample_ReelStop.Play(70);
                }
            }

            // Reel 4 is the last reel this handler treats specially. Whichever character feature
            // fired this spin has its presentation wound down and its flag cleared here, so the
            // next spin starts clean.
            if (reel == 4)
            {
                if (bAWHasTriggeredBonus)
                {
                    pSprite_AWBackdrop.QueueFade(fTime, 1f, 0f, 150f);

                    // With fewer than 3 wilds thrown, Alice shrinks from her mid point to the
                    // shrink point over 500 ms while the disappearance tile animation plays frames
                    // 0 to 8. Otherwise she only fades out over 500 ms.
                    if (iNumWildsThrown < 3)
                    {
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_AWAlice.QueueScale(fTime, 1f, 0f, 500f);
                            pSprite_AWAlice.QueueMove(fTime, pPoint_AliceMid, pPoint_AliceShrink, 500f);

                            pSprite_AWAliceDisappears.QueueFade(fTime, 0, 1f, 0f);
                            pSprite_AWAliceDisappears.QueueTileMapAnimation(fTime, 0, 8, 16f);
                        }
                    }
                    else
                    {
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_AWAlice.QueueFade(fTime, 1f, 0f, 500f);
                        }
                    }

                    // The music swap and the reset happen 337.5 + 225 = 562.5 ms after the landing
                    // time.
                    fTime += 337.5f;
                    fTime += 225;

                    // Each of the three feature-music samples is queued to fade out at the same
                    // moment, together with the stinger on the same backdrop sprite.
                    for (i = 0; i < 3; ++i)
                    {
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_WhiteBackdrop.QueueFadeOutSound(fTime, 0f, pSamples_AWFeatureMusic[i]);
                            pSprite_WhiteBackdrop.QueuePlaySound(fTime, pSample_AWStinger);
                        }
                    }

                    // This restores Alice to full scale at her mid point, hidden, so she can be
                    // shown again later. It only runs on the path where she was shrunk.
                    if (iNumWildsThrown < 3 && !bInstaSpinsEnabled)
                    {
                        pSprite_AWAliceDisappears.QueueFade(fTime, 1f, 0f, 0f);

                        pSprite_AWAlice.QueueFade(fTime, 1f, 0f, 0f);
                        pSprite_AWAlice.QueueScale(fTime, 0f, 1f, 0f);
                        pSprite_AWAlice.QueueMove(fTime, pPoint_AliceShrink, pPoint_AliceMid, 0f);
                    }

                    bAWHasTriggeredBonus = false;
                }
                else if (bCatHasTriggeredBonus)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_WhiteBackdrop.QueueFadeOutSound(fTime, 0f, pSample_CatMusicLoop);
                        pSprite_WhiteBackdrop.QueuePlaySound(fTime, pSample_CatMusicEnd);

                        pSprite_CatShrug.QueueFade(fTime, 0f, 1f, 0f);
                        pSprite_CatShrug.QueueTileMapAnimation(fTime, 0, 40, fIdleFrameRate);

                        // The shrug plays 40 frames at the idle frame rate. It is hidden 2900 +
                        // 516.6667 ≈ 3416.7 ms after the landing time.
                        fTime += 2900;
                        fTime += 516.6667f;

                        pSprite_CatShrug.QueueFade(fTime, 1f, 0f, 0f);
                    }

                    bCatHasTriggeredBonus = false;
                }
                else if (bCaterpillarHasTriggeredBonus)
                {
                    bCaterpillarHasTriggeredBonus = false;
                }
            }

            // While the Alice feature is active, a full-reel wild on the next reel releases that
            // reel and the one after it at once. reel < 3 keeps reel + 2 within index 4.
            if (bAWHasTriggeredBonus && reel < 3 && bAWFullReelWildLocations[reel + 1])
            {
                slotReels[reel + 1].SetOKToStopSpinning(true);
                slotReels[reel + 2].SetOKToStopSpinning(true);
            }
        }

        /// <summary>
        /// Maps a weighted ID from the math model onto a reel stop by shifting it 20 places modulo
        /// 22. For example, ID 0 becomes 20, ID 1 becomes 21 and ID 2 becomes 0. Non-negative IDs
        /// therefore give stops 0 to 21.
        /// </summary>
        protected override int GetNewReelStop(int reel)
        {
			int reelStop = (mathModel.reelStopWeights[reel].GetRandomID() + 20) % 22;

            // test setting: force a fixed stop on the first reel
            if (PhantomGame.CONFIG_IsCheatingEnabled && !m_bDoingFreeSpins && !bTestFreeSpins && CONFIG_TestSuperMadRespin
                && reel == 0)
            {
                reelStop = 1;
            }

            return reelStop;
        }

        /// <summary>
        /// Counts the rows from 1 to the row count on one reel that show the symbol, and also wild
        /// symbols when bCountWild is set. Rows are read from the strip at the final stop plus the
        /// row offset, wrapped around the strip. For example, with 3 rows, 22 stops and final stop
        /// 20, it reads strip entries 21, 0 and 1. During insta-spins it reads from iNextReelStop
        /// instead.
        /// </summary>
        public int GetNumberOfActualSymbolsOnReel(int reel, int symbol, bool bCountWild)
        {
            int numberOfWildsOnReel = 0;
            int slotRowCount = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
            int startRow = 1; //Near reel stop is 0, so don't check it
            for (int i = startRow;
                     i <= slotRowCount;
                     ++i) {
                int realSymbolID = slotReels[reel].iReelStrip[(slotReels[reel].iFinalReelStop
                    + i) % slotReels[reel].GetNumberOfStops()];
                if (bInstaSpinsEnabled) {
                    realSymbolID = slotReels[reel].iReelStrip[(slotReels[reel].iNextReelStop
                        + i) % slotReels[reel].GetNumberOfStops()];
                }
                if (realSymbolID == symbol ||
                    (bCountWild && SymbolIsWild(realSymbolID))) {
                    numberOfWildsOnReel++;
                }
            }
            return numberOfWildsOnReel;
        }

        /// <summary>
        /// Sums the same per-row count over reels 0 up to but not including reelExclusive, so 0
        /// gives 0. Unlike GetNumberOfActualSymbolsOnReel, it always reads from iFinalReelStop,
        /// insta-spins or not.
        /// </summary>
        public int GetNumberOfActualSymbolsThrough(int reelExclusive, int symbol, bool bCountWild)
        {
            int numberOfSymbolsThroughReel = 0;
            for (int reel = 0; reel < reelExclusive; reel++) {
                int slotRowCount = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
                int startRow = 1; //Near reel stop is 0, so don't check it
                for (int i = startRow;
                         i <= slotRowCount;
                         ++i) {
                    int realSymbolID = slotReels[reel].iReelStrip[(slotReels[reel].iFinalReelStop
                        + i) % slotReels[reel].GetNumberOfStops()];
                    if (realSymbolID == symbol ||
                        (bCountWild && SymbolIsWild(realSymbolID))) {
                        numberOfSymbolsThroughReel++;
                    }
                }
            }
            return numberOfSymbolsThroughReel;
        }

        /// <summary>
        /// Plays the pop animation only when the row currently shows iSymbolType, using the
        /// overridden GetSymbolImageIndex, so overlay wilds count as wild. Each reel owns one
        /// sprite per symbol type. Animating two rows of the same reel reuses that sprite, and the
        /// last position set wins.
        /// </summary>
        private void PlayHitAnimationForSymbol(int reel, int row, int iSymbolType)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (GetSymbolImageIndex(reel, row) == iSymbolType)
            {
                float fHoldDuration = 225;

                // The pop starts after the reel bounce. It fades in to 0.65 alpha at once, grows
                // from 0.57 to 1.25 scale over 225 ms, then fades out and settles to scale 1 over
                // 100 ms.
                fTime += fReelBounceTime;

                pSprites_SymbolHitAnimations[iSymbolType][reel].SetMidPosition(
                    SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType)
                );
                pSprites_SymbolHitAnimations[iSymbolType][reel].QueueFade(fTime, 0.0f, 0.65f, 0.0f);
                pSprites_SymbolHitAnimations[iSymbolType][reel].QueueScale(fTime, 0.57f, 1.25f, fHoldDuration);
                fTime += fHoldDuration;
                pSprites_SymbolHitAnimations[iSymbolType][reel].QueueFade(fTime, 0.65f, 0.0f, 100.0f);
                pSprites_SymbolHitAnimations[iSymbolType][reel].QueueScale(fTime, 1.25f, 1f, 100f);
            }
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
        }

        public override string GetLinePayText(int paylineIndex, long creditsWon)
        {
            if (m_bDoingFreeSpins || bTestFreeSpins)
            {
                if (bFSMultiplierWasPicked)
                {
                    // Every money string in these text methods passes true as the second flag once
                    // the bet per line is 100 or more.
                    string textCreditWin = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, (m_iBetPerLine >= 100 ? true : false), true);
                    string textCreditWinNoMultiplier = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon / iFSPickemMultipler, (m_iBetPerLine >= 100 ? true : false), true);

                    return "Line " + paylineIndex.ToString() + " Pays "
                        + textCreditWinNoMultiplier + " x " + iFSPickemMultipler + " = "
                        + textCreditWin;
                }
            }

            if (bNeedsToUseCaterpillarMultiplier)
            {
                string textCreditWin = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, (m_iBetPerLine >= 100 ? true : false), true);
                // GetMultiplierForPayout is called for both the division and the text. Both
                // therefore use the same caterpillar value that the payout itself uses.
                string textCreditWinNoMultiplier = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon / GetMultiplierForPayout(), (m_iBetPerLine >= 100 ? true : false), true);

                return "Line " + paylineIndex.ToString() + " Pays "
                    + textCreditWinNoMultiplier + " x " + GetMultiplierForPayout().ToString() + " = "
                    + textCreditWin;
            }

            return "Line " + paylineIndex.ToString() + " Pays " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, (m_iBetPerLine >= 100 ? true : false), true);
        }

        public override string GetBonusPaidText(long credits)
        {
            // The split form is used only when the last active bonus is 1 and its multiplier is
            // above 1. Otherwise the plain "Bonus Pay" form is returned.
            if (iMadHatterMultiplier > 1 && iLastActiveBonus == 1)
            {
				return "Bonus Pays " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits / iMadHatterMultiplier, (m_iBetPerLine >= 100 ? true : false), true) + " x "
                    + iMadHatterMultiplier.ToString() + " = " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, (m_iBetPerLine >= 100 ? true : false), true); 
            }

            return "Bonus Pay " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, (m_iBetPerLine >= 100 ? true : false), true); 
        }

        public override string GetFreeSpinsPaidText(long credits)
        {
            return "Free Spins Pay " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, (m_iBetPerLine >= 100 ? true : false), true); 
        }

        /// <summary>
        /// The colour is ignored, and the text only reaches the centre text object when the mobile
        /// win meter option is on. Otherwise message text is dropped.
        /// </summary>
        public override void SetMessageText(string text, PhantomColor color)
        {
            if (CONFIG_UseAliceMobileWinMeter)
            {
                obderelMessageCenterText.SetText(text);
            }
        }

        /// <summary>
        /// Left empty, so message position requests from the base game have no effect in this game.
        /// </summary>
        public override void SetMessagePosition(float x, float y)
        {
        }

        /// <summary>
        /// Free-spin pick-em first, then the caterpillar choice, then the base value. Caterpillar
        /// indices 0 to 8 give multipliers 2 to 10, index 9 gives SMR_MAX_LOGOS_TO_THROW, and index
        /// 10 gives 20. Any other index falls through to the base result.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (m_bDoingFreeSpins || bTestFreeSpins)
            {
                if (bFSMultiplierWasPicked)
                {
                    return iFSPickemMultipler;
                }
            }

            if (bNeedsToUseCaterpillarMultiplier)
            {
                switch (iCaterpillarTargetMultiplier)
                {
                    case 0:
                        return 2;
                    case 1:
                        return 3;
                    case 2:
                        return 4;
                    case 3:
                        return 5;
                    case 4:
                        return 6;
                    case 5:
                        return 7;
                    case 6:
                        return 8;
                    case 7:
                        return 9;
                    case 8:
                        return 10;
                    case 9:
                        return SMR_MAX_LOGOS_TO_THROW;
                    case 10:
                        return 20;
                    default:
                        break;
                }
            }

            return base.GetMultiplierForPayout();
        }

        /// <summary>
        /// Each call advances the track index, so successive calls alternate between the two
        /// ambient samples. Starting from 0, the first call returns sample 1. The call changes
        /// state and should not be used just to look at the track.
        /// </summary>
        public override PhantomSample GetStoryboardMusicFilename()
        {
            iCurrentAmbientMusicTrack = (iCurrentAmbientMusicTrack + 1) % 2;
            return pSamples_AmbientMusic[iCurrentAmbientMusicTrack];
        }

        /// <summary>
        /// The playing flag keeps a second start from re-picking the track, and no ambient music
        /// starts during free spins or a respin. The new track is stored before the base start is
        /// called.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!bIsStoryboardMusicPlaying && !m_bDoingFreeSpins && !bTestFreeSpins && !bDoingSuperMadRespin)
            {
                m_pSampleStoryBoardMusic = GetStoryboardMusicFilename();

                base.StartStoryboardMusic(fFadeInTime);

                bIsStoryboardMusicPlaying = true;
            }
        }

        /// <summary>
        /// A stop request only takes effect during free spins, a respin, bonus IDs 1, 2, 3 or 8, or
        /// a pending character feature. In any other state the music keeps playing and the flag
        /// stays set.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            if (m_bDoingFreeSpins || bTestFreeSpins
                || bDoingSuperMadRespin || GetCurrentBonusID() == 1 || GetCurrentBonusID() == 2
                || GetCurrentBonusID() == 3 || bAWHasTriggeredBonus || bCatHasTriggeredBonus
                || bCaterpillarHasTriggeredBonus || GetCurrentBonusID() == 8)
            {
                bIsStoryboardMusicPlaying = false;

                base.StopStoryboardMusic(fFadeOutTime);
            }
        }

        public override PhantomSample GetCounterLoopSFXFilename(CreditCounterLoopTypes eType)
        {
            // Thresholds scale with the total line bet, which is bet per line times lines bet. For
            // example, with 10 per line on 20 lines the total is 200. A total win above 20000
            // picks the first sample, above 5000 the second, and smaller wins choose by loop type.
            if(GetTotalWinAmount() > 100 * m_iBetPerLine * m_iPaylinesBetCount)
            {
                return pSample_BigWin;
            }
            if(GetTotalWinAmount() > 25 * m_iBetPerLine * m_iPaylinesBetCount)
            {
                return pSample_SuperBigWin;
            }

            switch (eType)
            {
                case CreditCounterLoopTypes.NORMAL:
                    return pSamples_CounterLoops[0];
                case CreditCounterLoopTypes.SMALL_JACKPOT:
                    return pSamples_CounterLoops[1];
                case CreditCounterLoopTypes.LARGE_JACKPOT:
                    return pSamples_CounterLoops[2];
                default:
                    return base.GetCounterLoopSFXFilename(eType);
            }
        }

        public override PhantomSample GetStingerSFXFilename(CreditCounterLoopTypes eType)
        {
            switch (eType)
            {
                case CreditCounterLoopTypes.NORMAL:
                    return pSamples_Stingers[0];
                case CreditCounterLoopTypes.SMALL_JACKPOT:
                    return pSamples_Stingers[1];
                case CreditCounterLoopTypes.LARGE_JACKPOT:
                    return pSamples_Stingers[2];
                default:
                    return base.GetStingerSFXFilename(eType);

            }
        }

        /// <summary>
        /// Besides starting the payout loop, this sets how long the credit count-up lasts.
        /// m_fFreeSpinsMusicFadeInDelay is the duration the paying-out updates divide by. The win
        /// is measured in multiples of the bet per line and mapped to tiers 1 to 19.
        /// </summary>
        public override void PlayPayingOutSound()
        {
            long iWinMultiplier = GetTotalWinAmount() / m_iBetPerLine;
            int iCurrentWinTier = 0;

            if (iWinMultiplier > 10000000) iCurrentWinTier = 19;
	        else if (iWinMultiplier > 1500) iCurrentWinTier = 18;
	        else if (iWinMultiplier > 1250) iCurrentWinTier = 17;
	        else if (iWinMultiplier > 1000) iCurrentWinTier = 16;
	        else if (iWinMultiplier > 800) iCurrentWinTier = 15;
	        else if (iWinMultiplier > 520) iCurrentWinTier = 14;
	        else if (iWinMultiplier > 281) iCurrentWinTier = 13;
	        else if (iWinMultiplier > 241) iCurrentWinTier = 12;
	        else if (iWinMultiplier > 201) iCurrentWinTier = 11;
	        else if (iWinMultiplier > 161) iCurrentWinTier = 10;
	        else if (iWinMultiplier > 129) iCurrentWinTier = 9;
	        else if (iWinMultiplier > 97) iCurrentWinTier = 8;
	        else if (iWinMultiplier > 65) iCurrentWinTier = 7;
	        else if (iWinMultiplier > 41) iCurrentWinTier = 6;
	        else if (iWinMultiplier > 33) iCurrentWinTier = 5;
	        else if (iWinMultiplier > 25) iCurrentWinTier = 4;
	        else if (iWinMultiplier > 17) iCurrentWinTier = 3;
	        else if (iWinMultiplier > 9) iCurrentWinTier = 2;
	        else iCurrentWinTier = 1;

            // The tier moves up one when the total bet is above two thirds of the maximum, and
            // down one when it is below one third. For example, with 20 lines and a maximum of 50
            // per line the maximum is 1000: a bet of 700 adds a tier and a bet of 300 removes one.
            // A win of 30 times the line bet is tier 4, which becomes 5 at a high bet.
            if (m_iBetPerLine * m_iPaylinesBetCount > (m_iNumberOfPaylines * GetMaxBetPerLine()) * (2.0 / 3.0))
	        {
                ++iCurrentWinTier;
	        }
            else if (m_iBetPerLine * m_iPaylinesBetCount < (m_iNumberOfPaylines * GetMaxBetPerLine()) * (1.0 / 3.0))
	        {
                --iCurrentWinTier;
	        }

            // The clamp keeps the tier in 1 to 19 after the bet adjustment, so the switch always
            // finds a case.
            if (iCurrentWinTier <= 0)
            {
                iCurrentWinTier = 1;
            }
            else if (iCurrentWinTier > 19)
            {
                iCurrentWinTier = 19;
            }

            // Tiers 1 and 2 give a zero duration, and the paying-out updates then pay the whole
            // win in one step. The duration grows with the tier up to 36865 ms. For example, tier
            // 5 counts up over 1200 ms.
            switch (iCurrentWinTier)
	        {
                default:
		        case 1:
		        {
			        m_fFreeSpinsMusicFadeInDelay = 0;
			        break;
		        }
		        case 2:
                {
	                m_fFreeSpinsMusicFadeInDelay = 0;
	                break;
                }
                case 3:
                {
	                m_fFreeSpinsMusicFadeInDelay = 450;
	                break;
                }
                case 4:
                {
	                m_fFreeSpinsMusicFadeInDelay = 900;
	                break;
                }
                case 5:
                {
	                m_fFreeSpinsMusicFadeInDelay = 1200;
	                break;
                }
                case 6:
                {
	                m_fFreeSpinsMusicFadeInDelay = 1500;
	                break;
                }
                case 7:
                {
	                m_fFreeSpinsMusicFadeInDelay = 2400;
	                break;
                }
                case 8:
                {
	                m_fFreeSpinsMusicFadeInDelay = 2800;
	                break;
                }
                case 9:
                {
	                m_fFreeSpinsMusicFadeInDelay = 3500;
	                break;
                }
                case 10:
                {
	                m_fFreeSpinsMusicFadeInDelay = 3700;
	                break;
                }
                case 11:
                {
	                m_fFreeSpinsMusicFadeInDelay = 5400;
	                break;
                }
                case 12:
                {
	                m_fFreeSpinsMusicFadeInDelay = 6800;
	                break;
                }
                case 13:
                {
	                m_fFreeSpinsMusicFadeInDelay = 9800;
	                break;
                }
                case 14:
                {
	                m_fFreeSpinsMusicFadeInDelay = 15500;
	                break;
                }
                case 15:
                {
	                m_fFreeSpinsMusicFadeInDelay = 22250;
	                break;
                }
                case 16:
                {
	                m_fFreeSpinsMusicFadeInDelay = 28000;
	                break;
                }
                case 17:
                {
	                m_fFreeSpinsMusicFadeInDelay = 34000;
	                break;
                }
                case 18:
                {
	                m_fFreeSpinsMusicFadeInDelay = 36865;
	                break;
                }
                case 19:
                {
	                m_fFreeSpinsMusicFadeInDelay = 36865;
	                break;
                }
	        }

            // This ratio is computed with integer division before it is stored in a float. It
            // picks the loop type below: 18 or more is LARGE_JACKPOT, at least iMaxCharDelay is
            // SMALL_JACKPOT, and anything else is NORMAL.
            float fNumForDebugOutput = iWinMultiplier / (m_iPaylinesBetCount + m_iFeatureBet);

            // The count-up is anchored here. It runs from the starting balance (the free-spin
            // total during free spins, the credits otherwise) by the full win amount, measured
            // from this time.
            m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
            
            if (m_bDoingFreeSpins)
            {
                m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
            }
            else
            {
                m_iCreditCounterStartValue = m_iCredits;
            }
            m_iCreditCounterWinValue = GetTotalWinAmount();
            m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
            m_bShouldDoFreeSpinMusicFadeIn = true;

            if (GetTotalBetAmount() > 0)
            {
                CreditCounterLoopTypes eLoopType;
                if (fNumForDebugOutput >= 18)
                {
                    eLoopType = CreditCounterLoopTypes.LARGE_JACKPOT;
                }
                else if (fNumForDebugOutput >= iMaxCharDelay)
                {
                    eLoopType = CreditCounterLoopTypes.SMALL_JACKPOT;
                }
                else
                {
                    eLoopType = CreditCounterLoopTypes.NORMAL;
                }

                PhantomSample sfxLoop = GetCounterLoopSFXFilename(eLoopType);
                PhantomSample sfxStinger = GetStingerSFXFilename(eLoopType);

                // The loop and stinger only start when a payout player exists and a loop sample
                // was found. Missing samples simply leave the payout silent.
                if (payoutMusic != null && sfxLoop != null)
                {
                    payoutMusic.Start(sfxLoop, sfxStinger, 125);
                }
            }
        }

        public override bool OkToFireBetOnePayline()
        {
            return false;
        }

        /// <summary>
        /// Pausing leaves both the payout loop and the coin spray running. Only a full stop ends
        /// them.
        /// </summary>
        public override void StopCreditCounterLoop(bool bPauseCreditCounterLoop)
        {
            if (!bPauseCreditCounterLoop)
            {
                payoutMusic.Stop();
                pCoinSpray.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
            }
        }

        /// <summary>
        /// Moves pending credits into the balance in steps at least 15 ms apart. Insta-spins first
        /// pay everything at once and zero the paid-out timer, so the code below then goes straight
        /// to the finishing branch.
        /// </summary>
        public override void UpdatePayingOutState()
        {
            if (bInstaSpinsEnabled)
            {
                m_fCreditPaidOutTimer = 0f;
                m_iWinAmount += m_i64CreditsToPayout;
                m_iCredits += m_i64CreditsToPayout;
                m_i64CreditsToPayout = 0;
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0f;
            }

            float fPayoutInterval = 15f;
            if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > fPayoutInterval)
            {
                if (m_i64CreditsToPayout > 0)
                {
                    long iCreditsThisUpdate = m_i64CreditsToPayout;
                    double dProgress = 0.0;

                    if (m_fFreeSpinsMusicFadeInDelay > 0f)
                    {
                        // Progress is the elapsed share of the count-up duration, clamped to 0 to
                        // 1. With a zero duration it stays 0, and the whole remaining amount is
                        // paid in one step.
                        dProgress = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
                    }

                    if (dProgress > 1.0)
                    {
                        dProgress = 1.0;
                    }
                    else if (dProgress < 0.0)
                    {
                        dProgress = 0.0;
                    }

                    if (m_fFreeSpinsMusicFadeInDelay > 0f)
                    {
                        // Each step pays the gap between the credits shown so far and where a
                        // linear ramp says they should be. For example, for a win of 1000 over 900
                        // ms, at 450 ms the target is the start plus 500, so whatever has not yet
                        // been shown of those 500 is paid.
                        iCreditsThisUpdate = (long)(dProgress * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_iCredits);
                    }

                    // The step is capped at what is still pending. This last-step branch makes the
                    // balance end exactly at the start plus the win.
                    if (m_i64CreditsToPayout >= iCreditsThisUpdate)
                    {
                        m_iWinAmount += iCreditsThisUpdate;
                        m_iCredits += iCreditsThisUpdate;
                        m_i64CreditsToPayout -= iCreditsThisUpdate;
                    }
                    else
                    {
                        m_iWinAmount += m_i64CreditsToPayout;
                        m_iCredits += m_i64CreditsToPayout;
                        m_i64CreditsToPayout = 0;
                    }

                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }

                // Once the pending amount is zero, the spray, win animation and loop stop. The
                // payout check only runs when m_bNeedToCheckPayoutStatus is set.
                if (m_i64CreditsToPayout == 0)
                {
                    pCoinSpray.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                    bShowingWinAnimation = false;
                    StopCreditCounterLoop();

                    if (!m_bShownAllWinningPaylines)
                    {
                        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                    }

                    if (m_bNeedToCheckPayoutStatus)
                    {
                        CheckPayoutStatus();
                    }
                }

                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        /// <summary>
        /// Free-spin counterpart of UpdatePayingOutState. Credits build up in the free-spin total
        /// instead of the balance, and the ramp is measured against that total. The music update at
        /// the end runs on every call, including calls between 15 ms steps.
        /// </summary>
        public override void UpdateFreeSpinsPayingOutState()
        {
            if (bInstaSpinsEnabled)
            {
                m_fCreditPaidOutTimer = 0f;
                m_iWinAmount += m_i64CreditsToPayout;
                m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
                m_i64CreditsToPayout = 0;
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0f;
            }

            if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 15.0)
            {
                if (m_i64CreditsToPayout > 0)
                {
                    long iCreditsThisUpdate = m_i64CreditsToPayout;
                    float fProgress = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;

                    if (fProgress > 1f)
                    {
                        fProgress = 1f;
                    }
                    else if (fProgress < 0f)
                    {
                        fProgress = 0f;
                    }

                    if (m_fFreeSpinsMusicFadeInDelay > 0f)
                    {
                        iCreditsThisUpdate = (long)(fProgress * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount);
                    }

                    // At 100 or more per line, each step is at least 100 and rounded down to a
                    // multiple of 100. For example, 250 becomes 200 and 40 becomes 100. The cap
                    // below still limits it to what is pending.
                    if (m_iBetPerLine >= 100)
                    {
                        if (iCreditsThisUpdate < 100)
                        {
                            iCreditsThisUpdate = 100;
                        }
                        iCreditsThisUpdate -= iCreditsThisUpdate % 100;
                    }

                    // With insta-spins on, the whole pending amount is added regardless of the
                    // computed step.
                    if (!bInstaSpinsEnabled)
                    {
                        if (m_i64CreditsToPayout >= iCreditsThisUpdate)
                        {
                            m_iWinAmount += iCreditsThisUpdate;
                            m_i64FreeSpinWinAmount += iCreditsThisUpdate;
                            m_i64CreditsToPayout -= iCreditsThisUpdate;
                        }
                        else
                        {
                            m_iWinAmount += m_i64CreditsToPayout;
                            m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
                            m_i64CreditsToPayout = 0;
                        }
                    }
                    else
                    {
                        m_iWinAmount += m_i64CreditsToPayout;
                        m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
                        m_i64CreditsToPayout = 0;
                    }

                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }

                if (m_i64CreditsToPayout == 0)
                {
                    bShowingWinAnimation = false;
                    StopCreditCounterLoop();

                    if (!m_bShownAllWinningPaylines)
                    {
                        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                    }

                    // After the count reaches zero, the payout check waits until 2000 ms have
                    // passed since the last state-update timestamp. Repeated calls keep retrying
                    // until then.
                    if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > 2000.0)
                    {
                        CheckPayoutStatus();
                    }
                }

                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }

            UpdateMusicFreeSpinsPayingOutState();
        }

        /// <summary>
        /// A skill stop makes the spin instant. Otherwise it is 500 ms, plus 1500 ms for
        /// anticipation and 1400 ms when this reel is slowing down, up to 3400 ms in total.
        /// </summary>
        public override float GetReelSpinDuration(int reel)
        {
            float fSpinDuration = 500f;

            if (m_bDoingSkillStop)
            {
                return 0f;
            }

            if (bDoingAnticipation)
            {
                fSpinDuration += 1500f;
            }

            if (slotReels[reel].bDoingReelSlowDown)
            {
                fSpinDuration += 1400f;
            }

            return fSpinDuration;
        }

        /// <summary>
        /// During a respin, skill stop is allowed only while the respin or the game is in the
        /// spinning state, no skill stop is already running and skill stops are enabled. Outside a
        /// respin it is refused while any character feature is pending or active, and otherwise the
        /// base rules apply.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            if (bDoingSuperMadRespin)
            {
                if (eRespinSubgameState != RespinSubgameState.SPINNING_REELS
                    && m_eGameState != GameStates.SPINNING_REELS)
                {
                    return false;
                }
                if (m_bDoingSkillStop)
                {
                    return false;
                }

                if (!SlotGame.CONFIG_enableSkillStops)
                {
                    return false;
                }

                return true;
            }
            else
            {
                if (bAWHasTriggeredBonus || bAWIsGoingToTriggerBonus
                    || bCatHasTriggeredBonus || bCatIsGoingToTriggerBonus
                    || bCaterpillarHasTriggeredBonus || bCaterpillarIsGoingToTriggerBonus)
                {
                    return false;
                }
            }

            return base.OkayToDoSkillStop();
        }

        /// <summary>
        /// Places each unlocked reel straight on its stop with no spin animation. It uses the
        /// stored test symbols when the next spin is flagged that way, otherwise a fresh
        /// GetNewReelStop roll. The test flag is cleared so it applies to one spin only.
        /// </summary>
        protected override void InstaSpinReels(bool bNeedToBroadcastSpinStarted)
        {
            if(bNeedToBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine,
                GetTotalBetAmount(true), GetMaxBet(), (m_bDoingFreeSpins || !PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
            }
			for (int i = 0; i < m_iNumberOfReels; i++)
            {
                if (!IsReelLocked(i))
                {
                    if (bShouldNextSpinBeCheat)
                    {
                        slotReels[i].SetReelPosition(iCheatSymbols[i]);
                    }
                    else
                    {
                        slotReels[i].SetReelPosition(GetNewReelStop(i));
                    }
                }
            }
            bShouldNextSpinBeCheat = false;
        }

        /// <summary>
        /// Starts every unlocked reel, or places the reels instantly during insta-spins. Reel i
        /// starts 150 ms after reel i − 1, so reel 4 starts 600 ms after reel 0. Locked reels keep
        /// their symbols.
        /// </summary>
        private void SetAllReelsToSpinBase(bool bNeedToBroadcastSpinStarted)
        {
            StartStoryboardMusic();
            if (bInstaSpinsEnabled)
            {
                InstaSpinReels(bNeedToBroadcastSpinStarted);
            }
            else
            {
                if (bNeedToBroadcastSpinStarted)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), (m_bDoingFreeSpins || !PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
                }
                for (int i = 0; i < m_iNumberOfReels; i++)
                {
                    if (!IsReelLocked(i))
                    {
                        if (bShouldNextSpinBeCheat)
                        {
                            slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150 * i), GetReelSpinDuration(i), iCheatSymbols[i], ReelSpinDirections.FORWARDS);
                        }
                        else
                        {
                            slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150 * i), GetReelSpinDuration(i), GetNewReelStop(i), ReelSpinDirections.FORWARDS);
                        }
                    }
                }
            }
            bShouldNextSpinBeCheat = false;
            PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
            // Indices 0 to 4 are set here whatever m_iNumberOfReels holds.
            for (int i = 0; i < 5; i++)
            {
                slotReels[i].bAlwaysAdjustWhenStopping = true;
            }
            if (!m_bDoingFreeSpins && storyboardOn)
            {
                // The upper bound of Random.Range for integers is exclusive, so any of the
                // m_iNumberOfReelSpinSamples spin samples can be picked.
                spinMusic = uw[UnityEngine.Random.Range(0, m_iNumberOfReelSpinSamples)];
                spinMusic.Play();
            }
        }

        /// <summary>
        /// Used only in test modes, to keep respin and free-spin triggers out of base-game testing.
        /// Counts come from the stops chosen by the previous spin start. Each pass repeats the full
        /// spin start, including the lever sound and spin music.
        /// </summary>
        private void RespinReelsUntilNoMadRespinAndNoFreeSpinBonus()
        {
            int i = 0;
            int iNumBonusSymbols = 0;
            int iNumSuperMadHatterIconsOnReelZero = 0;

            iNumBonusSymbols = 0;
            for (i = 0; i < m_iNumberOfReels; ++i)
            {
                iNumBonusSymbols += GetNumberOfActualSymbolsOnReel(i, 12, false);
            }

            iNumSuperMadHatterIconsOnReelZero = GetNumberOfActualSymbolsOnReel(0, 1, false);
            // Re-rolls while reel 0 shows exactly three of symbol 1 or the board shows three or
            // more of symbol 12. Each pass passes false so no extra spin-started event is
            // broadcast.
            while (iNumSuperMadHatterIconsOnReelZero == 3 || iNumBonusSymbols > 2)
            {
                iNumSuperMadHatterIconsOnReelZero = 0;
                iNumBonusSymbols = 0;

                SetAllReelsToSpinBase(false);
                iNumSuperMadHatterIconsOnReelZero = GetNumberOfActualSymbolsOnReel(0, 1, false);
                for (i = 0; i < m_iNumberOfReels; ++i)
                {
                    iNumBonusSymbols += GetNumberOfActualSymbolsOnReel(i, 12, false);
                }
            }
        }

        /// <summary>
        /// Order matters here. The reels get their stops first, test modes may re-roll them, and
        /// only then are the landed symbols read to decide which feature is pending. The landed
        /// handler and the skill-stop rules read the flags set here.
        /// </summary>
        public override void SetAllReelsToSpin()
        {
            SetAllReelsToSpinBase(true);

            int i;
            int iSuperMadHatterIconsLandedOnStoredReels = 0;
            int iNumFreeSpinBonusSymbols = 0;

            // Respin reels until no mad respin or free spins bonus
            if (!m_bDoingFreeSpins && !bTestFreeSpins)
            {
                if (bTestBaseGameOnly || TestBonusBankFeature())
                {
                    RespinReelsUntilNoMadRespinAndNoFreeSpinBonus();
                }
            }

            // 1) see if we are triggering a super mad respin
            iSuperMadHatterIconsLandedOnStoredReels = GetNumberOfActualSymbolsOnReel(0, 1, false);
            // Exactly three of symbol 1 on reel 0 mark the respin as pending. The flag is only set
            // here, never cleared.
            if (iSuperMadHatterIconsLandedOnStoredReels == 3 && !bGoingToTriggerSuperMadRespin)
            {
                bGoingToTriggerSuperMadRespin = true;
            }

            // 2) see if free spins bonus is triggered
            iNumFreeSpinBonusSymbols = 0;
            for (i = 0; i < m_iNumberOfReels; ++i)
            {
                iNumFreeSpinBonusSymbols += GetNumberOfActualSymbolsOnReel(i, 12, false);
            }

            // Three or more of symbol 12 across all reels mark free spins as pending.
            if (iNumFreeSpinBonusSymbols > 2)
            {
                bGoingToTriggerFreeSpins = true;
            }

            // A character bonus is only rolled when neither feature above is pending, no free
            // spins or respin is running and base-only testing is off. In every other case the
            // roll is replaced by -1, so no character flag is set.
            if (!bGoingToTriggerSuperMadRespin && !bGoingToTriggerFreeSpins && !m_bDoingFreeSpins 
                && !bTestFreeSpins && !bDoingSuperMadRespin && !bTestBaseGameOnly)
            {
                // 3) roll to see which bonus we're going to trigger
                SetBonusToTrigger();
            }
            else
            {
                iAMTPBonusToTrigger = -1;
            }

            // Roll values 3, 4 and 7 map to the Alice, cat and caterpillar features. Any other
            // value leaves all three flags as they were.
            if (iAMTPBonusToTrigger == 3)
	        {
                bAWIsGoingToTriggerBonus = true;
	        }
            else if (iAMTPBonusToTrigger == 4)
	        {
                bCatIsGoingToTriggerBonus = true;
	        }
            else if (iAMTPBonusToTrigger == 7)
	        {
                bCaterpillarIsGoingToTriggerBonus = true;
	        }

            for (i = 0; i < m_iNumberOfReels; ++i)
            {
                // Every reel's spin speed is reset to the same value on each spin.
                slotReels[i].fSpinPixelsPerSecond = 0.002f;
            }

            if (bIdleAliceIsPresent == false && !m_bDoingFreeSpins
                && !bTestFreeSpins && !bDoingSuperMadRespin
                && !bAWIsGoingToTriggerBonus && !bCatIsGoingToTriggerBonus && !bCaterpillarIsGoingToTriggerBonus)
            {
                bIdleAliceNeedsToAppear = true;
            }

            // With insta-spins there is no reel animation, so the chosen feature fires
            // immediately. The landed handler is then called for each reel in order with row 0, so
            // the per-reel logic and counts still run.
            if (bInstaSpinsEnabled)
            {
                if (bAWIsGoingToTriggerBonus)
                {
                    TriggerAliceBonus();
                }
                else if (bCatIsGoingToTriggerBonus)
                {
                    TriggerCatBonus();
                }
                else if (bCaterpillarIsGoingToTriggerBonus)
                {
                    TriggerCaterpillarBonus();
                }
                for (i = 0; i < m_iNumberOfReels; i++)
                {
                    HandleReelLandedEvent(i, 0);
                }
            }

            RecordSlotAnalyticsThisSpin();
        }

        private bool TestBonusBankFeature()
        {
            return CONFIG_TestMadHatterBonus || CONFIG_TestQueenBonus
                || CONFIG_TestAliceBonus || CONFIG_TestCatBonus
                || CONFIG_TestCaterpillarBonus;
        }

        /// <summary>
        /// Reel 0 may stop only when all three character dummy timers have finished their queued
        /// actions, which holds the reels while a feature intro plays. Each later reel is released
        /// once the reel before it has stopped, so reels stop left to right. This loop never sets a
        /// reel back to not OK.
        /// </summary>
        public override void UpdateOKToStopSpinningReels()
        {
            if (pSprite_AWDummyTimer.ActionsComplete()
                && pSprite_CatDummyTimer.ActionsComplete()
                && pSprite_CaterpillarDummyTimer.ActionsComplete())
            {
                slotReels[0].SetOKToStopSpinning(true);
            }
            else
            {
                slotReels[0].SetOKToStopSpinning(false);
            }

            for (int j = 0; j < m_iNumberOfReels - 1; ++j)
            {
                if(!slotReels[j].IsSpinning())
                {
                    slotReels[j + 1].SetOKToStopSpinning(true);
                }
            }
        }

        /// <summary>
        /// While a respin is pending, a skill stop only speeds up reel 0. It sets reel 0's next
        /// stop to the final stop plus the slot adjust count, wrapped by iMaxReelStop, and ends its
        /// spin now. For example, final 20, adjust 2 and max 22 give 0. All other cases use the
        /// base skill stop.
        /// </summary>
        public override void DoSkillStop()
        {
            if (bGoingToTriggerSuperMadRespin && OkayToDoSkillStop())
            {
                m_bDoingSkillStop = true;
                slotReels[0].iNextReelStop = (slotReels[0].iFinalReelStop + SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)) % slotReels[0].iMaxReelStop;
                slotReels[0].bOKToStopSpinning = true;
                slotReels[0].fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS();
            }
            else
            {
                base.DoSkillStop();
            }
        }

        /// <summary>
        /// A queen overlay, a full-reel wild or a cat overlay makes a position report the wild
        /// symbol. Hit animations and other image checks therefore treat covered positions as wild,
        /// whatever is on the strip.
        /// </summary>
        public override int GetSymbolImageIndex(int reel, int row)
        {
            if (bQueenWildOverlayPositions[reel][row] || bAWFullReelWildLocations[reel]
                || bCatWildPositionTrackers[reel][row])
            {
                return GetWildSymbol();
            }
            return base.GetSymbolImageIndex(reel, row);
        }
    }
}
