/*
 * Holds the game-specific rules and payout presentation for a colossal-reels slot. The rules cover
 * which symbol ids substitute for one another, an any-position pay table with its ranks, and a
 * bonus-symbol test. PlayPayingOutSound runs when a payout begins. It picks a count-up duration
 * and music from the size of the win and the bet, and it records the counter baseline: start time,
 * start value and total win. UpdatePayingOutState is then called repeatedly and moves
 * m_i64CreditsToPayout into m_iWinAmount and m_iCredits along that timeline. When the pending
 * amount reaches zero, it stops the count-up sound through StopCreditCounterLoop.
 * AwardRemainingCredits ends a payout at once by paying everything still pending in one step.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Kiss
{
    public partial class ColossalKissSlotGame : OBDERELColossalReelsSlotGame
    {
        /// <summary>
        /// Returns true when symbolType equals any of the four ids returned by the normal and
        /// colossal bonus top/bottom getters, and false otherwise. The checks are independent, so
        /// their order does not change the result.
        /// </summary>
        public bool SymbolIsBonus(int symbolType)
        {
            if (symbolType == this.GetBonusSymbolTop())
            {
                return true;
            }
            if (symbolType == this.GetBonusSymbolBottom())
            {
                return true;
            }
            if (symbolType == this.GetColossalBonusSymbolTop())
            {
                return true;
            }
            if (symbolType == this.GetColossalBonusSymbolBottom())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether candidateSymbol may stand in for controlSymbol. Control ids are matched
        /// in nested switches: 0–3, 4–7, then 17–18, then 23–38, then 48–49. Any control id outside
        /// these groups, and any candidate that its group does not list, falls through every break
        /// to the final false.
        /// </summary>
        public override bool SymbolCountsAsSymbol(int controlSymbol, int candidateSymbol)
        {
            // For controls 0–3 the candidate must be one of the other three ids in 0–3. The
            // control's own id is not in its list, so for example control 2 with candidate 2
            // returns false. For controls 4–7 all four ids 4–7 are accepted, including the control
            // itself.
            switch (controlSymbol)
            {
                case 0:
                    if (candidateSymbol == 1 ||
                      candidateSymbol == 2 ||
                      candidateSymbol == 3)
                    {
                        return true;
                    }
                    break;

                case 1:
                    if (candidateSymbol == 0 ||
                      candidateSymbol == 2 ||
                      candidateSymbol == 3)
                    {
                        return true;
                    }
                    break;

                case 2:
                    if (candidateSymbol == 0 ||
                      candidateSymbol == 1 ||
                      candidateSymbol == 3)
                    {
                        return true;
                    }
                    break;

                case 3:
                    if (candidateSymbol == 0 ||
                      candidateSymbol == 1 ||
                      candidateSymbol == 2)
                    {
                        return true;
                    }
                    break;

                // Ids 4, 5, 6 and 7 share one case label, so any of them accepts any of the four
                // as a candidate. Control 5 with candidate 5 returns true.
                case 4:
                case 5:
                case 6:
                case 7:
                    if (candidateSymbol == 4 ||
                      candidateSymbol == 5 ||
                      candidateSymbol == 6 ||
                      candidateSymbol == 7)
                    {
                        return true;
                    }
                    break;

                default:
                    // Ids not handled above are checked again in a nested switch. A control of 17
                    // or 18 accepts only the candidates equal to the two bonus top/bottom
                    // constants.
                    switch (controlSymbol)
                    {
                        case 17:
                            if (candidateSymbol == COLOSSAL_KISS_SYMBOL_BONUS_TOP ||
                              candidateSymbol == COLOSSAL_KISS_SYMBOL_BONUS_BOTTOM)
                            {
                                return true;
                            }
                            break;

                        case 18:
                            if (candidateSymbol == COLOSSAL_KISS_SYMBOL_BONUS_TOP ||
                              candidateSymbol == COLOSSAL_KISS_SYMBOL_BONUS_BOTTOM)
                            {
                                return true;
                            }
                            break;

                        default:
                            // Controls 23 through 30 each accept the eight STARCHILD A–H
                            // constants, and controls 31 through 38 each accept the eight SPACEMAN
                            // A–H constants. The match compares against those constant values, not
                            // against the numeric range of the control.
                            switch (controlSymbol)
                            {
                                case 23:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 24:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 25:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 26:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 27:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 28:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 29:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 30:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H)
                                    {
                                        return true;
                                    }
                                    break;

                                // Control ids 31–38 form the second colossal group. Their
                                // candidate list is the SPACEMAN A–H constants, not the STARCHILD
                                // list used by 23–30.
                                case 31:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 32:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 33:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 34:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 35:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 36:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 37:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                case 38:
                                    if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G ||
                                      candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H)
                                    {
                                        return true;
                                    }
                                    break;

                                default:
                                    // The innermost switch handles only controls 48 and 49, which
                                    // accept the colossal bonus top/bottom constants. Every other
                                    // unmatched control leaves all four switch levels and returns
                                    // false below.
                                    switch (controlSymbol)
                                    {
                                        case 48:
                                            if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_TOP ||
                                              candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_BOTTOM)
                                            {
                                                return true;
                                            }
                                            break;

                                        case 49:
                                            if (candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_TOP ||
                                              candidateSymbol == COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_BOTTOM)
                                            {
                                                return true;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // Reached by every break above, so any control/candidate pair not explicitly listed
            // counts as no match.
            return false;
        }

        /// <summary>
        /// Gives the any-position pay for symbolType appearing count times. Symbols 0–3 share one
        /// table with the colossal ids 23–30, and symbols 4–7 share another with 31–38. Only counts
        /// 3, 4 and 5 pay. Any other count, or any symbol outside these groups, reaches the final
        /// return of 0.
        /// </summary>
        public override int GetAnySymbolPay(int symbolType,
          int count)
        {
            switch (symbolType)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                    // For the 0–3 / 23–30 group, count 4 returns 50 and count 5 returns 250. Count
                    // 3 returns the integer value held by the STARCHILD_C constant, so changing
                    // that constant also changes this pay.
                    switch (count)
                    {
                        case 3:
                            return COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C;

                        case 4:
                            return 50;

                        case 5:
                            return 250;
                    }
                    break;

                case 4:
                case 5:
                case 6:
                case 7:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                    // For the 4–7 / 31–38 group, count 3 returns 20 and count 5 returns 200. Count
                    // 4 returns the value of the STARCHILD constant.
                    switch (count)
                    {
                        case 3:
                            return 20;

                        case 4:
                            return COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD;

                        case 5:
                            return 200;
                    }
                    break;
            }

            // Covers unlisted symbol types and counts such as 1, 2 or 6, none of which pay.
            return 0;
        }

        /// <summary>
        /// Returns a rank for any-pay symbols: 0 for ids 0–3 and 1 for ids 4–7. Every other id
        /// returns -1, including the colossal ids 23–38 that GetAnySymbolPay does pay.
        /// </summary>
        public override int GetAnyPaySymbolRank(int payingSymbolType)
        {
            switch (payingSymbolType)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return 0;

                case 4:
                case 5:
                case 6:
                case 7:
                    return 1;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Empty here, so the calls to it from UpdatePayingOutState and AwardRemainingCredits have
        /// no effect in this class.
        /// </summary>
        public override void ContinueFreeSpinMusic()
        { }

        /// <summary>
        /// Advances the credit count-up by one step per call. It throttles itself to one step every
        /// 15 ms using m_fCreditPaidOutTimer. Each step moves part of m_i64CreditsToPayout into
        /// both m_iWinAmount and m_iCredits, following the timeline that PlayPayingOutSound set up.
        /// Once nothing is pending, it ends the win presentation.
        /// </summary>
        public override void UpdatePayingOutState()
        {
            // With insta-spins on, the whole pending amount is paid before the throttle check.
            // Resetting m_fCreditPaidOutTimer to 0 lets the throttle block below pass on this same
            // call, so the zero-balance wrap-up runs at once.
            if (bInstaSpinsEnabled)
            {

                m_fCreditPaidOutTimer = 0f;
                m_iWinAmount += m_i64CreditsToPayout;
                m_iCredits += m_i64CreditsToPayout;
                m_i64CreditsToPayout = 0L;

                m_bShownAllWinningPaylines = true;

                m_fStateUpdateTimer = 0.0f;

            }


            // Minimum gap between count-up steps, in milliseconds. The comparison is strictly
            // greater, so a call exactly 15 ms after the last one still waits.
            float payoutInterval = 15f;
            if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > payoutInterval)
            {
                // Only moves credits when something is pending. The wrap-up check below still runs
                // when the balance is already zero.
                if (m_i64CreditsToPayout > 0L)
                {
                    // By default the whole remainder is paid in one step. That is what happens
                    // when the duration m_fFreeSpinsMusicFadeInDelay is 0, which
                    // PlayPayingOutSound sets for payout levels 1 and 2.
                    long creditsThisTick = m_i64CreditsToPayout;
                    double progress = 0.0;
                    // progress is the elapsed fraction of the count-up duration, measured from
                    // m_fCreditCounterStartTime. The guard keeps a zero duration from being used
                    // as a divisor.
                    if (m_fFreeSpinsMusicFadeInDelay > 0.0)
                    {
                        progress = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
                    }

                    // Clamping to 0..1 keeps the target between the start value and start value
                    // plus the win. Once the duration has passed, the next step pays all that is
                    // left.
                    if (progress > 1.0)
                    {
                        progress = 1.0;
                    }
                    else if (progress < 0.0)
                    {
                        progress = 0.0;
                    }

                    if (m_fFreeSpinsMusicFadeInDelay > 0.0)
                    {
                        // The count-up follows a timeline rather than a fixed step: the target is
                        // start value plus the elapsed fraction of the win, minus the credits
                        // already shown. For example, with a delay of 900 ms, start 1000, win 200
                        // and 450 ms elapsed, progress is 0.5 and the target is 1100. At 1050
                        // credits this tick pays 50.
                        // In free spins the baseline is the free-spin win total, so the value
                        // already shown is that baseline plus what has been paid so far.
                        long shownValue = m_bDoingFreeSpins ? m_iCreditCounterStartValue + m_iCreditCounterWinValue - m_i64CreditsToPayout : m_iCredits;
                        // The cast truncates toward zero, so an early step can be 0. For example,
                        // with a win of 200, a duration of 900 ms, 3 ms elapsed and nothing shown
                        // yet, progress × 200 ≈ 0.67, so no credits move until a later call.
                        creditsThisTick = (long)(progress * m_iCreditCounterWinValue + m_iCreditCounterStartValue - shownValue);
                    }

                    // The step never pays more than is pending. If the timeline target is above
                    // the remainder, the else branch pays just the remainder and zeroes it.
                    if (m_i64CreditsToPayout >= creditsThisTick)
                    {
                        m_iWinAmount += creditsThisTick;
                        m_iCredits += creditsThisTick;
                        m_i64CreditsToPayout -= creditsThisTick;
                    }
                    else
                    {
                        m_iWinAmount += m_i64CreditsToPayout;
                        m_iCredits += m_i64CreditsToPayout;
                        m_i64CreditsToPayout = 0L;
                    }

                    // Records when credits last moved, whether a partial step or the final
                    // remainder.
                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }

                // Wrap-up once the pending amount is used up. It runs on every throttled call
                // while the balance stays at zero, not only on the call that reached zero.
                if (m_i64CreditsToPayout == 0)
                {
                    // Clears the win-animation flag, then stops the count-up sound. In free spins
                    // this may leave the big-win stinger playing, as StopCreditCounterLoop shows.
                    bShowingWinAnimation = false;

                    StopCreditCounterLoop();

                    if (m_bDoingFreeSpins)
                    {
                        ContinueFreeSpinMusic();
                    }

                    // While winning paylines are still being shown, the state timer is restamped
                    // to the moment the payout finished.
                    if (!m_bShownAllWinningPaylines)
                    {
                        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                    }

                    // CheckPayoutStatus runs only when m_bNeedToCheckPayoutStatus has been set
                    // elsewhere.
                    if (m_bNeedToCheckPayoutStatus)
                    {
                        CheckPayoutStatus();
                    }

                }

                // Stamped after every throttled pass, even one that moved nothing. The next step
                // is therefore at least 15 ms away.
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        /// <summary>
        /// In the base game it stops payoutMusic if it is playing. In free spins it acts only
        /// during a big win: if the biggest-big-win sample is playing, it stops it and starts
        /// stinger 3 unless the stinger is already playing. Free-spin payouts without a big win are
        /// left untouched.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            if (!m_bDoingFreeSpins)
            {
                if (payoutMusic.IsPlaying())
                {
                    payoutMusic.Stop();
                }
            }
            else if (bShowingBigWin)
            {
                // The howBigWin 3, 2 and other branches run identical steps, so in this class the
                // big-win level does not change the result.
                if (howBigWin == 3)
                {
                    if (pSample_Biggest_Big_Win.IsPlaying())
                    {
                        if (!pSampleBigWinStinger3.IsPlaying())
                        {
                            pSampleBigWinStinger3.Play();
                            // Clears pSpriteDummyBigWinMusic's action queue, which holds the
                            // stinger and fade-out that PlayPayingOutSound queues for free-spin
                            // big wins. Only the stinger started here is left to play.
                            pSpriteDummyBigWinMusic.ClearActionsQueue();
                        }
                        pSample_Biggest_Big_Win.Stop();
                    }

                }
                else if (howBigWin == 2)
                {
                    if (pSample_Biggest_Big_Win.IsPlaying())
                    {
                        if (!pSampleBigWinStinger3.IsPlaying())
                        {
                            pSampleBigWinStinger3.Play();
                            pSpriteDummyBigWinMusic.ClearActionsQueue();
                        }
                        pSample_Biggest_Big_Win.Stop();
                    }

                }
                else if (pSample_Biggest_Big_Win.IsPlaying())
                {
                    if (!pSampleBigWinStinger3.IsPlaying())
                    {
                        pSampleBigWinStinger3.Play();
                        pSpriteDummyBigWinMusic.ClearActionsQueue();
                    }
                    pSample_Biggest_Big_Win.Stop();

                }
            }

        }

        /// <summary>
        /// Starts the payout: it picks a count-up duration and music, then records the counter
        /// baseline that UpdatePayingOutState reads. It must run before the count-up steps begin,
        /// or UpdatePayingOutState would use a stale start time, start value and win value.
        /// </summary>
        public override void PlayPayingOutSound()
        {
            // Captured once, so queued free-spin events are timed from the start of this call.
            float startTime = PhantomUtil.PhantomGetTimeMS();
            long totalWinAmount = GetTotalWinAmount();
            // Sizes the win in multiples of the bet per line. The ladder below turns that multiple
            // into a payout level from 1 to 19.
            long winMultiple = totalWinAmount / m_iBetPerLine;
            int payoutLevel = 0;
            // Thresholds are strict, so a multiple of exactly 25 falls to the next rung and gets
            // level 3, while 26 gets level 4. Several rungs take their level from symbol
            // constants, so their position in the 1–19 scale is whatever value those constants
            // hold.
            if (winMultiple > 10000000L)
            {
                payoutLevel = 19;
            }
            else if (winMultiple > 1500L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_BONUS_BOTTOM;
            }
            else if (winMultiple > 1250L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_BONUS_TOP;
            }
            else if (winMultiple > 1000L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_WILD;
            }
            else if (winMultiple > 800L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_JACK;
            }
            else if (winMultiple > 520L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_QUEEN;
            }
            else if (winMultiple > 281L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_KING;
            }
            else if (winMultiple > 241L)
            {
                payoutLevel = 12;
            }
            else if (winMultiple > 201L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_PICK;
            }
            else if (winMultiple > 161L)
            {
                payoutLevel = COLOSSAL_KISS_SYMBOL_GUITAR;
            }
            else if (winMultiple > 129L)
            {
                payoutLevel = 9;
            }
            else if (winMultiple > 97L)
            {
                payoutLevel = 8;
            }
            else if (winMultiple > 65L)
            {
                payoutLevel = 7;
            }
            else if (winMultiple > 41L)
            {
                payoutLevel = 6;
            }
            else if (winMultiple > 33L)
            {
                payoutLevel = 5;
            }
            else if (winMultiple > 25L)
            {
                payoutLevel = 4;
            }
            else if (winMultiple > 17L)
            {
                payoutLevel = 3;
            }
            else if (winMultiple > 9L)
            {
                payoutLevel = 2;
            }
            else
            {
                payoutLevel = 1;
            }

            // Adjusts the level by the size of the bet relative to the maximum (paylines × max bet
            // per line). Example: 20 paylines at a max of 5 per line gives a maximum of 100. A bet
            // of 80 is above 66.67, so the level goes up one. A bet of 30 is below 33.33, so it
            // goes down one. Bets in between leave it unchanged.
            if (m_iBetPerLine * m_iPaylinesBetCount > m_iNumberOfPaylines * (double)this.GetMaxBetPerLine() * 0.6666666666666666)
            {
                payoutLevel++;
            }
            else if (m_iBetPerLine * m_iPaylinesBetCount < m_iNumberOfPaylines * (double)this.GetMaxBetPerLine() * 0.3333333333333333)
            {
                payoutLevel--;
            }

            // Clamps the adjusted level back into 1..19, so a level-1 win at a low bet stays at 1
            // and a level-19 win at a high bet stays at 19.
            if (payoutLevel <= 0)
            {
                payoutLevel = 1;
            }
            else if (payoutLevel > 19)
            {
                payoutLevel = 19;
            }

            // Outside big wins the level selects the count-up duration in milliseconds, growing
            // from 0 at levels 1–2 up to 48000 at level 19. Example: level 5 gives 1200 ms, so a
            // win of 300 moves about 1 credit every 4 ms of elapsed time, paid in steps no closer
            // than 15 ms.
            if (!bShowingBigWin)
            {
                switch (payoutLevel)
                {
                    // The default branch covers level 1, and any value outside 2–19, with a zero
                    // duration. The count-up then pays the whole win in a single step.
                    default:
                        m_fFreeSpinsMusicFadeInDelay = 0f;
                        break;

                    case 2:
                        m_fFreeSpinsMusicFadeInDelay = 0f;
                        break;

                    case 3:
                        m_fFreeSpinsMusicFadeInDelay = 450f;
                        break;

                    case 4:
                        m_fFreeSpinsMusicFadeInDelay = 900f;
                        break;

                    case 5:
                        m_fFreeSpinsMusicFadeInDelay = 1200f;
                        break;

                    case 6:
                        m_fFreeSpinsMusicFadeInDelay = 1500f;
                        break;

                    case 7:
                        m_fFreeSpinsMusicFadeInDelay = 2400f;
                        break;

                    case 8:
                        m_fFreeSpinsMusicFadeInDelay = 2800f;
                        break;

                    case 9:
                        m_fFreeSpinsMusicFadeInDelay = 3500f;
                        break;

                    case 10:
                        m_fFreeSpinsMusicFadeInDelay = 3700f;
                        break;

                    case 11:
                        m_fFreeSpinsMusicFadeInDelay = 5400f;
                        break;

                    case 12:
                        m_fFreeSpinsMusicFadeInDelay = 6800f;
                        break;

                    case 13:
                        m_fFreeSpinsMusicFadeInDelay = 9800f;
                        break;

                    case 14:
                        m_fFreeSpinsMusicFadeInDelay = 15500f;
                        break;

                    case 15:
                        m_fFreeSpinsMusicFadeInDelay = 22250f;
                        break;

                    case 16:
                        m_fFreeSpinsMusicFadeInDelay = 28000f;
                        break;

                    case 17:
                        m_fFreeSpinsMusicFadeInDelay = 34000f;
                        break;

                    case 18:
                        m_fFreeSpinsMusicFadeInDelay = 39500f;
                        break;

                    case 19:
                        m_fFreeSpinsMusicFadeInDelay = 48000f;
                        break;
                }
            }
            else
            {
                // A big win always counts up over 14500 ms, whatever the level.
                m_fFreeSpinsMusicFadeInDelay = 14500f;
            }

            if (!bShowingBigWin)
            {
                // A normal free-spin win only raises payoutMusic to volume 100 and starts no new
                // loop. In the base game one of four bang-up loop and stop pairs is chosen at
                // random.
                if (m_bDoingFreeSpins)
                {
                    payoutMusic.SetVolume(100);
                }
                else
                {
                    // UnityEngine.Random.Range with int arguments excludes the upper bound, so
                    // bangupIndex is 0 to 3 and every case below is reachable.
                    int bangupIndex = UnityEngine.Random.Range(0, 4);
                    switch (bangupIndex)
                    {
                        case 0:
                            payoutMusic.Loop(pSample_KISS_BANGUP, pSample_Kiss_Bangup_Stop, 500f);
                            break;

                        case 1:
                            payoutMusic.Loop(pSample_Kiss_Bangup_Loop, pSample_Kiss_Bangup_Stop2, 500f);
                            break;

                        case 2:
                            payoutMusic.Loop(pSample_Kiss_Bangup_Loop2, pSample_Kiss_Bangup_Stop3, 500f);
                            break;

                        case 3:
                            payoutMusic.Loop(pSample_Kiss_Bangup_Loop3, pSample_Kiss_Bangup_Stop4, 500f);
                            break;
                    }
                }
            }
            else
            {
                // Big wins first stop bigWinSound. The base game compares the win against
                // GetTotalBetAmount(), while free spins use bet per line × paylines bet count as
                // the bet.
                bigWinSound.Stop();
                if (!m_bDoingFreeSpins)
                {
                    // At 250× the bet or more, no stop timer is started, so the music is not cut
                    // by the timer path in WaitStopAndPlay. Wins of 100×–250× start the longer
                    // timer, and smaller big wins start the shorter one.
                    if (GetTotalWinAmount() >= 250L * GetTotalBetAmount())
                    {
                        payoutMusic.Start(pSample_Biggest_Big_Win, pSampleBigWinStinger3, 10f);
                    }
                    else if (GetTotalWinAmount() >= 100L * GetTotalBetAmount())
                    {
                        payoutMusic.Start(pSample_Biggest_Big_Win, pSampleBigWinStinger3, 10f);
                        pTimerStopPayoutMusic.StartTimer(31521f);
                    }
                    else
                    {
                        payoutMusic.Start(pSample_Biggest_Big_Win, pSampleBigWinStinger3, 10f);
                        pTimerStopPayoutMusic.StartTimer(15262f);
                    }
                }
                else if (GetTotalWinAmount() >= 250L * m_iBetPerLine * m_iPaylinesBetCount)
                {
                    // In free spins the big-win sample is played directly. At 250× or more nothing
                    // is queued after it.
                    pSample_Biggest_Big_Win.Play();
                }
                else if (GetTotalWinAmount() >= 100L * m_iBetPerLine * m_iPaylinesBetCount)
                {
                    pSample_Biggest_Big_Win.Play();
                    // Queues stinger 3 and a 50-unit fade-out of the big-win sample at the same
                    // offset from startTime as the base-game stop timer. StopCreditCounterLoop and
                    // AwardRemainingCredits clear this queue if the payout ends first.
                    pSpriteDummyBigWinMusic.QueuePlaySound(startTime + 31521f, pSampleBigWinStinger3);
                    pSpriteDummyBigWinMusic.QueueFadeOutSound(startTime + 31521f, 50f, pSample_Biggest_Big_Win, false);
                }
                else
                {
                    pSample_Biggest_Big_Win.Play();
                    pSpriteDummyBigWinMusic.QueuePlaySound(startTime + 15262f, pSampleBigWinStinger3);
                    pSpriteDummyBigWinMusic.QueueFadeOutSound(startTime + 15262f, 50f, pSample_Biggest_Big_Win, false);
                }
            }

            // Baseline for the timeline in UpdatePayingOutState. In free spins the start value is
            // the running free-spin win total rather than the credit balance, which matches the
            // shown value used there.
            m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
            if (m_bDoingFreeSpins)
            {
                m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
            }
            else
            {
                m_iCreditCounterStartValue = m_iCredits;
            }

            // The full win, not the pending amount, scales the timeline, so progress ×
            // m_iCreditCounterWinValue reaches the whole win when the duration ends.
            m_iCreditCounterWinValue = GetTotalWinAmount();
            // Marks the moment and sets the flag that request a free-spin music fade-in.
            // AwardRemainingCredits clears the flag when a free-spin payout is cut short.
            m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
            m_bShouldDoFreeSpinMusicFadeIn = true;
        }

        /// <summary>
        /// Polled while a base-game big win plays. Once pTimerStopPayoutMusic, started in
        /// PlayPayingOutSound, has finished and payoutMusic is still playing, it stops both
        /// payoutMusic and the big-win sample.
        /// </summary>
        protected void WaitStopAndPlay()
        {
            if (pTimerStopPayoutMusic.IsDone() && payoutMusic.IsPlaying())
            {
                payoutMusic.Stop();
                pSample_Biggest_Big_Win.Stop();
            }
        }

        /// <summary>
        /// Ends the payout at once. It stops the win sounds, finishes any big-win music with the
        /// stinger, and credits everything still pending in one step instead of through the timed
        /// count-up.
        /// </summary>
        public override void AwardRemainingCredits()
        {
            m_pSampleWinningSymbol.Stop();
            m_pSampleWinningWild.Stop();
            // Calls the StopCreditCounterLoop overload that takes the free-spin flag, not the
            // parameterless override defined above.
            StopCreditCounterLoop(m_bDoingFreeSpins);

            // Same hand-off as StopCreditCounterLoop: the big-win sample stops, stinger 3 starts
            // unless it is already playing, and queued stinger and fade-out events are cleared so
            // they do not fire later.
            if (pSample_Biggest_Big_Win.IsPlaying())
            {
                pSample_Biggest_Big_Win.Stop();
                if (!pSampleBigWinStinger3.IsPlaying())
                {
                    pSampleBigWinStinger3.Play();
                    pSpriteDummyBigWinMusic.ClearActionsQueue();
                }
            }

            // Clears the fade-in request set by PlayPayingOutSound, then calls
            // ContinueFreeSpinMusic, whose override in this class is empty.
            if (m_bDoingFreeSpins)
            {
                m_bShouldDoFreeSpinMusicFadeIn = false;
                ContinueFreeSpinMusic();
            }

            if (m_i64CreditsToPayout > 0L)
            {
                // In free spins the remainder goes to m_i64FreeSpinWinAmount. In the base game it
                // goes to m_iCredits. The count-up in UpdatePayingOutState adds to m_iCredits in
                // both modes.
                if (m_bDoingFreeSpins)
                {
                    m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
                    m_bShownAllWinningPaylines = true;
                }
                else
                {
                    m_iCredits += m_i64CreditsToPayout;
                }

                // Every remainder also goes to m_iWinAmount and is then zeroed, so a second call
                // finds nothing pending and takes the CheckPayoutStatus path instead.
                m_iWinAmount += m_i64CreditsToPayout;
                m_i64CreditsToPayout = 0L;
                m_bShownAllWinningPaylines = true;
            }
            else
            {
                // With nothing pending, the payout status check runs here directly. When a
                // remainder was just paid, this call skips the check.
                CheckPayoutStatus();
            }
        }
    }
}
