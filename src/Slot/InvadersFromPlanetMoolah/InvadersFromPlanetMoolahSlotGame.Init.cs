/*
 * Sets up and runs this five-reel slot game's own visuals and rules on top of its base class. The
 * init overrides build the texts, the sprites, the bonus tally meter and the looping background
 * sounds, and each one calls its base version first. During play, SetPaylinePayout scores one line
 * at a time. The pre-pay and post-pay queue builders run those payouts to decide which bonus
 * entries to queue, and the pre-pay one can also make a random surprise roll that queues a bonus
 * followed by seven free spins. Leaving free spins takes two steps: TransitionOutOfFreeSpins shows
 * the total, and UpdateTransitionOutOfFreeSpinMode finishes once its wait and the total's queued
 * actions are both done. RenderReelPlateLayer draws the base or free-spin plate each frame, along
 * with a tally meter driven by iConsecutiveCollapse, which the surprise bonus sets.
 */
using UnityEngine;




namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
    public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
    {

        /// <summary>
        /// Runs the base set-up first, then replaces the credit, bet and win texts with new ones in
        /// the meter font, centred both ways. bigWinText is not created here, so it must already
        /// exist after the base call; only its font and anchor change.
        /// </summary>
        public override void InitPhantomTexts()
        {
            base.InitPhantomTexts();

            // Set-up Phantom Function Calls for the Planet Moolah Meter Texts
            creditsText = new PhantomText(m_pPlanetMoolahMeterFont);
            creditsText.SetCenterAligned();
            creditsText.SetMiddleAligned();

            betText = new PhantomText(m_pPlanetMoolahMeterFont);
            betText.SetCenterAligned();
            betText.SetMiddleAligned();

            bigWinText.SetFont(m_pBigWinFont);
            bigWinText.SetAnchorPosition(0.50039062f, 0.111666664f);

            winText = new PhantomText(m_pPlanetMoolahMeterFont);
            winText.SetCenterAligned();
            winText.SetMiddleAligned();
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            #region Generate Cascading Symbol Sprite Arrays

            // Generate Cascading Symbol Sprite Arrays
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Every cascade and character sprite starts fully faded out (fade 0). Index
                    // [i, j] is reel i and visible row j, which sits at symbol row j + 1; row 0 is
                    // used only for the x of the beams and ships.
                    m_pCascadeSymbolSprite[i, j] = new PhantomSprite(m_pStaticSymbolTilemap);
                    m_pCascadeSymbolSprite[i, j].SetFadeLevel(0.0f);

                    m_pCowAnimationSprites[i, j] = new PhantomSprite(m_pWildSymbolTilemap);
                    m_pCowAnimationSprites[i, j].SetFadeLevel(0.0f);

                    m_pCowsUpSprite[i, j] = new PhantomSprite(m_pCowsUpSymbolTilemap);
                    m_pCowsUpSprite[i, j].SetFadeLevel(0.0f);
                    // Each character sprite is centred on its symbol slot, then shifted by
                    // subtracting its own y offset (0.23 here, then 0.24, 0.1, 0.11 and 0.125
                    // below), so one tilemap's art can be realigned by changing only its offset.
                    m_pCowsUpSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).y - 0.23f);

                    m_pDogAndGalUpSprite[i, j] = new PhantomSprite(m_pDogAndGalUpUpSymbolTilemap);
                    m_pDogAndGalUpSprite[i, j].SetFadeLevel(0.0f);
                    m_pDogAndGalUpSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).y - 0.24f);

                    m_pGuyUpSprite[i, j] = new PhantomSprite(m_pGuyUpSymbolTilemap);
                    m_pGuyUpSprite[i, j].SetFadeLevel(0.0f);
                    m_pGuyUpSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).y - 0.1f);

                    m_pOldLadyUpSprite[i, j] = new PhantomSprite(m_pOldLadyUpSymbolTilemap);
                    m_pOldLadyUpSprite[i, j].SetFadeLevel(0.0f);
                    m_pOldLadyUpSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).y - 0.11f);

                    m_pOldManUpSprite[i, j] = new PhantomSprite(m_pOldManUpSymbolTilemap);
                    m_pOldManUpSprite[i, j].SetFadeLevel(0.0f);
                    m_pOldManUpSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType).y - 0.125f);


                    m_pJackpotAnimationSprites[i, j] = new PhantomSprite(m_pJackpotSymbolTilemap);
                    m_pJackpotAnimationSprites[i, j].SetFadeLevel(0.0f);

                }
            }
            #endregion

            #region Bonus Meter Sprite Arrays
            // Bonus Meter Trigger
            for (int i = 0; i < 8; i++)
            {
                // Creates one hidden sprite per bonus-meter tile, eight in all, each from its own
                // texture rather than a shared tilemap. This matches the eight tiles the tally
                // meter is built with in InitAllOtherAssets and the eight updated and drawn in
                // RenderReelPlateLayer.
                m_pBonusMeterTilesSprite[i] = new PhantomSprite(m_pBonusMeterTilesTexture[i]);
                m_pBonusMeterTilesSprite[i].SetFadeLevel(0.0f);
            }

            #endregion

            #region Generate Beam Sprite Arrays

            for (int i = 0; i < 5; i++)
            {
                // Each reel gets four beam layers at fixed heights: slot 0 from the glow tilemap,
                // and slots 1 to 3 from the top, medium and bottom tilemaps. Slots 1 to 3 share an
                // x 0.015 right of the reel centre, while slot 0 sits 0.005 left of it.
                m_pBeamSprite[i, 0] = new PhantomSprite(m_pBeamGlowTilemap);
                m_pBeamSprite[i, 1] = new PhantomSprite(m_pBeamTopTilemap);
                m_pBeamSprite[i, 2] = new PhantomSprite(m_pBeamMediumTilemap);
                m_pBeamSprite[i, 3] = new PhantomSprite(m_pBeamBottomTilemap);

                for (int j = 0; j < 4; j++)
                {
                    m_pBeamSprite[i, j].SetFadeLevel(0.0f);
                }

                m_pBeamSprite[i, 0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 0, m_eSlotType).x - 0.005f, 0.20f);
                m_pBeamSprite[i, 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 0, m_eSlotType).x + 0.015f, 0.27f);
                m_pBeamSprite[i, 2].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 0, m_eSlotType).x + 0.015f, 0.35f);
                m_pBeamSprite[i, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 0, m_eSlotType).x + 0.015f, 0.44f);

                // Ship i uses its own tilemap, m_pCowShipAnimTilemap[i], and its animation is
                // queued to start at the current time, so all five start together. Their positions
                // and scale are set after the loop.
                m_pCowShipSprite[i] = new PhantomSprite(m_pCowShipAnimTilemap[i]);
                
                m_pCowShipSprite[i].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

                // Three laser blast sprites per reel share one tilemap, one centred on each
                // visible symbol row (rows 1 to 3). Unlike most sprites here, their fade level is
                // left as created.
                m_pLaserBlastSprite[i, 0] = new PhantomSprite(m_pLaserBlastTilemap);
                m_pLaserBlastSprite[i, 1] = new PhantomSprite(m_pLaserBlastTilemap);
                m_pLaserBlastSprite[i, 2] = new PhantomSprite(m_pLaserBlastTilemap);
                m_pLaserBlastSprite[i, 0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 1, m_eSlotType));
                m_pLaserBlastSprite[i, 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 2, m_eSlotType));
                m_pLaserBlastSprite[i, 2].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, 3, m_eSlotType));
            }
            // Ships on reels 0, 2 and 4 sit at y 0.0785 and those on reels 1 and 3 at 0.0729,
            // giving a staggered row; each x follows its reel's centre.
            m_pCowShipSprite[0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(0, 0, m_eSlotType).x,0.078472222f);
            m_pCowShipSprite[1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(1, 0, m_eSlotType).x, 0.07291667f);
            m_pCowShipSprite[2].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(2, 0, m_eSlotType).x, 0.078472222f);
            m_pCowShipSprite[3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(3, 0, m_eSlotType).x, 0.07291667f);
            m_pCowShipSprite[4].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(4, 0, m_eSlotType).x, 0.078472222f);

            m_pCowShipSprite[0].SetScale(0.75f);
            m_pCowShipSprite[1].SetScale(0.75f);
            m_pCowShipSprite[2].SetScale(0.75f);
            m_pCowShipSprite[3].SetScale(0.75f);
            m_pCowShipSprite[4].SetScale(0.75f);


            for (int i = 0;i<5;i++)
                m_pAlienCowSprite[i] = new PhantomSprite(m_pAlienCowTilemap);
            // All five cows share one tilemap, so each is given a different starting tile (0, 44,
            // 91, 163, 203) and they show different frames at once. No position is set for them
            // here.
            m_pAlienCowSprite[0].SetCurrentTile(0);
            m_pAlienCowSprite[1].SetCurrentTile(44);
            m_pAlienCowSprite[2].SetCurrentTile(91);
            m_pAlienCowSprite[3].SetCurrentTile(163);
            m_pAlienCowSprite[4].SetCurrentTile(203);

            m_pAlienCowSprite[0].SetScale(0.75f);
            m_pAlienCowSprite[1].SetScale(0.75f);
            m_pAlienCowSprite[2].SetScale(0.75f);
            m_pAlienCowSprite[3].SetScale(0.75f);
            m_pAlienCowSprite[4].SetScale(0.75f);

            for (int i = 0;i< 3; i++)
            {
                // Creates three hidden sprites per laser colour, each from its own entry in that
                // colour's tilemap array, so every colour array needs at least three tilemaps.
                m_pGreenLaserSprite[i] = new PhantomSprite(m_pGreenLaserTilemap[i]);
                m_pGreenLaserSprite[i].SetFadeLevel(0.0f);
                m_pPurpleLaserSprite[i] = new PhantomSprite(m_pPurpleLaserTilemap[i]);
                m_pPurpleLaserSprite[i].SetFadeLevel(0.0f);
                m_pYellowLaserSprite[i] = new PhantomSprite(m_pYellowLaserTilemap[i]);
                m_pYellowLaserSprite[i].SetFadeLevel(0.0f);
                m_pRedLaserSprite[i] = new PhantomSprite(m_pRedLaserTilemap[i]);
                m_pRedLaserSprite[i].SetFadeLevel(0.0f);
                m_pBlueLaserSprite[i] = new PhantomSprite(m_pBlueLaserTilemap[i]);
                m_pBlueLaserSprite[i].SetFadeLevel(0.0f);
            }
 
            // Bonus Credits Won Font
            m_pBonusCreditsWonFontSprite = new PhantomSprite(string.Empty, m_pBonusCreditsWonFont);
            // Created with empty text and hidden; TransitionOutOfFreeSpins later writes the
            // free-spin total into it and shows it.
            m_pBonusCreditsWonFontSprite.SetFadeLevel(0.0f);
            m_pBonusCreditsWonFontSprite.SetMidPosition(0.5f, 0.5388889f);
            m_pBonusTriggerFontSprite = new PhantomSprite(string.Empty, m_pBonusTriggerFont);
            m_pBonusTriggerFontSprite.SetFadeLevel(0.0f);
            m_pBonusTriggerFontSprite.SetScale(0.75f);
            m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 0.29722223f);
            // Bonus Plays Remaining
            m_pFreeSpinPlaysRemainSprite = new PhantomSprite(m_pFreeSpinPlaysRemainTilemap);
            m_pFreeSpinPlaysRemainSprite.SetMidPosition(0.30781250f, 0.7847222f);
            m_pFreeSpinPlaysRemainSprite.SetFadeLevel(0.0f);

            // Plays Left Text
            m_pPlaysLeftTextSprite = new PhantomSprite(string.Empty, m_pPlaysLeftFontSCALED);
            // Placed 0.0575 to the right of the plays-remaining panel at the same height, so the
            // panel has to be positioned first, as it is just above.
            m_pPlaysLeftTextSprite.SetMidPosition(m_pFreeSpinPlaysRemainSprite.GetMidPosition().x + 0.0575f, m_pFreeSpinPlaysRemainSprite.GetMidPosition().y);
            m_pPlaysLeftTextSprite.SetScale(0.5f);

            // Idle Animation Reel Darken Layer
            m_pReelDarkenSprite = new PhantomSprite(m_pReelDarkenTexture);
            // Both darken layers share the centre (0.5, 0.43) and, unlike most sprites here, are
            // not faded out when created.
            m_pReelDarkenSprite.SetMidPosition(0.50f, 0.43f);

            // Idle Animation Symbol Darken Same for all
            m_pSymbolDarkenSprite = new PhantomSprite(m_pSymbolDarkenTexture);
            m_pSymbolDarkenSprite.SetMidPosition(0.50f, 0.43f);

            // Tilt Buttons
            m_pTransitionButtonSprite = new PhantomSprite(m_pTransitionButtonTilemap);
            // The transition button is drawn at double scale and starts hidden.
            m_pTransitionButtonSprite.SetMidPosition(0.5f, 0.6100f);
            m_pTransitionButtonSprite.SetScale(2.0f);
            m_pTransitionButtonSprite.SetFadeLevel(0.0f);

            // Message Text
            messageTextSprite = new PhantomSprite(string.Empty, m_pPlanetMoolahMessageFont);
            messageTextSprite.SetMidPosition(0.5f, 0.729f);

            // MOOLAH BIG WIN
            MoolahBigWinSprite = new PhantomSprite(MoolahBigWinTileMap);
            MoolahBigWinCashSprite = new PhantomSprite(MoolahBigWinCashTileMap);

            // The big-win sprites are positioned but keep their default fade;
            // TransitionOutOfFreeSpins plays MoolahBigWinSprite's tiles backwards when
            // bShowingBigWin is set.
            MoolahBigWinSprite.SetMidPosition(0.50039065f, 0.161f);
            MoolahBigWinCashSprite.SetMidPosition(0.5203906f, 0.5901f);

            #endregion
        }

        public override void InitButtons()
        {
            base.InitButtons();
        }

        /// <summary>
        /// In the JPSC layout the tally meter gets fixed coordinates: x is 0.8086 for mobile HD and
        /// 0.8281 otherwise, y is 0.6833 in both cases, and the free-spin position copies the base
        /// one. Its tiles are stepped only vertically, by -0.0625. Outside that layout, the
        /// positions and offsets keep the values they already hold.
        /// </summary>
        public override void InitAllOtherAssets()
        {
            base.InitAllOtherAssets();

            if (usingJPSCFormat)
            {
                if(JPSCFormatMobileHD)
                    BaseTallyMeterInitialX = 0.80859375f;
                else
                    BaseTallyMeterInitialX = 0.828125f;

                BaseTallyMeterInitialY = 0.68333334f;
                FSTallyMeterInitialX = BaseTallyMeterInitialX;
                FSTallyMeterInitialY = BaseTallyMeterInitialY;
                TallyMeterTileXOffset = 0.0f;
                TallyMeterTileYOffset = -0.0625f;
            }

            // The meter is built after the offsets are assigned because its constructor takes
            // them. It has 8 tiles, matching the eight bonus meter sprites.
            triggerBonusTallyMeter = new PhantomTallyMeter(tileMapUnLitMeter, tileMapLitMeter, 8, TallyMeterTileXOffset, TallyMeterTileYOffset);
        }

        /// <summary>
        /// Both background samples are set to loop after the base set-up, at volumes 20 and 60.
        /// They are used without a null check, so both must exist by this point.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            m_pBackgroundHump.Loop();
            m_pBackgroundHump.SetVolume(20.0f);

            m_pBackgroundSounds.Loop();
            m_pBackgroundSounds.SetVolume(60.0f);
        }


        /// <summary>
        /// Starts leaving free spins. It fades the plays-remaining panel out over 1000 ms, rewinds
        /// the big-win animation if it is showing, and writes the free-spin total into the
        /// credits-won text. It then sets the state and clears winning lines before the base call.
        /// UpdateTransitionOutOfFreeSpinMode completes the exit.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            m_pFreeSpinPlaysRemainSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 1 * 1000.0f);

            if(bShowingBigWin)
            {
                // Queued actions are cleared first so the backwards tile animation is not held
                // behind anything still pending.
                MoolahBigWinSprite.ClearActionsQueue();
                MoolahBigWinSprite.QueueBackwardsTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 8, 16);
            }

            bShowingBigWin = false;

            // Adds iFreeSpinWinOffset only when bHasFreeSpinWinOffset is set; for example, a total
            // of 500 with an offset of 25 shows 525. The string is formatted by GetCreditsString
            // with the current denomination and bet per line.
            if (bHasFreeSpinWinOffset)
                m_pBonusCreditsWonFontSprite.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
            else
                m_pBonusCreditsWonFontSprite.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));

            // Outside insta-spins, the total is shown at full fade and a 3000 ms dummy action is
            // queued, which holds back the update step's ActionsComplete check until it ends. With
            // insta-spins, neither the fade nor the dummy action is applied here.
            if (!bInstaSpinsEnabled)
            {
                m_pBonusCreditsWonFontSprite.SetFadeLevel(1.0f);
                m_pBonusCreditsWonFontSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 3.0f * 1000.0f);
            }

            m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;

            ClearWinningLines();

            base.TransitionOutOfFreeSpins();
        }

        /// <summary>
        /// Called while leaving free spins, and does nothing until more than fTimeToWait ms have
        /// passed since m_fStateUpdateTimer and the credits-won text has finished its queued
        /// actions. For example, without insta-spins both the 3000 ms wait and the 3000 ms dummy
        /// action must be over; with insta-spins the wait drops to 10 ms.
        /// </summary>
        public override void UpdateTransitionOutOfFreeSpinMode()
        {
            float fTimeToWait = 3.0f * 1000.0f;

            if (bInstaSpinsEnabled)
                fTimeToWait = 10.0f;

            if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > fTimeToWait)
            {
               if(m_pBonusCreditsWonFontSprite.ActionsComplete())
               { 
                    // Hiding the total, clearing m_bDoingFreeSpins and updating the stats all come
                    // before the broadcast. The broadcast reports m_i64FreeSpinWinAmount without
                    // the offset that may have been shown on screen.
                    m_pBonusCreditsWonFontSprite.SetFadeLevel(0.0f);

                    m_bDoingFreeSpins = false;
                    AdjustFreeSpinStats();

                    SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));

                    ClearWinningLines();

                    // Reel probabilities are reset and the saved base-game reels restored before
                    // payouts are zeroed and the cascade grid reads its tiles from
                    // GetCascadeSymbolTile.
                    InitReelProbs();
                    RestoreSavedReels();

                    m_i64CreditsToPayout = 0;
                    m_iWinAmount = 0;
                
                    StopFreeSpinMusic();

                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // Each cascade sprite is made visible, moved back to its slot and
                            // given the tile for symbol row j + 1, so the restored base-game reels
                            // show at once.
                            m_pCascadeSymbolSprite[i, j].SetFadeLevel(1.0f);
                            m_pCascadeSymbolSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType));
                            m_pCascadeSymbolSprite[i, j].SetCurrentTile(GetCascadeSymbolTile(i, j + 1));
                        }
                    }

                    // We need to reset our total credits won amount here so that we do not pay out again.
                    m_bPaidOutThisSpin = false;
                    CheckPayoutStatus();
                }
            }
        }

        public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
        {
            switch (eSoundType)
            {
                case SoundTypes.INTRO:
                    return null;
                case SoundTypes.LARGE_JACKPOT:
                    return null;
                case SoundTypes.LEVER_PULL:
                    return null;
                    case SoundTypes.REEL_STOP:
                    return null;
                case SoundTypes.SMALL_JACKPOT:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs the line payouts first so the win total can decide what to queue. With any win, one
        /// BONUS entry with ID 2 and no delays is queued. With no win, no winning paylines and no
        /// free spins in progress, a surprise roll can queue the ID 0 bonus and then the ID 1
        /// FREE_SPINS entry, in that order. Winning lines are cleared before returning in every
        /// case.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue) 
        {
            DoPaylinePayouts();

            // If we have winning line, we want to show those first
            if (GetTotalWinAmount() > 0)
            {
                BonusInformation freeFreespins = new BonusInformation();

                freeFreespins.eTaskType = BonusRoundTasks.BONUS;
                freeFreespins.iUniqueID = 2;
                freeFreespins.m_bUsePayoutTaskQueue = false;
                freeFreespins.fTimeToShowTriggered = 0;
                freeFreespins.fTimeToTransitionOutOf = 0;
                freeFreespins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                freeFreespins.bNeedsToShowPaylineInfo = false;
                AddBonusToQueue(freeFreespins, pQueue);
            }

            else if (!HaveWinningPaylines() && !m_bDoingFreeSpins)
            {
                // Determine if we trigger the Free Spins Win Jackpot - Surprise!!!!
                int iSurpriseFreeSpinBonus = Random.Range(0, surpriseBonusFrequencyUsingNumPaylines[m_iPaylinesBetCount]);

                // UnityEngine's integer Random.Range excludes its upper bound, so the roll runs
                // from 0 to n - 1, where n is the table entry for m_iPaylinesBetCount, and only 0
                // passes this test. For example, an entry of 20 triggers about one spin in 20,
                // while an entry of 1 always triggers. m_iPaylinesBetCount must be a valid index
                // into that table.
                if (iSurpriseFreeSpinBonus < 1)
                {
                    BonusInformation alienCowJackPot = new BonusInformation();

                    alienCowJackPot.eTaskType = BonusRoundTasks.BONUS;
                    alienCowJackPot.iUniqueID = 0;
                    // The triggered display lasts 2500 ms, cut to 10 ms with insta-spins, and this
                    // entry uses the payout task queue.
                    alienCowJackPot.fTimeToShowTriggered = 2500;
                    if (bInstaSpinsEnabled)
                        alienCowJackPot.fTimeToShowTriggered = 10.0f;

                    alienCowJackPot.fTimeToTransitionOutOf = 0;
                    alienCowJackPot.m_bUsePayoutTaskQueue = true;
                    alienCowJackPot.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    alienCowJackPot.bNeedsToShowPaylineInfo = false;
                    AddBonusToQueue(alienCowJackPot, pQueue);

                    BonusInformation freeSpins = new BonusInformation();

                    freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
                    freeSpins.iUniqueID = 1;
                    freeSpins.fTimeToShowTriggered = 0;
                    freeSpins.fTimeToTransitionOutOf = 2500;
                    if (bInstaSpinsEnabled)
                        freeSpins.fTimeToTransitionOutOf = 10.0f;

                    freeSpins.m_bUsePayoutTaskQueue = true;
                    freeSpins.bAddScatterPayoutsEvent = true;
                    freeSpins.bAddBonusOnlyPayoutEvent = true; // FOR DREAM WORLD
                    freeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    freeSpins.bNeedsToShowPaylineInfo = true;
                    // Sets iConsecutiveCollapse to 4, which RenderReelPlateLayer passes to the
                    // tally meter, before the seven-spin free-spins entry is queued.
                    iConsecutiveCollapse = 4; 
                    freeSpins.iFreeSpinCount = 7;
                    AddBonusToQueue(freeSpins, pQueue);
                }
            }
            ClearWinningLines();
        }

        /// <summary>
        /// True when GetWinningPaylines holds at least one line; the pre-pay step uses this to keep
        /// the surprise roll off spins that already have a winning payline.
        /// </summary>
        protected bool HaveWinningPaylines()
        {
            bool bHaveWinningPaylines = false;

            if (GetWinningPaylines().Size() > 0)
                bHaveWinningPaylines = true;

            return bHaveWinningPaylines;
        }

        /// <summary>
        /// Symbols 1 to 5 and the five free-spin character symbols form one family, and in
        /// SetPaylinePayout any two of them match each other. For example, a line starting 3, 2, 5
        /// counts as a run of three of symbol 3.
        /// </summary>
        public bool IsMixedSymbol(int symbol)
        {
            if ((symbol == 3) ||
                 (symbol == 2) ||
                 (symbol == 5) ||
                 (symbol == 4) ||
                 (symbol == 1) ||
                 (symbol == PLANET_MOOLAH_SYMBOL_FS_DOG) ||
                 (symbol == PLANET_MOOLAH_SYMBOL_FS_GAL) ||
                 (symbol == PLANET_MOOLAH_SYMBOL_FS_GUY) ||
                 (symbol == PLANET_MOOLAH_SYMBOL_FS_OLDLADY) ||
                 (symbol == PLANET_MOOLAH_SYMBOL_FS_OLDMAN))
                    return true;

            return false;
        } 

        public override void RenderReelPlateButtons()
        {

        }
        /// <summary>
        /// Steps back one page, wrapping from 0 to the last page; with 4 pages, index 0 becomes 3.
        /// </summary>
        public override void DoShowPreviousPaychart()
        {
            if (--m_iCurrentPaychartIndex < 0)
                m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;

            m_pMenuPreviousButtonSound.Play();
        }
        /// <summary>
        /// The first call while paycharts are not showing broadcasts the show event, switches the
        /// render state and opens page 0. Later calls advance one page and wrap from the last page
        /// back to 0.
        /// </summary>
        public override void DoShowNextPaychart()
        {
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
                m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
                m_iCurrentPaychartIndex = 0;
                m_pMenuButtonSound.Play();
            }
            else
            {
                if (++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts)
                    m_iCurrentPaychartIndex = 0;

                m_pMenuNextButtonSound.Play();
            }
        }

        /// <summary>
        /// Only indices 0 to 3 have a page image, and all are drawn at the same mid point; any
        /// other index draws no page.
        /// </summary>
        public override void RenderPaycharts()
        {
            // 4 pages of paycharts for Planet Moolah
            if(m_iCurrentPaychartIndex == 0)
            {
                payglass1Drawable.DrawMid(0.52f, 0.730f, null);
            }
            else if(m_iCurrentPaychartIndex == 1)
            {
                payglass2Drawable.DrawMid(0.52f, 0.730f, null);
            }
            else if (m_iCurrentPaychartIndex == 2)
            {
                payglass3Drawable.DrawMid(0.52f, 0.730f, null);
            }
            else if(m_iCurrentPaychartIndex == 3)
            {
                payglass4Drawable.DrawMid(0.52f, 0.730f, null);
            }

            us = new PhantomRect(0.25390625f, 0.78194445f, 0.14921875f, 0.08194444f);
            ut = new PhantomRect(0.40625f, 0.74444443f, 0.18593750f, 0.10277778f);
            uu = new PhantomRect(0.58984375f, 0.78194445f, 0.13359375f, 0.08194444f);
        }
        /// <summary>
        /// Scores one payline by walking left to right from the first symbol and counting how far
        /// the run continues by exact match, mixed-family match or wild substitution. It then pays
        /// the larger of the run's payout and the wilds-only payout. The line is recorded and
        /// broadcast only when credits are won.
        /// </summary>
        public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
        {
            WinningLineInfo winningLine = new WinningLineInfo();
            long creditsWon = 0;
            int symbolCount = 1;
            int wildCount = 0;
            int wildSub = 0;
            // Initially, the tested line symbol is the first symbol in the line.
            int testedSymbol = paylineSymbols.First();
            int regularSubstitutionSymbol = 0;


            // If the first symbol is a wild symbol, increase the wild count.
            if (SymbolIsWild(testedSymbol))
            {
                wildCount = 1;
                wildSub = 1;
            }

            // Go through the symbol line and check if it's the same as the tested symbol.
            for (int i = 1; i < paylineSymbols.Size(); i++)
            {
                // The four ways to extend the run are checked in order, and the first symbol that
                // fits none of them ends the run. So only runs that start at the left end of the
                // line are paid.
                if (paylineSymbols[i] == testedSymbol)
                {
                    symbolCount++;

                    if (SymbolIsWild(testedSymbol))
                    {
                        wildCount++;
                        wildSub = 1;
                    }
                }

                else if (IsMixedSymbol(testedSymbol) && IsMixedSymbol(paylineSymbols[i]))
                {
						// A mixed match leaves testedSymbol as the first symbol, so the payout is
						// looked up for that symbol.
						symbolCount++;

                        if (SymbolIsWild(testedSymbol))
                        {
                            wildCount++;
                            wildSub = 1;
                        }
				}

				else if (SymbolIsWild(paylineSymbols[i]) && WildsCountForSymbol(testedSymbol))
				{
						// A wild after a regular symbol extends the run without changing
						// testedSymbol. wildCount only rises while testedSymbol is still the wild.
						symbolCount++;
						wildSub = 1;
				}

				else if (SymbolIsWild(testedSymbol) && WildsCountForSymbol(paylineSymbols[i]))
				{
						// A regular symbol after leading wilds becomes the tested symbol. For
						// example, if the wild is not a mixed symbol and wilds count for 4, then
						// wild, wild, 4 gives wildCount 2 and symbolCount 3 with testedSymbol 4.
						testedSymbol = paylineSymbols[i];
						symbolCount++;
						wildSub = 1;
				}

				else
				{
						break;
				}
            }

            // If a scatter symbol is found on the line, then don't check for payouts.
            if (testedSymbol != GetScatterSymbol())
            {
                // Get the payout for the tested symbol on this line.
                long symbolPayout = 0;
                // Only the final testedSymbol is compared with the scatter; when it is the
                // scatter, creditsWon stays 0 and nothing is recorded.
                long wildPayout = 0;


                // Check that this tested type is not a wild symbol.
                if (SymbolIsWild(testedSymbol) == false)
                {
                    // The payout is the symbol's table value for the run length, times bet per
                    // line, times the payline multiplier, then times GetWildMultiplier when a wild
                    // took part. A run whose testedSymbol is still the wild gets no symbol payout
                    // here.
                    symbolPayout = GetSymbolPayout(testedSymbol, symbolCount) * m_iBetPerLine * GetMultiplierForPayline(payline);

                    // The wild symbol is assisting the regular symbol.
                    if (wildSub > 0)
                        symbolPayout *= GetWildMultiplier(paylineSymbols, symbolCount);
                }

                if (wildCount > 0)
                    wildPayout = GetSymbolPayout(GetWildSymbol(), wildCount) * m_iBetPerLine * GetMultiplierForPayline(payline);


                // The wilds-only payout wins only when strictly larger, so on a tie the regular
                // symbol is paid; if both payouts are 0, nothing is paid.
                if (wildPayout > symbolPayout)
                {
                    creditsWon = wildPayout;
                    winningLine.AddWinningSymbol(GetWildSymbol());
                    winningLine.winningSymbolCount = wildCount;
                    regularSubstitutionSymbol = GetWildSymbol();
                }

                else if (symbolPayout > 0)
                {
                    creditsWon = symbolPayout;
                    winningLine.AddWinningSymbol(testedSymbol);

                    winningLine.winningSymbolCount = symbolCount;
                    regularSubstitutionSymbol = testedSymbol;
                }
            }

            // If there is a payout, set the payout values.
            if(creditsWon > 0)
            {
                winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                winningLine.paylineIndex = payline;
                winningLine.creditsWon = creditsWon * GetMultiplierForPayout() * m_iPowerMultiplier;
                winningLine.text = GetLinePayText(payline + 1, winningLine.creditsWon);

                winningLine.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);

                // The event reports the rank of the symbol that was paid, which is the wild's rank
                // when the wilds-only payout won.
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(iSymbolRank[regularSubstitutionSymbol], winningLine.winningSymbolCount, m_bDoingFreeSpins));
                AddWinningLine(winningLine);
            }
        }

        /// <summary>
        /// Runs the line payouts again and, when there is any win, queues a BONUS entry with ID 3
        /// and no payout task queue; unlike the pre-pay step, there is no surprise roll. Winning
        /// lines are cleared before returning.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
        {

            DoPaylinePayouts();

            // If we have winning line, we want to show those first
            if (GetTotalWinAmount() > 0)
            {
                BonusInformation freeFreespins = new BonusInformation();

                freeFreespins.eTaskType = BonusRoundTasks.BONUS;
                freeFreespins.iUniqueID = 3;
                freeFreespins.fTimeToShowTriggered = 0;
                freeFreespins.m_bUsePayoutTaskQueue = false;
                freeFreespins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                freeFreespins.bNeedsToShowPaylineInfo = false;
                AddBonusToQueue(freeFreespins, pQueue);
            }

            ClearWinningLines();
        }

        public override void Draw()
        {
            base.Draw();
        }

        /// <summary>
        /// Each frame, draws either the base-game plate, frame, banner and logo or the free-spin
        /// plate and frame, followed by the tally meter and the eight meter tiles, which are also
        /// updated here. In free spins it returns after the meter, so the help and max-bet buttons
        /// are drawn only in the base game and only when CONFIG_ShowRetailDashboardButtons is set.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            // Both plates use the shared reel-plate scales and offsets from FiveReelSlotGame.
            RenderTransform rFlipTransform = new RenderTransform();
            rFlipTransform.xScale = FiveReelSlotGame.reelPlateXScale;
            rFlipTransform.yScale = FiveReelSlotGame.reelPlateYScale;

            // DRAW THE REEL PLATE FRAME...
            if (!m_bDoingFreeSpins)
            {
                float textLogoX, textLogoY;
                if (usingJPSCFormat)
                { 
                    if(JPSCFormatMobileHD)
                        textLogoX = 350;
                    else
                        textLogoX = 275;

                    textLogoY = 125f;
                }
                else
                {
                    textLogoX = 371.5f;
                    textLogoY = 566;
                }
       
                reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + FiveReelSlotGame.reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + FiveReelSlotGame.reelPlateYOffset, rFlipTransform);
                m_pReelFrameTexture.DrawMid(0.5f, 0.466666659f);

                // Logo positions are given on a 1280 by 720 grid and divided down to normalized
                // coordinates; for example, 371.5 and 566 become about 0.290 and 0.786. The game
                // logo sits 15 and 5 less than the banner on each axis.
                m_pLogoTextBannerTexture.DrawMid(textLogoX / 1280f, textLogoY / 720f);

                m_pGameLogoTexture.DrawMid((textLogoX - 15) / 1280f, (textLogoY - 5) / 720f);
            }
            else
            {
                freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + FiveReelSlotGame.reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + FiveReelSlotGame.reelPlateYOffset, rFlipTransform);
                m_pFreeSpinReelFrameTexture.DrawMid(0.5f, 0.466666659f);
            }

            if (!m_bDoingFreeSpins)
            {
                // The meter shows iConsecutiveCollapse; the base-game and free-spin modes differ
                // only in where it is drawn.
                triggerBonusTallyMeter.DrawMid(BaseTallyMeterInitialX, BaseTallyMeterInitialY, iConsecutiveCollapse);
                for (int i = 0; i < 8; i++)
                {
                    m_pBonusMeterTilesSprite[i].Update();
                    m_pBonusMeterTilesSprite[i].Draw();
                }   

                if (OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardText)
                {
                    m_pReelPlateCreditMeterTexture.DrawMid(0.434375f, 0.822222238f);
                    m_pReelPlateBetMeterTexture.DrawMid(0.54804688f, 0.822222238f);
                    m_pReelPlateWinMeterTexture.DrawMid(0.66289062f, 0.822222238f);
                }
            }
            else
            {
                triggerBonusTallyMeter.DrawMid(FSTallyMeterInitialX, FSTallyMeterInitialY, iConsecutiveCollapse);
                for (int i = 0; i < 8; i++)
                {
                    m_pBonusMeterTilesSprite[i].Update();
                    m_pBonusMeterTilesSprite[i].Draw();
                }

                // While bonus ID 0 is current in free spins, the free-spin meter labels are
                // skipped.
                if (GetCurrentBonusID() == 0)
                {
                   
                }
                else if (OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardText)
                {
                    m_pReelPlateFSCreditMeterTexture.DrawMid(0.4828125f, 0.823611140f);
                    m_pReelPlateFSBetMeterTexture.DrawMid(0.59648436f, 0.823611140f);
                    m_pReelPlateFSWinMeterTexture.DrawMid(0.71132815f, 0.823611140f);
                }
                return;
            }

            if (!OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardButtons)
                return;

            // Button texture 0 means usable, 2 means hovered, 3 means hovered with the left button
            // held, and 1 means not usable. Both buttons also count as not usable until the
            // cascade sprite at reel 4, row 2 has finished its actions.
            if (collectButton.GetEnabled() && !m_bDoingFreeSpins)
            {
                if (rHelpPageButtonRect.Contains(PhantomUtil.GetCurrentMouseCoord()))
                {
                    if ((m_eGameState == GameStates.PLACING_BETS) && (m_pCascadeSymbolSprite[4, 2].ActionsComplete()))
                    {
                        if (Input.GetMouseButton(0))
                            m_pHelpPageButtonTexture[3].DrawMid(rHelpPageButtonRect.Center());
                        else
                            m_pHelpPageButtonTexture[2].DrawMid(rHelpPageButtonRect.Center());
                    }
                    else
                        m_pHelpPageButtonTexture[1].DrawMid(rHelpPageButtonRect.Center());
                }
                else
                {
                    if ((m_eGameState == GameStates.PLACING_BETS) && (m_pCascadeSymbolSprite[4, 2].ActionsComplete()))
                        m_pHelpPageButtonTexture[0].DrawMid(rHelpPageButtonRect.Center());
                    else
                        m_pHelpPageButtonTexture[1].DrawMid(rHelpPageButtonRect.Center());
                }


                if (rMaxBetButtonRect.Contains(PhantomUtil.GetCurrentMouseCoord()))
                {
                    if (OkToFireMaxBet() && (m_pCascadeSymbolSprite[4, 2].ActionsComplete()))
                    {
                        if (Input.GetMouseButton(0))
                            m_pMaxBetButtonTexture[3].DrawMid(rMaxBetButtonRect.Center());
                        else
                            m_pMaxBetButtonTexture[2].DrawMid(rMaxBetButtonRect.Center());
                    }
                    else
                        m_pMaxBetButtonTexture[1].DrawMid(rMaxBetButtonRect.Center());
                }
                else
                {
                    if (OkToFireMaxBet() && (m_pCascadeSymbolSprite[4, 2].ActionsComplete())) 
                        m_pMaxBetButtonTexture[0].DrawMid(rMaxBetButtonRect.Center());
                    else
                        m_pMaxBetButtonTexture[1].DrawMid(rMaxBetButtonRect.Center());
                }
            }
            else
            {
                // Free spins already returned above, so this branch means collectButton is
                // disabled, and both buttons show texture 1.
                m_pHelpPageButtonTexture[1].DrawMid(rHelpPageButtonRect.Center());
                m_pMaxBetButtonTexture[1].DrawMid(rMaxBetButtonRect.Center());
            }
        }
    }
}
