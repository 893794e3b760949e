/*
 * Runs the bonus rounds of a five-reel slot as three branches chosen by GetCurrentBonusID: 1
 * respins reels, 2 animates a two-hit counter that climbs a prize ladder, and 3 stages the
 * free-spin intro. InitBonus queues time-stamped sprite actions and changes reel state once per
 * bonus; UpdateBonus runs repeatedly and calls CheckPayoutStatus when the queued work is done. The
 * branches share the prize fields (m_iBonusCurrentPrizeValue, m_iBonusNextPrizeValue,
 * m_iBonusNextPrizeLevel), m_iRemainingGirls, m_iNumberFreeSpinsWon and the bRespinThisReel flags.
 * When bInstaSpinsEnabled is set, the animations are skipped and results are settled right away.
 * PaidForSpin reads the free-spin and respin flags these branches set.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot.BrazilianBeauty
{
public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame
{
    #region BonusRound Initialization
    /// <summary>
    /// Sets up the bonus returned by GetCurrentBonusID. Most work is queued on sprites at absolute
    /// millisecond times built from PhantomGetTimeMS, so the order of the calls does not set the
    /// order on screen.
    /// </summary>
    public override void InitBonus()
    {
        base.InitBonus();
        // For every reel that shows symbol 11 there is one animated hit. Each hit moves
        // m_iRemainingGirls between 2 and 1, and every second hit pays the next rung of the prize
        // ladder.
        if (GetCurrentBonusID() == 2)
        {
            // Every effect sprite starts hidden, because the queued fades below only bring each
            // one in at its own moment.
            m_pBonusBeautySprite.SetFadeLevel(0.0f);
            m_pBonusGirlWhiteSprite.SetFadeLevel(0.0f);
            m_pBonusMiddleWhiteSprite.SetFadeLevel(0.0f);
            m_pBonusSideWhiteSprite.SetFadeLevel(0.0f);
            m_pOrangeGlowSprite.SetFadeLevel(0.0f);
            // fTime is the shared clock for all the hits. It moves forward after each reel, so
            // when several reels show the symbol their sequences run one after another instead of
            // overlapping.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            for (int iReel = 0; iReel < 5; iReel++)
            {
                if (GetNumberOfSymbolsOnReel(iReel, 11, false) > 0)
                {
                    int iRow = GetSymbolRowOnReel(iReel, 11);

					long iPrizeToAdd = 0;
					int iLineCounter = 0;
                    PhantomPoint ptMidPos = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);
                    // The symbol's centre is shifted by 0.07083333 in y, and that point is used as
                    // the beauty sprite's move target and as the heart's start point.
                    ptMidPos.y -= 0.07083333f;

                    if (bInstaSpinsEnabled == false)
                    {
                        m_pBonusBeautySprite.QueueMove(fTime, ptMidPos, 33.3f);
                        m_pBonusBeautySprite.QueueFade(fTime + 33.3f, 0.0f, 1.0f, 33.3f);
                        m_pBonusBeautySprite.QueueStartAnimation(fTime + 66.6f);
                        m_pBonusBeautySprite.QueuePlaySound(fTime + 66.6f, m_pSampleGirlStop);
                        fTime -= 500.0f;
                        m_pGlowHeartSprite.QueueFade(fTime + 2300.0f, 0.0f, 1.0f, 33.3f);
                        m_pGlowHeartSprite.QueueStartAnimation(fTime + 2300.0f);
                        // The parabola runs for 1687.5 ms, which is 3987.5 minus 2300. The heart
                        // therefore arrives just as its fade-out, the explosion and the meter
                        // effect begin.
                        m_pGlowHeartSprite.QueueSkewedParabola(fTime + 2300.0f, ptMidPos, new PhantomPoint(0.509375f, 0.12222222f), 0.25f, 1687.5f);
                        m_pGlowHeartSprite.QueueFade(fTime + 3987.5f, 1.0f, 0.0f, 33.3f);
                        pExplosion.QueueStartAnimation(fTime + 3987.5f);
                        m_pMeterEffectSprite.QueueFade(fTime + 3987.5f, 0.0f, 1.0f, 50.0f);
                        m_pMeterEffectSprite.QueueStartAnimation(fTime + 3987.5f);
                        m_pMeterEffectSprite.QueueFade(fTime + 5487.5f, 1.0f, 0.0f, 50.0f);
                        m_pBonusGirlWhiteSprite.QueueFade(fTime + 3987.5f, 1.0f, 0.0f, 100.0f);
                        m_pBonusMiddleWhiteSprite.QueueFade(fTime + 3987.5f, 0.0f, 1.0f, 100.0f);
                        m_pBonusMiddleWhiteSprite.QueueFade(fTime + 4087.5f, 1.0f, 0.0f, 166.6f);
                        m_pBonusSideWhiteSprite.QueueFade(fTime + 4087.5f, 0.0f, 1.0f, 66.6f);
                        m_pBonusSideWhiteSprite.QueueFade(fTime + 4154.0f, 1.0f, 0.0f, 100.0f);
                        m_pOrangeGlowSprite.QueueFade(fTime + 4120.8f, 1.0f, 0.0f, 133.3f);
                        fTime += 500.0f;
                        m_pBeautyLandSprite[iReel].QueueStopAnimation(fTime + 66.6f);
                        m_pBeautyLandSprite[iReel].QueueFade(fTime + 33.3f, 1.0f, 0.0f, 33.3f);
                        m_pBonusBeautySprite.QueueFade(fTime + 2533.3f, 1.0f, 0.0f, 33.3f);
                        // The dummy action keeps the beauty sprite busy for 5000 ms. UpdateBonus
                        // waits for ActionsComplete on this sprite before it calls
                        // CheckPayoutStatus, so this holds the bonus open while the animation
                        // plays. With instaspins, nothing is queued on this sprite here.
                        m_pBonusBeautySprite.QueueDummyAction(fTime, 5000.0f);
                    }
                    // m_iRemainingGirls toggles between 2 and 1. Case 2 is the first hit, which
                    // only lights the pulse meter. Case 1 is the second hit, which pays a prize
                    // and resets the counter to 2. Any other value leaves the counter unchanged.
                    switch(m_iRemainingGirls)
                    {
                        case 2:
                            if (bInstaSpinsEnabled == false)
                            {
                                m_pRemainingGirlCountSprite.QueuePlaySound(fTime + 4200.0f, m_pSampleGirlLand);
                                m_pBonusSwirlSprite.QueueFade(fTime + 4200.0f, 1.0f, 0.0f, 1000.0f);
                                m_pBonusSwirlSprite.QueueScale(fTime + 4200.0f, 1.0f, 1.7f, 1000.0f);
                                // On the first hit, the counter sprite plays tiles 0 up to
                                // BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO at 24, and the pulse meter fades
                                // in. The pulse meter is faded back out on the second hit.
                                m_pRemainingGirlCountSprite.QueueTileMapAnimation(fTime + 4200.0f, 0, BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO, 24.0f);
                                m_pBonusPulseMeterSprite.QueueFade(fTime + 4200.0f, 0.0f, 1.0f, 100.0f);
                                m_pBonusPulseMeterSprite.QueueStartAnimation(fTime + 4200.0f);
                            }
                            m_iRemainingGirls = 1;
                        break;
                        case 1:
                            if (bInstaSpinsEnabled == false)
                            {
                                m_pRemainingGirlCountSprite.QueuePlaySound(fTime + 4200.0f, m_pSampleGirlLand2);
                                m_pBonusPulseMeterSprite.QueueFade(fTime + 4200.0f, 1.0f, 0.0f, 100.0f);
                                m_pBonusPulseMeterSprite.QueueStopAnimation(fTime + 4300.0f);
                                m_pRemainingGirlCountSprite.QueueFade(fTime + 4200.0f, 1.0f, 0.0f, 100.0f);
                                m_pBonusPrizeBarSprite[0].QueueFade(fTime + 4200.0f, 0.0f, 1.0f, 100.0f);
                                m_pBonusPrizeBarSprite[0].QueueScale(fTime + 4200.0f, 0.0f, 1.0f, 500.0f);
                                m_pBonusPrizeBarSprite[1].QueueFade(fTime + 4700.0f, 0.0f, 1.0f, 250.0f);
                                m_pBonusPrizeBarSprite[1].QueueFade(fTime + 4950.0f, 1.0f, 0.0f, 250.0f);
                                m_pBonusPrizeBarSprite[0].QueueScale(fTime + 8700.0f, 1.0f, 0.0f, 500.0f);
                                m_pBonusPrizeBarSprite[0].QueueFade(fTime + 9100.0f, 1.0f, 0.0f, 100.0f);
                                // Four gems leave the current-prize text 500 ms apart. Each flies
                                // a 2100 ms skewed parabola to a random x between 0.1 and 0.7 at y
                                // 1.0888889, then fades at 2000 ms and stops at 2100 ms after its
                                // own start.
                                for (int iStar = 0; iStar < 4; iStar++)
                                {
                                    m_pGemAnimSprite[iStar].SetMidPosition(m_pCurrentPrizeTextSprite.GetMidPosition());
                                    m_pGemAnimSprite[iStar].QueueFade(fTime + 4700.0f + iStar * 500.0f, 0.0f, 1.0f, 100.0f);
                                    m_pGemAnimSprite[iStar].QueueStartAnimation(fTime + 4700.0f + iStar * 500.0f);

                                    float fStar1X = UnityEngine.Random.Range(0.1f, 0.7f);
                                    m_pGemAnimSprite[iStar].QueueSkewedParabola(fTime + 4700.0f + iStar * 500.0f, new PhantomPoint(fStar1X, 1.0888889f), -(0.33f), 2100.0f);
                                    m_pGemAnimSprite[iStar].QueueFade(fTime + 6700.0f + iStar * 500.0f, 1.0f, 0.0f, 100.0f);
                                    m_pGemAnimSprite[iStar].QueueStopAnimation(fTime + 6800.0f + iStar * 500.0f);
                                }
                            }
                            // The prize shown so far is kept as iPrizeToAdd, the start of the
                            // count-up, and the current prize moves up to the ladder's next value.
                            iPrizeToAdd = m_iBonusCurrentPrizeValue;
                            m_iBonusCurrentPrizeValue = m_iBonusNextPrizeValue;

                            if (bInstaSpinsEnabled == false)
                            {
                                m_pCurrentPrizeTextSprite.QueuePlaySound(fTime + 4700, m_pSamplePMBangup);
                                // The count-up writes 101 text frames, 13 ms apart, from 4700 to
                                // 6000. Frame i shows old + (int)((new - old) * i * 0.01). For
                                // example, old 50 and new 125 give 87 at i = 50.
                                for (iLineCounter = 0; iLineCounter <= 100; iLineCounter++)
                                    m_pCurrentPrizeTextSprite.QueueChangeText(fTime + (4700.0f + iLineCounter * 13.0f), PhantomSlotUtil.GetCreditsString(iPrizeToAdd + (int)((m_iBonusCurrentPrizeValue - iPrizeToAdd) * (iLineCounter * 0.01f)), m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                                // At 6000 the exact final amount is written again, so the display
                                // ends on the true value rather than on the float-scaled last
                                // frame.
                                m_pCurrentPrizeTextSprite.QueueChangeText(fTime + 6000.0f, PhantomSlotUtil.GetCreditsString(m_iBonusCurrentPrizeValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                            }
                            else
                            {
                                // With instaspins, the same frames are all stamped with the
                                // current time, so the counter jumps to the final value with no
                                // visible count.
                                for (iLineCounter = 0; iLineCounter <= 100; iLineCounter++)
                                    m_pCurrentPrizeTextSprite.QueueChangeText(PhantomUtil.PhantomGetTimeMS(), PhantomSlotUtil.GetCreditsString(iPrizeToAdd + (int)((m_iBonusCurrentPrizeValue - iPrizeToAdd) * (iLineCounter * 0.01f)), m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                                m_pCurrentPrizeTextSprite.QueueChangeText(PhantomUtil.PhantomGetTimeMS(), PhantomSlotUtil.GetCreditsString(m_iBonusCurrentPrizeValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                            }
							// This sets the new next prize as a multiple of the total bet (bet per
							// line times paylines bet), looked up by the level before it is
							// incremented. With a total bet of 25, level 3 gives 20x, which is
							// 500. The multiples for levels 0 to 9 are 2, 5, 10, 20, 30, 40, 50,
							// 100, 200 and 300.
							long value = m_iBonusNextPrizeLevel;
							if (value == 0)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 2;
							else if (value == 1)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 5;
							else if (value == 2)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 10;
							else if (value == 3)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 20;
							else if (value == 4)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 30;
							else if (value == 5)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 40;
							else if (value == 6)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 50;
							else if (value == 7)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 100;
							else if (value == 8)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 200;
							else if (value == 9)
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 300;
							
							// Above level 9, each level adds 10x to 300x. Level 12 gives 300 + 10
							// * 3 = 330x, which is 8250 at a total bet of 25.
							if (m_iBonusNextPrizeLevel > 9) {
								m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * (300 + 10 * (m_iBonusNextPrizeLevel - 9));
							}
                            // The level is raised after the lookup, so the ladder begins where
                            // bonus 1 or 3 set it: a next value of 2x at level 1. The first payout
                            // then pays 2x, and the following next value is 5x.
                            m_iBonusNextPrizeLevel += 1;
                            // The next-prize text is replaced at once. In the animated path, the
                            // sprite only fades in at 4700, so the new amount is not shown before
                            // then.
                            m_pNextPrizeTextSprite.QueueChangeText(PhantomUtil.PhantomGetTimeMS(), PhantomSlotUtil.GetCreditsString(m_iBonusNextPrizeValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                            if (bInstaSpinsEnabled == false)
                            {
                                m_pNextPrizeTextSprite.QueueFade(fTime + 4700.0f, 0.0f, 1.0f, 100.0f);
                                m_pNextPrizeTextSprite.QueueFade(fTime + 8600.0f, 1.0f, 0.0f, 100.0f);

                                // The free-spin music is faded out only while the raised level is
                                // 7 or lower.
                                if (m_iBonusNextPrizeLevel <= 7)
                                    m_pRemainingGirlCountSprite.QueueFadeOutSound(fTime + 4700.0f, 250.0f, m_pSampleFreeSpinMusic, false);

                                m_pRemainingGirlCountSprite.QueueTileMapAnimation(fTime + 4300.0f, 0, 0, 24.0f);
                                m_pRemainingGirlCountSprite.QueueFade(fTime + 6500.0f, 0.0f, 1.0f, 100.0f);
                            }
                            // This resets the counter, so the next symbol hit starts a new pair.
                            m_iRemainingGirls = 2;
                            if (bInstaSpinsEnabled == false)
                            {
                                // A paying hit holds the beauty sprite 5000 ms longer and moves
                                // fTime on by an extra 5000, giving 10000 in total with the step
                                // below, which leaves room for the prize bar's 9100 ms sequence.
                                m_pBonusBeautySprite.QueueDummyAction(fTime, 5000.0f);
                                fTime += 5000.0f;
                            }
                        break;
                    }
                    fTime += 5000.0f;
                }
            }
        }

        //RESPIN BONUS ROUND
        if (GetCurrentBonusID() == 1)
        {
            // This flag makes PaidForSpin return false while the respin runs.
            m_bDoingRespinBonus = true;
            int iNumberOfRespinReels = 0;

            // With instaspins, the respin is resolved and paid within this call, and the method
            // returns before the animated path below.
            if (bInstaSpinsEnabled)
            {
                for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
                {
                    // A reel is respun only when it shows no bonus symbol. Reels that already hold
                    // one are kept.
                    if (GetNumberOfSymbolsOnReel(iReel, GetBonusSymbol(), false) == 0)
                    {
                        bRespinThisReel[iReel] = true;
                        iNumberOfRespinReels++;
                    }
                    else
                    {
                        bRespinThisReel[iReel] = false;
                    }
                }
                // The current reels are saved before any reel is moved. The later call to
                // SetSavedReelsToFadeOut depends on this saved set.
                SetSavedReels();

                if (iNumberOfRespinReels > 0)
                {
                    InitRespinReelProbs();
                    PreSpinCleanUp();
                    for (int iReel = 0; iReel < 5; iReel++)
                    {
                        if (bRespinThisReel[iReel] == true)
                        {
                            // A respun reel jumps straight to a random stop in the range 0 to
                            // stops minus 1, and the landing is reported to the base class as if
                            // the reel had finished spinning.
                            slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()));
							HandleReelLandedEvent(iReel, 0);
						}		
                    }
                }

                //Now let's evaluate the what the
                //number of FS we've qualify for based on
                //the results
                int iNumberOfFreeSpinReels = 0;
                // The score counts one per reel kept from the trigger, plus one per respun reel
                // that landed BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD. For example, 3 kept reels plus
                // one respun reel with that symbol give 4. The score ranges from 0 to 5.
                for (int iReel = 0; iReel < 5; iReel++)
                {
                    if (bRespinThisReel[iReel] == false)
                        iNumberOfFreeSpinReels++;

                    if (
                        (bRespinThisReel[iReel] == true)
                        && 
                        (GetNumberOfSymbolsOnReel(iReel, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, false) > 0)
                    )
                        iNumberOfFreeSpinReels++;
                }

            // Only scores of 3, 4 or 5 set m_iNumberFreeSpinsWon. Every other score leaves it at
            // 0.
            m_iNumberFreeSpinsWon = 0;

            switch (iNumberOfFreeSpinReels)
            {
                case 3:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_WILD;
                    break;

                case 4:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_FS_FLUTE;
                    break;
                case 5:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_FS_SUN_GOD;
                    break;
            }

                // The prize ladder and counter are reset to the same starting state as the bonus 3
                // setup in UpdateBonus: current prize 0, next prize 2x the total bet, level 1.
                m_iRemainingGirls = 2;
                m_iBonusCurrentPrizeValue = 0;
                m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 2;
                m_iBonusNextPrizeLevel = 1;
                m_bDoingFreeSpins = true;
                InitFreeSpinReelProbs();
                // The reels saved above fade out while the free-spin reels, using the
                // probabilities set just before, fade in, each over 50.
                SetSavedReelsToFadeOut(50.0f);
                SetReelsToFadeIn(50.0f);

                // This queues the free-spin task with the award from the switch above, and
                // highlights the winning symbols on the paybox.
                BonusInformation RespinWinBonus = new BonusInformation();
                RespinWinBonus.bNeedsToShowPaylineInfo = true;
                RespinWinBonus.fTimeToShowTriggered = 0.0f;
                RespinWinBonus.fTimeToTransitionOutOf = 10.0f;
                RespinWinBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
                RespinWinBonus.iUniqueID = 0;
                RespinWinBonus.iFreeSpinCount = m_iNumberFreeSpinsWon;
                RespinWinBonus.m_bUsePayoutTaskQueue = true;
                RespinWinBonus.bAddPaylinePayoutsEvent = true;
                RespinWinBonus.bAddScatterPayoutsEvent = true;
                RespinWinBonus.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
                RespinWinBonus.line.AddWinningSymbol(GetBonusSymbol());
                RespinWinBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                // Symbol rows are indexed from 1 to the row count here, matching the iRow + 1 used
                // by the overlay loop below. Every cell showing image 9 or
                // BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD is marked as a symbol of interest.
                for (int reel = 0; reel < 5; reel++)
                    for (int row = 1; row < SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1; row++)
                    {
                         if((GetSymbolImageIndex(reel, row) == 9) || (GetSymbolImageIndex(reel, row) == BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD))
                            RespinWinBonus.line.AddSymbolOfInterest(reel, row);    
                    }
                AddBonusToQueue(RespinWinBonus, GetRelevantTaskQueue());
                // A PAYOUT task is queued after the free-spin task, so the order in the queue is
                // free spins first, then payout.
                BonusInformation Payout = new BonusInformation();
                Payout.eTaskType = BonusRoundTasks.PAYOUT;
                Payout.bAddPaylinePayoutsEvent = true;
                Payout.bAddScatterPayoutsEvent = true;
                AddBonusToQueue(Payout, GetRelevantTaskQueue());
                    m_bDoingRespinBonus = false;
                    CheckPayoutStatus();
                return;

            }
            // If the entry title bar is showing, it is swapped for the exit bar, which animates
            // and then fades after 1000 ms.
            if (m_pTitleBarEnterSprite.GetFadeLevel() > 0)
            {
                m_pTitleBarEnterSprite.SetFadeLevel(0.0f);
                m_pTitleBarExitSprite.SetFadeLevel(1.0f);
                m_pTitleBarExitSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                m_pTitleBarExitSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1000.0f, 1.0f, 0.0f, 33.3f);
            }
            m_pRespinTriggerSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1000.0f, 0.0f, 1.0f, 33.3f);
            m_pRespinTriggerSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 1000.0f, m_pSampleRespinTrigger2);
            // The trigger sprite plays tiles 0 to 5 forward at +1000 and backward at +2575, then
            // fades out at about +2917.
            m_pRespinTriggerSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 1000.0f, 0, 5, 16.0f);
            m_pRespinTriggerSprite.QueueBackwardsTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 2575.0f, 0, 5, 16.0f);
            m_pRespinTriggerSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 2916.7f, 1.0f, 0.0f, 33.3f);
            // For each visible cell, an overlay tile is chosen from the symbol's image index.
            // Images 0 to 6 keep their own index, 7 and 8 map to 37 and 38, 9 maps to 67, and 10
            // maps to 39. Any other image keeps tile 0, which is set first.
            for (int iReel = 0; iReel < 5; iReel++)
            {
                bRespinThisReel[iReel] = false;
                for (int iRow = 0; iRow < 3; iRow++)
                {
                    m_pRespinOverlay[iReel, iRow].SetCurrentTile(0);
                    switch (GetSymbolImageIndex(iReel, iRow + 1))
                    {
                        case 0:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(0);
                            break;
                        case 1:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(1);
                            break;
                        case 2:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(2);
                            break;
                        case 3:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(3);
                            break;
                        case 4:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(4);
                            break;
                        case 5:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(5);
                            break;
                        case 6:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(6);
                            break;
                        case 7:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(37);
                            break;
                        case 8:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(38);
                            break;
                        case 9:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(67);
                            // Image 9 starts the shared flame tilemap, only if it is not already
                            // running, and places that reel's flame sprite 0.05 above the symbol's
                            // centre.
                            if (!m_pSunGodFlameAnimTilemap.IsAnimating())
                                m_pSunGodFlameAnimTilemap.StartAnimating();
                            m_pSunGodFlameSprite[iReel].SetMidPosition( SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow + 1, m_eSlotType).x, 
                                                                        SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow + 1, m_eSlotType).y - 0.05f );
                            m_pSunGodFlameSprite[iReel].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 250.0f);

                            break;
                        case 10:
                            m_pRespinOverlay[iReel, iRow].SetCurrentTile(39);
                            break;
                    }
                    m_pRespinOverlay[iReel, iRow].SetFadeLevel(1.0f);
                }


                // Reels without a bonus symbol are marked for respin, and fire plays on them from
                // about +2950 to +5000.
                if (GetNumberOfSymbolsOnReel(iReel, GetBonusSymbol(), false) == 0)
                {//RESPIN!!
                    bRespinThisReel[iReel] = true;
                    iNumberOfRespinReels++;
                    m_pRespinFireSprite[iReel].QueueFade(PhantomUtil.PhantomGetTimeMS() + 2950.0f, 0.0f, 1.0f, 33.3f);
                    m_pRespinFireSprite[iReel].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 3000.0f);
                    m_pRespinFireSprite[iReel].QueueFade(PhantomUtil.PhantomGetTimeMS() + 5000.0f, 1.0f, 0.0f, 33.3f);
                }
            }
            pRespinOverlayRectControl.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 3000.0f, m_pSampleRespinFlames);
            // The overlay rectangle starts at y 0.5472222 and slides to 0 over 1500 ms, starting
            // as the reels begin to spin.
            pRespinOverlayRectControl.SetMidPosition(0.0f, 0.5472222f);
            pRespinOverlayRectControl.QueueMove(PhantomUtil.PhantomGetTimeMS() + 2950.0f, new PhantomPoint(0.0f, 0.0f), 1500.0f);
            pRespinOverlayRectControl.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS() + 4500.0f, 500.0f, m_pSampleRespinFlames, false);
            // The reels are saved here, before any reel is spun, so this captures the trigger
            // layout.
            SetSavedReels();
            // When no reel needs a respin, nothing is spun. UpdateBonus then finds no reel
            // spinning, scores 5 for five kept reels, and finishes the bonus.
            if (iNumberOfRespinReels > 0)
            {
                pRespinOverlayRectControl.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2700.0f, m_pSampleDrumRoll, true);
                InitRespinReelProbs();
                PreSpinCleanUp();
                StartStoryboardMusic();
                // Respun reels spin for 6000 ms, plus 2000 more for each later respun reel, giving
                // 6000, 8000 and so on. Kept reels also spin, for 2000 + 500 * reel (2000 to
                // 4000), so they stop before any respun reel. Every reel starts at +2950.
                float fSpinLength = 3000.0f + 3000.0f;
                for (int iReel = 0; iReel < 5; iReel++)
                {
                    if (bRespinThisReel[iReel] == true)
                    {
                        slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + 2950.0f, fSpinLength, UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
                        fSpinLength += 2000.0f;
                    }
                    else
                    {
                        slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + 2950.0f, 2000.0f + iReel * 500.0f, UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
                    }
                }
            }
        }

        //FREE SPIN BONUS ROUND
        if (GetCurrentBonusID() == 3)
        {
            // fFreeSpinSetupTimer is the reference time for the bonus 3 steps in UpdateBonus, at
            // 5000 and 10800 ms.
            fFreeSpinSetupTimer = PhantomUtil.PhantomGetTimeMS();
            m_pPurpleStripSprite.SetFadeLevel(0.0f);
            m_pPurpleStripSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 2000.0f, 0.0f, 0.5f, 500.0f);
            m_pPurpleStripSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2000.0f, m_pSampleBaseToFreeTransition);

            m_pFSMessageFireSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
            m_pFSMessageFireSprite.SetFadeLevel(0.0f);
            m_pFSMessageFireSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 2500.0f, 1.0f, 500.0f);
            m_pFSMessageFireSprite.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS() + 3000.0f, 100.0f, m_pSampleFreeSpinMusicIntro, true, 100);

            m_pFreeSpinAnnounceSprite.SetFadeLevel(0.0f );
            m_pFreeSpinAnnounceSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 2500.0f, 1.0f, 500.0f );

            m_pFreeSpinNumAnnounceSprite[0].SetFadeLevel(0.0f);
            m_pFreeSpinNumAnnounceSprite[1].SetFadeLevel(0.0f);
            m_pFreeSpinNumAnnounceSprite[2].SetFadeLevel(0.0f);
            // The number sprite matches the award: 10 spins show sprite 0, 15 show sprite 1, and
            // 20 show sprite 2. Any other award shows no number.
            switch( m_iNumberFreeSpinsWon )
            {
                case 10:
                    m_pFreeSpinNumAnnounceSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 2500.0f, 1.0f, 500.0f);
                break;

                case 15:
                    m_pFreeSpinNumAnnounceSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 2500.0f, 1.0f, 500.0f);
                break;

                case 20:
                    m_pFreeSpinNumAnnounceSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 2500.0f, 1.0f, 500.0f);
                break;
            }

            // Both bars start at x -0.1328125 and slide to 0.5 from +7500 over 800 ms. UpdateBonus
            // waits for the lower bar to reach exactly 0.5 before it continues the setup.
            m_pUpperBarSprite.SetMidPosition(-0.1328125f, 0.10069445f);
            m_pUpperBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.10069445f), 800.0f);

            m_pLowerBarSprite.SetMidPosition(-0.1328125f, 0.7916667f);
            m_pLowerBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.7916667f), 800.0f);

            // The two layouts differ only in the y positions of the infill and the top-award text.
            if (CONFIG_usingJPSCFormat)
            {
                m_pInfillSprite1.SetMidPosition(1.1328125f, 0.43055555f);
                m_pInfillSprite1.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.43055555f), 800.0f);
                m_pInfillSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 7500.0f, m_pSampleSlideSFX);


                m_pTopAwardTextSprite.SetMidPosition(1.1328125f, 0.5416667f);
                m_pTopAwardTextSprite.SetFadeLevel(0.0f);
                // The top award is 300 times the total bet, the level 9 value of the ladder. For
                // example, a total bet of 25 shows 7500.
                long iBonusValue = m_iBetPerLine * m_iPaylinesBetCount * 300;
                m_pTopAwardTextSprite.SetText(PhantomSlotUtil.GetCreditsString(iBonusValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                m_pTopAwardTextSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.5416667f), 800.0f);
                m_pTopAwardTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 8300.0f, 0.0f, 1.0f, 250.0f);

            }
            else
            {
                m_pInfillSprite1.SetMidPosition(1.1328125f, 0.4576389f);
                m_pInfillSprite1.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.4576389f), 800.0f);
                m_pInfillSprite1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 7500.0f, m_pSampleSlideSFX);



                m_pTopAwardTextSprite.SetMidPosition(1.1328125f, 0.6013889f);
                m_pTopAwardTextSprite.SetFadeLevel(0.0f);
                long iBonusValue = m_iBetPerLine * m_iPaylinesBetCount * 300;
                m_pTopAwardTextSprite.SetText(PhantomSlotUtil.GetCreditsString(iBonusValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                m_pTopAwardTextSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 7500.0f, new PhantomPoint(0.5f, 0.6013889f), 800.0f);
                m_pTopAwardTextSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 8300.0f, 0.0f, 1.0f, 250.0f);
            }


            pSplashStars.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + 8300.0f );
        }
    }
    #endregion

    #region BonusRound Rendering
    /// <summary>
    /// Draws the reels first, so the particles and swirl appear on top. The explosion, meter stars
    /// and swirl are updated here, while the splash stars are updated by UpdateBonus during bonus
    /// 3.
    /// </summary>
    public override void RenderBonusRound()
    {
        RenderReelStuff();

        pSplashStars.Draw();
        pExplosion.Update();
        pExplosion.Draw();
        pMeterStars.Update();
        pMeterStars.Draw();
        m_pBonusSwirlSprite.Update();
        m_pBonusSwirlSprite.Draw();
    }
    #endregion

    #region BonusRound Updates
    /// <summary>
    /// Runs repeatedly. Each branch waits for its own condition and then calls CheckPayoutStatus or
    /// finishes the setup.
    /// </summary>
    public override void UpdateBonus()
    {
        base.UpdateBonus();
        if (GetCurrentBonusID() == 2)
        {
            // Whenever the free-spin music stops, including after the fade-out queued at prize
            // levels up to 7, it is started again.
            if (m_pSampleFreeSpinMusic.IsPlaying() == false)
            {
                StartFreeSpinMusic();
            }
            // The wait ends when the beauty sprite's queued actions, including the 5000 ms dummy
            // actions, are all finished.
            if (m_pBonusBeautySprite.ActionsComplete() == true)
            {
                CheckPayoutStatus();
            }
        }

        if (GetCurrentBonusID() == 1)
        {
            // The reel state is advanced before checking, so a reel stopping on this frame counts
            // as no longer spinning.
            UpdateSpinningReelsState();
            bool bSpinning = false;
            for (int i = 0; i < 5; i++)
            {
                if (slotReels[i].IsSpinning() == true)
                {
                    bSpinning = true;
                }
            }

            // Once every reel has stopped, the same score as the instant path is computed. Here
            // the setup continues through a queued bonus with unique ID 3 instead of queuing the
            // free-spin and payout tasks directly.
            if (bSpinning == false)
            {
                //Now let's evaluate the what the
                //number of FS we've qualify for based on
                //the results
                int iNumberOfFreeSpinReels = 0;
                for (int iReel = 0; iReel < 5; iReel++)
                {
                    if (bRespinThisReel[iReel] == false)
                        iNumberOfFreeSpinReels++;

                    if (
                        (bRespinThisReel[iReel] == true)
                        &&
                        (GetNumberOfSymbolsOnReel(iReel, BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, false) > 0)
                    )
                        iNumberOfFreeSpinReels++;
                }

                m_iNumberFreeSpinsWon = 0;

                switch (iNumberOfFreeSpinReels)
                {
                    case 3:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_WILD;
                        break;

                    case 4:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_FS_FLUTE;
                        break;
                    case 5:
                        m_iNumberFreeSpinsWon = BRAZILIAN_BEAUTY_SYMBOL_FS_SUN_GOD;
                        break;

                }
                m_iRemainingGirls = 2;
                BonusInformation RespinWinBonus = new BonusInformation();
                RespinWinBonus.iUniqueID = 3;
                RespinWinBonus.fTimeToShowTriggered = 0.0f;
                RespinWinBonus.bHideHUDItems = false;
                AddBonusToQueue(RespinWinBonus, GetRelevantTaskQueue());
                CheckPayoutStatus();
            }
        }

        if (GetCurrentBonusID() == 3)
        {
            pSplashStars.Update();

            // About 5000 ms after setup, the intro music fade-out starts.
            if (fFreeSpinSetupTimer + 5000.0f < PhantomUtil.PhantomGetTimeMS())
                m_pSampleFreeSpinMusicIntro.SetFadeOut(1000.0f, 100, 8);

            // After 10800 ms, the setup continues only if the lower bar sits at x 0.5. The bar is
            // then sent off to 1.1328125, so it leaves 0.5 and this step does not repeat.
            if (fFreeSpinSetupTimer + 10800.0f < PhantomUtil.PhantomGetTimeMS())
            {
                if (m_pLowerBarSprite.GetMidPosition().x == 0.5f)
                {
                    m_pBonusStartButtonSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 800.0f, 1.0f, 250.0f);
                    m_pBonusStartButtonSprite.SetCurrentTile(0);
                    // The start button fades in after 800 ms and plays tiles 0 to
                    // BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE at 16.
                    m_pBonusStartButtonSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 800.0f, 0, BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE, 16.0f);
                    m_pLowerBarSprite.QueueMove(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(1.1328125f, 0.7916667f), 800.0f);
                    m_pLowerBarSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), m_pSampleSlideSFX);
                    pSplashStars.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                    // The flames started by the respin overlays for image 9 are stopped and hidden
                    // here.
                    if (m_pSunGodFlameAnimTilemap.IsAnimating())
                        m_pSunGodFlameAnimTilemap.StopAnimating();
                    for (int iReel = 0; iReel < 5; iReel++)
                        m_pSunGodFlameSprite[iReel].SetFadeLevel(0.0f);


                    // The prize ladder is reset to current 0, next 2x the total bet and level 1,
                    // and the next-prize text shows the 2x value straight away.
                    m_iBonusCurrentPrizeValue = 0;
                    m_iBonusNextPrizeValue = m_iBetPerLine * m_iPaylinesBetCount * 2;
                    m_iBonusNextPrizeLevel = 1;
                    m_pNextPrizeTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_iBonusNextPrizeValue, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
                    m_bDoingFreeSpins = true;
                    InitFreeSpinReelProbs();
                    SetSavedReelsToFadeOut(50.0f);
                    SetReelsToFadeIn(50.0f);
                }
            }
        }
    }

    #endregion
    #region CheckPaidForSpin
    /*!
        <summary>Determine whether a credit was used to play the game or not</summary>
        <returns>Returns true if the game has charged for a spin, otherwise false</returns>
    */
    public override bool PaidForSpin()
    {
        // Either flag is enough: m_bDoingFreeSpins is set when free spins begin, and
        // m_bDoingRespinBonus is set while a respin runs.
        if (m_bDoingFreeSpins || m_bDoingRespinBonus)
            return false;
        return true;
    }
    #endregion
}
}
