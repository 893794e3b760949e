/*
 * Supplies the game-specific hooks of a five-reel slot game: dashboard text and denomination
 * drawing, wild and last symbol ids, spin start, win-counting sound selection and the
 * bonus-trigger sequence. The render methods read state set elsewhere in the class, chiefly the
 * free-spin flag, the current bonus ID, the game state and the credit, bet and win amounts.
 * SetAllReelsToSpin starts a spin and clears the one-shot cheat flag. PlayPayingOutSound starts a
 * counting loop that StopCreditCounterLoop later ends with a stinger, and TriggerBonus enters the
 * bonus-trigger state before calling InitBonusTriggered. iConsecutiveCollapse links the win text
 * to the bonus meter.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
    /// <summary>
    /// Slot game for Invaders From Planet Moolah.
    /// </summary>
    public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
    {
        #region Private Members

        /// <summary>
        /// Length of the current collapse chain as read here. Above zero it switches the line-pay
        /// text to the "More Credits Won" form, and in InitBonusTriggered it sets how many meter
        /// tiles blink, capped at the meter's length.
        /// </summary>
        protected int iConsecutiveCollapse;

        /// <summary>
        /// Single message line drawn by RenderDashboardInformationText; its text and colour are
        /// chosen from the game state on every call.
        /// </summary>
        protected PhantomSprite messageTextSprite;


        /// <summary>
        /// Meter tiles lit in order from index 0 when a bonus triggers; the array length caps how
        /// many tiles can light.
        /// </summary>
        protected PhantomSprite[] m_pBonusMeterTilesSprite;

        #endregion Private Members

        #region Public Constants

        // Game specific control flags
        public const int PLANET_MOOLAH_SYMBOL_MAILBOX = 10;
        /// <summary>
        /// Besides naming symbols, these values are read as plain numbers elsewhere: 10 to 15 index
        /// denomValues in RenderDashboardInformationText, and 10 to 19 serve as win levels in
        /// PlayPayingOutSound, so changing one shifts those too.
        /// </summary>
        public const int PLANET_MOOLAH_SYMBOL_SHACK = 11;
        public const int PLANET_MOOLAH_SYMBOL_TRUCK = 12;
        public const int PLANET_MOOLAH_SYMBOL_WILD_A = 13;
        public const int PLANET_MOOLAH_SYMBOL_WILD_B = 14;
        public const int PLANET_MOOLAH_SYMBOL_WILD_C = 15;
        public const int PLANET_MOOLAH_SYMBOL_FS_OLDMAN = 17;
        public const int PLANET_MOOLAH_SYMBOL_FS_GAL = 18;
        public const int PLANET_MOOLAH_SYMBOL_FS_DOG = 19;
        public const int PLANET_MOOLAH_SYMBOL_FS_WILD_A = 29;
        public const int PLANET_MOOLAH_SYMBOL_FS_WILD_C = 31;

        #endregion Public Constants

        /// <summary>
        /// Positions are chosen anew on every call from the free-spin flag and bonus ID, so
        /// switching modes moves the texts without other bookkeeping; all anchor values lie between
        /// 0 and 1.
        /// </summary>
        public override void RenderCreditAndBetInformation()
        {
            // See if the retail dash is to be displayed at all - this should only be off when testing numerous reels.
            if (CONFIG_ShowRetailDashboardText == false)
            {
                // Do not draw anything!
                return;
            }

            if (m_bDoingFreeSpins)
            {
                // Credits bottom-left
                creditsText.SetAnchorPosition(new PhantomPoint(0.482812512f, 0.82361114f));
                // Bet bottom-middle
                betText.SetAnchorPosition(new PhantomPoint(0.59648436f, 0.82361114f));
                // Win bottom-right
                winText.SetAnchorPosition(new PhantomPoint(0.71132815f, 0.82361114f));

                // Bonus ID 0 replaces the free-spin positions just set, spreading the texts apart:
                // credits on the left at 0.3, with bet and win stacked on the right at 0.725. The
                // three earlier calls still run but are overwritten.
                if (GetCurrentBonusID() == 0)
                {
                    creditsText.SetAnchorPosition(new PhantomPoint(0.3f, 0.75f));
                    betText.SetAnchorPosition(new PhantomPoint(0.725f, 0.75f));
                    winText.SetAnchorPosition(new PhantomPoint(0.725f, 0.8f));
                }
            }
            else
            {
                // Credits bottom-left
                creditsText.SetAnchorPosition(new PhantomPoint(0.434375f, 0.82222223f));
                // Bet bottom-middle
                betText.SetAnchorPosition(new PhantomPoint(0.5480469f, 0.82222223f));
                // Win bottom-right
                winText.SetAnchorPosition(new PhantomPoint(0.6628906f, 0.82222223f));
            }

            // Draw the credits.
            creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits,
                                                               m_eCurrentDenomination,
                                                               !CONFIG_usingCredits,
                                                               false,
                                                               CONFIG_usingCredits,
                                                               m_iBetPerLine));
            // The credits figure shows m_iCredits in the current denomination. All three texts use
            // the same formatter arguments, with the money-display flag being the inverse of
            // CONFIG_usingCredits.
            creditsText.Draw();

            // Draw the amount that is bet.
            betText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine * m_iPaylinesBetCount,
                                                               m_eCurrentDenomination,
                                                               !CONFIG_usingCredits,
                                                               false,
                                                               CONFIG_usingCredits,
                                                               m_iBetPerLine));
            // The bet shown is the total for the spin, bet per line times paylines bet; for
            // example 5 per line on 20 lines shows 100.
            betText.Draw();

            // Draw the Win amount
            string sbText;
            // Outside free spins the win box shows the base-game win. During free spins it shows
            // m_i64FreeSpinWinAmount, which InitBonusTriggered resets to 0 when bonus 0 triggers.
            if (!m_bDoingFreeSpins)
            {
                sbText = PhantomSlotUtil.GetCreditsString(m_iWinAmount,
                                                              m_eCurrentDenomination,
                                                              !CONFIG_usingCredits,
                                                              false,
                                                              CONFIG_usingCredits,
                                                              m_iBetPerLine);
            }
            else
            {
                sbText = PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount,
                                                              m_eCurrentDenomination,
                                                              !CONFIG_usingCredits,
                                                              false,
                                                              CONFIG_usingCredits,
                                                              m_iBetPerLine);
            }
            winText.SetText(sbText);
            winText.Draw();
        }

        /// <summary>
        /// Draws the denomination badge and the message line. The static drawDenom follows
        /// CONFIG_ShowRetailDashboardText, so the badge and the retail texts are shown or hidden
        /// together.
        /// </summary>
        public override void RenderDashboardInformationText()
        {
            // At the very least we want the draw denom to match whether we show the retail text during the game.
            OBDERELFiveReelSlotGame.drawDenom = CONFIG_ShowRetailDashboardText;

            if (!m_bDoingFreeSpins)
            {
                // The badge is drawn only in the base game and only when the current bonus ID is
                // non-zero; with bonus ID 0 or during free spins nothing is drawn here.
                if (drawDenom && (GetCurrentBonusID() != 0))
                {
                    // When the denomination is fixed at one cent, the 1-cent texture is drawn
                    // whatever m_eCurrentDenomination holds.
                    if (!denomFixedAtOneCent)
                    {
                        // Matches the current denomination against denomValues by index and draws
                        // the texture for the first match, all at the same spot. Indices 10 to 15
                        // are reached through the symbol constants, whose values are 10 to 15. A
                        // match at index 5 draws nothing, and a denomination found at no index up
                        // to 16 draws no badge.
                        if (m_eCurrentDenomination == denomValues[0])
                            pDenom1Cent_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[1])
                            pDenom2Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[2])
                            pDenom3Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[3])
                            pDenom5Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[4])
                            pDenom10Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[5])
                        { }
                        else if (m_eCurrentDenomination == denomValues[6])
                            pDenom20Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[7])
                            pDenom25Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[8])
                            pDenom50Cents_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[9])
                            pDenom1_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_MAILBOX])
                            pDenom2_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_SHACK])
                            pDenom5_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_TRUCK])
                            pDenom10_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_WILD_A])
                            pDenom25_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_WILD_B])
                            pDenom50_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[PLANET_MOOLAH_SYMBOL_WILD_C])
                            pDenom100_Texture.DrawMid(0.6929687f, 0.7444444f);
                        else if (m_eCurrentDenomination == denomValues[16])
                            pDenom500_Texture.DrawMid(0.6929687f, 0.7444444f);
                    }
                    else
                        pDenom1Cent_Texture.DrawMid(0.6929687f, 0.7444444f);
                }
            }

            // The branches are checked in order, so the first matching state wins. A payout with
            // at least one winning line shows that line's text and paybox colour even during free
            // spins, while "Bonus Reels In Play" appears only in free-spin states not caught by
            // the earlier branches.
            if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1)
            {
                messageTextSprite.SetText(currentWinningLines[m_iCurrentWinningLineIndex].text);
                messageTextSprite.SetColor(currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
            }
            else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
            {
                // The free-spin trigger and bonus trigger states show the same white text.
                messageTextSprite.SetText("BONUS!");
                messageTextSprite.SetColor(new PhantomColor(1, 1, 1, 1));
            }
            else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
            {
                messageTextSprite.SetText("BONUS!");
                messageTextSprite.SetColor(new PhantomColor(1, 1, 1, 1));
            }
            else if ((m_eGameState == GameStates.SPINNING_REELS) && (m_bDoingFreeSpins == false))
            {
                // "Good Luck!" is limited to base-game spins; a free spin in the spinning state
                // falls through to the next branch.
                messageTextSprite.SetText("Good Luck!");
                messageTextSprite.SetColor(new PhantomColor(1, 1, 1, 1));
            }
            else if (m_bDoingFreeSpins == true)
            {
                messageTextSprite.SetText("Bonus Reels In Play");
                messageTextSprite.SetColor(new PhantomColor(1, 1, 1, 1));
            }
            else
            {
                // Any other state clears the text, so no message from a previous state remains.
                messageTextSprite.SetText(string.Empty);
                messageTextSprite.SetColor(new PhantomColor(1, 1, 1, 1));
            }
            messageTextSprite.Update();
            messageTextSprite.Draw();
        }

        /// <summary>
        /// GetWildSymbol
        /// </summary>
        public override int GetWildSymbol()
        {
            // Returns 29 during free spins and 13 in the base game.
            if (m_bDoingFreeSpins)
                return (PLANET_MOOLAH_SYMBOL_FS_WILD_A);
            else
                return (PLANET_MOOLAH_SYMBOL_WILD_A);
        }

        /// <summary>
        /// GetScatterSymbol
        /// </summary>
        public override int GetScatterSymbol()
        {
            // -1 matches none of the symbol ids defined here; the bonus, free-spin, on-reels
            // special and jackpot pay symbol hooks below return the same value.
            return (-1);
        }

        /// <summary>
        /// GetBonusSymbol
        /// </summary>
        public override int GetBonusSymbol()
        {
            return (-1);
        }

        public override int GetFreeSpinSymbol()
        {
            return (-1);
        }


        public override int GetOnReelsSpecialSymbol()
        {
            return (-1);
        }

        public override int GetLastSymbol()
        {
            // Highest symbol id in the active set: 31 in free spins and 15 in the base game,
            // following GetWildSymbol's switch between the free-spin and base wild ranges.
            if (m_bDoingFreeSpins)
                return (PLANET_MOOLAH_SYMBOL_FS_WILD_C);
            else
                return (PLANET_MOOLAH_SYMBOL_WILD_C);
        }

        public override int GetSymbolCount()
        {
            // Both branches return 16, so the count does not change with the free-spin flag.
            if (m_bDoingFreeSpins)
                return (16);
            else
                return (16);
        }

        public override string GetLinePayText(int paylineIndex, long creditsWon)
        {
            // Any consecutive collapse switches to the "More" wording. For example, 40 credits
            // with a chain of 1 gives "40 More Credits Won", and with no chain gives "40 Credits
            // Won". The text uses the raw credit number, not a currency format.
            if (iConsecutiveCollapse > 0)
                return creditsWon + " More Credits Won";
            else
                return creditsWon + " Credits Won";
        }

        public override int GetJackpotPaySymbol()
        {
            return (-1);
        }

        /// <summary>
        /// Starts a spin in this order: broadcast, reel starts, cheat reset, lever sound, stop
        /// adjustment and, in the base game with the storyboard on, a random spin track. The
        /// broadcast marks the spin as free during free spins or when PaidForSpin reports false.
        /// </summary>
        public override void SetAllReelsToSpin()
        {
            // Broadcast a spin started event.
            SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount,
                                                                  m_iNumberOfPaylines,
                                                                  m_iBetPerLine,
                                                                  m_iMaxBetPerLine,
                                                                  GetTotalBetAmount(true),
                                                                  GetMaxBet(),
                                                                  m_bDoingFreeSpins || !PaidForSpin(),
                                                                  GetTotalFeatureBet(),
                                                                  m_iLinesPerBet));

            // Start the reels spinning...

            for (int i = 0; i < m_iNumberOfReels; i++)
            {
                // A cheat spin starts reel i 150 ms after reel i-1 and stops at iCheatSymbols[i],
                // so that array needs an entry for each reel.
                if (bShouldNextSpinBeCheat)
                {
                    // Spin to cheat symbols.
                    slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + 150 * i, GetReelSpinDuration(i), iCheatSymbols[i], ReelSpinDirections.FORWARDS);
                }
                else
                {
                    // Insta spins jump each reel to a random stop with no spin animation.
                    // Otherwise reels start staggered by 10 ms in the base game and by 5 ms in
                    // free spins; for example, reel 3 starts 30 ms or 15 ms after now.
                    // Random.Range with int bounds excludes the upper bound, so stops run from 0
                    // to GetNumberOfStops() - 1.
                    if (!bInstaSpinsEnabled)
                    {
                        if (!m_bDoingFreeSpins)
                            slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + 10 * i, GetReelSpinDuration(i), UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
                        else
                            slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + 5 * i, GetReelSpinDuration(i), UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
                    }
                    else
                        slotReels[i].SetReelPosition(UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops()));
                }
            }

            // Don't let the next spin be a cheat, all cheats are one-shots
            bShouldNextSpinBeCheat = false;

            // Play the lever pull sound.
            PlaySlotSoundEffect(RENNOTIA.Foundation.Slot.SoundTypes.LEVER_PULL);

            // Sets the stop-adjust flag on reels 0 to 4 whatever m_iNumberOfReels holds, so
            // slotReels must hold at least five reels.
            for (int i = 0; i < 5; i++)
            {
                slotReels[i].bAlwaysAdjustWhenStopping = true;
            }

            if ((m_bDoingFreeSpins == false) && (storyboardOn == true))
            {
                // The int form of Random.Range(0, 5) yields 0 to 4, each picking the matching
                // reelSpinSounds entry. The default branch is therefore not taken, and
                // reelSpinSounds needs at least five entries.
                int result = UnityEngine.Random.Range(0, 5);
                switch (result)
                {
                    case 0:
                        spinMusic = reelSpinSounds[0];
                        break;
                    case 1:
                        spinMusic = reelSpinSounds[1];
                        break;
                    case 2:
                        spinMusic = reelSpinSounds[2];
                        break;
                    case 3:
                        spinMusic = reelSpinSounds[3];
                        break;
                    case 4:
                        spinMusic = reelSpinSounds[4];
                        break;
                    default:
                        break;
                }

                // Plays the chosen track only in the base game with storyboardOn set.
                spinMusic.Play();
            }
        }

        /// <summary>
        /// PlayPayingOutSound
        /// </summary>
        public override void PlayPayingOutSound()
        {
            long lreadableWinAmount;
            int pay_stinger;
            // The win is scaled to multiples of the bet per line and a level is read off the
            // thresholds below. That level is moved by one for high or low total bets, clamped to
            // 1 through 19 and turned into a music fade-in delay. For example, a total win of 500
            // at 2 per line gives 250, which is above 241 and not above 281, so level 12.
            lreadableWinAmount = GetTotalWinAmount() / m_iBetPerLine;
            pay_stinger = 0;

            // Thresholds are checked from largest down and each is exclusive: exactly 241 lands on
            // level 11, while 242 lands on level 12. Levels 10 to 19 come from the symbol
            // constants' values, and 16 is written out.
            if (lreadableWinAmount > 10000000)
                pay_stinger = PLANET_MOOLAH_SYMBOL_FS_DOG;
            else if (lreadableWinAmount > 1500)
                pay_stinger = PLANET_MOOLAH_SYMBOL_FS_GAL;
            else if (lreadableWinAmount > 1250)
                pay_stinger = PLANET_MOOLAH_SYMBOL_FS_OLDMAN;
            else if (lreadableWinAmount > 1000)
                pay_stinger = 16;
            else if (lreadableWinAmount > 800)
                pay_stinger = PLANET_MOOLAH_SYMBOL_WILD_C;
            else if (lreadableWinAmount > 520)
                pay_stinger = PLANET_MOOLAH_SYMBOL_WILD_B;
            else if (lreadableWinAmount > 281)
                pay_stinger = PLANET_MOOLAH_SYMBOL_WILD_A;
            else if (lreadableWinAmount > 241)
                pay_stinger = PLANET_MOOLAH_SYMBOL_TRUCK;
            else if (lreadableWinAmount > 201)
                pay_stinger = PLANET_MOOLAH_SYMBOL_SHACK;
            else if (lreadableWinAmount > 161)
                pay_stinger = PLANET_MOOLAH_SYMBOL_MAILBOX;
            else if (lreadableWinAmount > 129)
                pay_stinger = 9;
            else if (lreadableWinAmount > 97)
                pay_stinger = 8;
            else if (lreadableWinAmount > 65)
                pay_stinger = 7;
            else if (lreadableWinAmount > 41)
                pay_stinger = 6;
            else if (lreadableWinAmount > 33)
                pay_stinger = 5;
            else if (lreadableWinAmount > 25)
                pay_stinger = 4;
            else if (lreadableWinAmount > 17)
                pay_stinger = 3;
            else if (lreadableWinAmount > 9)
                pay_stinger = 2;
            else
                pay_stinger = 1;

            // The total bet is compared with thirds of the largest possible total bet, paylines
            // times max bet per line. With 20 paylines and a max of 10 per line that is 200: bets
            // above about 133.3 raise the level by one, and bets below about 66.7 lower it. So 2
            // per line on 20 lines (40) turns level 12 into 11.
            if (m_iBetPerLine * m_iPaylinesBetCount > (m_iNumberOfPaylines * m_iMaxBetPerLine * (2.0f / 3.0f)))
            {
                pay_stinger = pay_stinger + 1;
            }
            else if (m_iBetPerLine * m_iPaylinesBetCount < (m_iNumberOfPaylines * m_iMaxBetPerLine * (1.0f / 3.0f)))
            {
                pay_stinger = pay_stinger - 1;
            }

            // Keeps the level between 1 and 19, so level 19 with a high bet stays 19 and level 1
            // with a low bet stays 1.
            if (pay_stinger <= 0)
                pay_stinger = 1;
            else if (pay_stinger > PLANET_MOOLAH_SYMBOL_FS_DOG)
                pay_stinger = PLANET_MOOLAH_SYMBOL_FS_DOG;

            // The level is used only to pick m_fFreeSpinsMusicFadeInDelay, from 0 for levels 1 and
            // 2 up to 48000 for level 19; the example level 11 gives 5400.
            switch (pay_stinger)
            {
                case 1:
                    m_fFreeSpinsMusicFadeInDelay = 0;
                    break;
                case 2:
                    m_fFreeSpinsMusicFadeInDelay = 0;
                    break;
                case 3:
                    m_fFreeSpinsMusicFadeInDelay = 450;
                    break;
                case 4:
                    m_fFreeSpinsMusicFadeInDelay = 900;
                    break;
                case 5:
                    m_fFreeSpinsMusicFadeInDelay = 1200;
                    break;
                case 6:
                    m_fFreeSpinsMusicFadeInDelay = 1500;
                    break;
                case 7:
                    m_fFreeSpinsMusicFadeInDelay = 2400;
                    break;
                case 8:
                    m_fFreeSpinsMusicFadeInDelay = 2800;
                    break;
                case 9:
                    m_fFreeSpinsMusicFadeInDelay = 3500;
                    break;
                case 10:
                    m_fFreeSpinsMusicFadeInDelay = 3700;
                    break;
                case 11:
                    m_fFreeSpinsMusicFadeInDelay = 5400;
                    break;
                case 12:
                    m_fFreeSpinsMusicFadeInDelay = 6800;
                    break;
                case 13:
                    m_fFreeSpinsMusicFadeInDelay = 9800;
                    break;
                case 14:
                    m_fFreeSpinsMusicFadeInDelay = 15500;
                    break;
                case 15:
                    m_fFreeSpinsMusicFadeInDelay = 22250;
                    break;
                case 16:
                    m_fFreeSpinsMusicFadeInDelay = 28000;
                    break;
                case 17:
                    m_fFreeSpinsMusicFadeInDelay = 34000;
                    break;
                case 18:
                    m_fFreeSpinsMusicFadeInDelay = 39500;
                    break;
                case 19:
                    m_fFreeSpinsMusicFadeInDelay = 48000;
                    break;
            }

            // Base-game and free-spin wins count up with different loops; StopCreditCounterLoop
            // stops whichever one is playing.
            if (m_bDoingFreeSpins == false)
            {
                m_pNewBangupLoop.Loop();
            }
            else
            {
                m_pBonusBangupLoop.Loop();
            }

            // Start the credit counter going
            m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();

            // Save the total win amount as the end amount
            if (m_bDoingFreeSpins)
            {
                // The counter starts from the free-spin total during free spins and from the
                // credit meter in the base game, while m_iCreditCounterWinValue holds the total
                // win.
                m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
            }
            else
            {
                m_iCreditCounterStartValue = m_iCredits;
            }
            m_iCreditCounterWinValue = GetTotalWinAmount();

            // Stamps the fade-in timer now and raises the fade-in flag, pairing them with the
            // delay chosen above.
            m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
            m_bShouldDoFreeSpinMusicFadeIn = true;
        }

        /// <summary>
        /// StopCreditCounterLoop
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            // Each playing loop is stopped and followed by its own stinger. Both checks run, so if
            // both loops were playing, both stingers play.
            if (m_pNewBangupLoop.IsPlaying())
            {
                m_pNewBangupLoop.Stop();
                m_pNewBangupStinger.Play();
            }
            if (m_pBonusBangupLoop.IsPlaying())
            {
                m_pBonusBangupLoop.Stop();
                m_pBonusBangupStinger.Play();
            }
        }

        /// <summary>
        /// StopFreeSpinMusic
        /// </summary>
        public override void StopFreeSpinMusic()
        {
            // Does nothing when there is no free-spin sample or it is not playing; otherwise the
            // music fades out instead of being cut off.
            if (m_pSampleFreeSpinMusic != null)
            {
                if (m_pSampleFreeSpinMusic.IsPlaying())
                {
                    // Fade to zero.
                    m_pSampleFreeSpinMusic.SetFadeOut(1500, 100, 8);
                }
            }
        }

        public override PhantomSample GetStoryboardMusicFilename()
        {
            // No storyboard music sample is supplied.
            return null;
        }

        public override PhantomSample GetFreeSpinMusicSoundFilename()
        {
            // Returns the stored free-spin theme sample object itself.
            return m_pFSTheme;
        }

        /// <summary>
        /// PlaySymbolLandingSound
        /// </summary>
        public override void PlaySymbolLandingSound(int reel, int row)
        {
            // Landing sounds are left entirely to the base class.
            base.PlaySymbolLandingSound(reel, row);
        }

        /// <summary>
        /// Reports whether a winning payline touches any of three fixed symbol spots tied to the
        /// given index. Each index from 0 to 4 owns one spot for each second coordinate 1, 2 and 3.
        /// Within each such group, the first coordinates across the five indices are 0 to 4 in some
        /// order, so the fifteen spots are split with no overlap. Any other index returns false.
        /// </summary>
        public bool CowWillRemoveSymbol(int cow)
        {
            bool bWillRemove = false;

            // All three checks run even after one succeeds, which gives the same result as
            // stopping early because the flag is only ever set to true. For index 0, a winning
            // line through spot (0, 2) alone makes the result true.
            switch (cow)
            {
                case 0:
                    {
                        if (DoesAWinningPaylineTouchSymbolSpot(2, 1, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(0, 2, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(4, 3, false) == true)
                        {
                            bWillRemove = true;
                        }
                        break;
                    }
                case 1:
                    {
                        if (DoesAWinningPaylineTouchSymbolSpot(0, 1, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(3, 2, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(1, 3, false) == true)
                        {
                            bWillRemove = true;
                        }
                        break;
                    }
                case 2:
                    {
                        if (DoesAWinningPaylineTouchSymbolSpot(1, 1, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(2, 2, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(0, 3, false) == true)
                        {
                            bWillRemove = true;
                        }
                        break;
                    }
                case 3:
                    {
                        if (DoesAWinningPaylineTouchSymbolSpot(4, 1, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(1, 2, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(3, 3, false) == true)
                        {
                            bWillRemove = true;
                        }
                        break;
                    }
                case 4:
                    {
                        if (DoesAWinningPaylineTouchSymbolSpot(3, 1, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(4, 2, false) == true)
                        {
                            bWillRemove = true;
                        }
                        if (DoesAWinningPaylineTouchSymbolSpot(2, 3, false) == true)
                        {
                            bWillRemove = true;
                        }
                        break;
                    }
            }


            return bWillRemove;
        }

        ///////////////////////////////////////////////////////////////////////////////////////
        //
        // BEGIN SLOT GAME BONUS CODE
        //
        ///////////////////////////////////////////////////////////////////////////////////////

        public override void InitBonusTriggered()
        {
            // Stamps the state timer when the trigger effects start; TriggerBonus stamps it again
            // after this call returns.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

            // Bonus ID 0 clears the free-spin win total, plays the announcer and, unless insta
            // spins are on, blinks the bonus meter. IDs other than 0 and 4 get only the timer
            // stamp.
            if (GetCurrentBonusID() == 0)
            {
                m_i64FreeSpinWinAmount = 0;
                m_pAnnouncer.Play();
                if (!bInstaSpinsEnabled)
                {
                    // Each lit tile blinks on and off three times at 200 ms steps and is then held
                    // by a 3000 ms dummy action. A chain longer than the meter lights all its tiles.
                    for (int i = 0; i < Math.Min(iConsecutiveCollapse, m_pBonusMeterTilesSprite.Length); i++)
                    {
                        // Fades are queued at absolute times measured from now, so all tiles blink
                        // in step.
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 0, 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 200, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 400, 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 600, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 800, 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 1000, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 3000);
                    }
                    // The last lit tile fades in again at 1200 ms, after its third fade-out at
                    // 1000 ms, so it is left showing while the others end dark. For example, a
                    // chain of 3 on a five-tile meter blinks tiles 0 to 2 and leaves tile 2 lit.
                    m_pBonusMeterTilesSprite[Math.Min(iConsecutiveCollapse, m_pBonusMeterTilesSprite.Length) - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 1200, 0.0f, 1.0f, 25.0f);
                }
            }

            // Bonus ID 4 plays the same blink at twice the speed: 100 ms steps, a 600 ms hold and
            // the last lit tile relit at 600 ms. It plays no announcer and does not reset the
            // free-spin total.
            if (GetCurrentBonusID() == 4)
            {
                if (!bInstaSpinsEnabled)
                {
                    for (int i = 0; i < Math.Min(iConsecutiveCollapse, m_pBonusMeterTilesSprite.Length); i++)
                    {
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 100, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 200, 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 300, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 400, 0.0f, 1.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 500, 1.0f, 0.0f, 25.0f);
                        m_pBonusMeterTilesSprite[i].QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 600);
                    }
                    m_pBonusMeterTilesSprite[Math.Min(iConsecutiveCollapse, m_pBonusMeterTilesSprite.Length) - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 600, 0.0f, 1.0f, 25.0f);
                }
            }
        }

        /// <summary>
        /// TriggerBonus
        /// </summary>
        public override void TriggerBonus()
        {
            // Sets the trigger state and zeroes the bonus win before the intro effects, so the
            // message line shows "BONUS!" from the next draw.
            m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
            m_i64BonusWinAmount = 0;

            // Play any intro animations or delays. 
            InitBonusTriggered();

            // Bonus ID 0 skips the symbol animation and the immediate update; only the later timer
            // and payline resets apply to it.
            if (GetCurrentBonusID() != 0)
            {
                // Animate the correct symbols depending on the current bonus type. But first
                // We need to make sure that if we are showing any winning paylines that we pause
                // the paylines. Most game show the winning paylines during the bonus trigger state.
                if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
                {
                    // Symbol animations restart before the trigger symbols on the newest bonus
                    // stack entry's line are set. This branch reads m_CurrentBonusStack.Last(), so
                    // the stack must be non-empty for any non-zero bonus ID.
                    RestartSymbolAnimations();
                    SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack.Last().line);
                }
                else
                {
                    // Update the bonus if it doesn't have an fTimeToShowTriggered.  It'll just go to the bonus right away.
                    m_fStateUpdateTimer = 0;
                    UpdateBonusTriggeredState();
                }
            }

            // Marks the paylines as changed and restarts the payline timer, so the winning-line
            // display starts over from the trigger moment.
            paylineRenderer.SetLastPaylineChangedTime();
            m_bChangedPaylines = true;

            // Start the winning payline timer.
            m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();

            // Final stamp of the state timer. It replaces both the stamp from InitBonusTriggered
            // and the 0 set for the immediate-update path, so the trigger state's timing counts
            // from here.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }
    }
}
