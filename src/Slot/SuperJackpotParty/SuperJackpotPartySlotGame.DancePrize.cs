/*
 * Evaluates payline wins, steps the number of bet lines up or down with a sound for each count,
 * loads the five reel strips, and plays out the dance bonus prize for this five-reel slot.
 * SetPaylinePayout scores one payline two ways, as a run from the left with wild substitution and
 * as a mixed-sevens run, and records only the larger win. HandleDancePrizeSelected works out the
 * whole dance result at once and queues clips, sounds and counter text at absolute millisecond
 * times. Both the payline payout and the dance winnings scale with m_iBetPerLine, and the dance
 * winnings also scale with m_iPaylinesBetCount, which the two bet methods change.
 * bInstaSpinsEnabled only stops sounds, clips and text from being queued; the winnings come out
 * the same either way.
 */
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
    public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Hides the bonus pick screen when the game leaves the bonus, after the shared exit logic
        /// in the base class has run.
        /// </summary>
        public override void TransitionOutOfBonus()
        {
            base.TransitionOutOfBonus();

            // The bound of 43 applies to both m_pBonusPresentSprite and presentPrizesSprites, so
            // each array needs at least 43 entries or the indexing throws.
            for (int i = 0; i < 43; i++)
            {
                m_pBonusPresentSprite[i].SetFadeLevel(0);
                presentPrizesSprites[i].SetFadeLevel(0);
            }

            m_pPartyPickemBackgroundSprite.SetFadeLevel(0);
            // Unity's Resources.UnloadUnusedAssets frees assets that nothing references any more;
            // it is called last, once every bonus sprite has been faded to zero.
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Symbol ids 3, 9 and 10 count as sevens for the mixed-sevens payout in SetPaylinePayout.
        /// Any other id returns false, including the -1 that SetPaylinePayout starts sevenType at.
        /// </summary>
        public bool IsASeven(int symbol)
        {
            if (symbol == 3 || symbol == 10 || symbol == 9)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scores one payline and calls AddWinningLine only when the win is above zero. It first
        /// finds the longest run from reel one, where wilds can stand in for the anchor symbol. It
        /// then scores the leading wilds on their own and keeps the higher of the two. Finally it
        /// checks for a mixed run of sevens and wilds, which replaces the earlier result only when
        /// it pays strictly more.
        /// </summary>
        public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
        {
            WinningLineInfo wli = new WinningLineInfo();
            float winningAmount = 0;
            // The count starts at 1 because the first symbol always matches itself. iWildCount
            // counts only the wilds at the front of the line while the anchor is still a wild.
            // wildExtraCount records whether any wild took part in the matched run, and that
            // decides whether the wild multiplier applies.
            int iLineSymbolsMatch = 1;
            int iWildCount = 0;
            int wildExtraCount = 0;
            int firstLineSymbol = paylineSymbols[0];

            int winningSymbol = 0;

            if (SymbolIsWild(firstLineSymbol))
            {
                iWildCount = 1;
                wildExtraCount = 1;
            }

            // Worked example: the symbols [W, 5, 5, 2, ...], where W is wild and wilds count for
            // 5. W sets iWildCount to 1. At i=1 the anchor switches to 5 and the match count
            // becomes 2. At i=2 it becomes 3. At i=3 the symbol 2 ends the run. The result is
            // three of symbol 5, with one leading wild.
            for (int i = 1; i < paylineSymbols.Size(); ++i)
            {
                // When the symbol equals the current anchor it extends the run. If the anchor is
                // still a wild, this also extends the run of leading wilds.
                if (paylineSymbols[i] == firstLineSymbol)
                {
                    ++iLineSymbolsMatch;
                    if (SymbolIsWild(firstLineSymbol))
                    {
                        ++iWildCount;
                        wildExtraCount = 1;
                    }
                }
                else if (SymbolIsWild(paylineSymbols[i]) && WildsCountForSymbol(firstLineSymbol))
                {
                    ++iLineSymbolsMatch;
                    wildExtraCount = 1;
                }
                else if (SymbolIsWild(firstLineSymbol) && WildsCountForSymbol(paylineSymbols[i]))
                {
                    firstLineSymbol = paylineSymbols[i];
                    ++iLineSymbolsMatch;
                    wildExtraCount = 1;
                }
                else
                {
                    // The first symbol that fits none of the cases ends the run. Later reels are
                    // never counted, even if they match again.
                    break;
                }
            }

            // A run whose anchor is the scatter symbol gets no line payout here.
            if (firstLineSymbol != GetScatterSymbol())
            {
                float iWildWinningAmount = 0;
                float iFirstSymbolWinningAmount = 0;

                // If the anchor is still a wild, meaning the line is all wilds or only wilds
                // before the break, only the wild payout below can apply.
                if (!SymbolIsWild(firstLineSymbol))
                {
                    // The payout is the table value for the anchor and run length, times the bet
                    // per line, times the payline's multiplier. For example, a table value of 10
                    // with a bet of 2 on a multiplier-1 line gives 20.
                    iFirstSymbolWinningAmount = GetSymbolPayout(firstLineSymbol, iLineSymbolsMatch) * m_iBetPerLine * GetMultiplierForPayline(payline);
                    if (wildExtraCount > 0)
                    {
                        // GetWildMultiplier receives the whole symbol list and the run length, and
                        // is applied only when a wild took part in the run.
                        iFirstSymbolWinningAmount *= GetWildMultiplier(paylineSymbols, iLineSymbolsMatch);
                    }
                }

                if (iWildCount != 0)
                {
                    // The leading wilds are scored as their own combination, using the wild
                    // symbol's table value for iWildCount symbols.
                    iWildWinningAmount = GetSymbolPayout(GetWildSymbol(), iWildCount) * m_iBetPerLine * GetMultiplierForPayline(payline);
                }

                // The comparison is strict, so a tie goes to the anchor symbol. If both amounts
                // are zero, neither branch runs and winningAmount stays at 0.
                if (iWildWinningAmount > iFirstSymbolWinningAmount)
                {
                    winningAmount = iWildWinningAmount;
                    wli.AddWinningSymbol(GetWildSymbol());
                    wli.winningSymbolCount = iWildCount;
                    winningSymbol = GetWildSymbol();
                }
                else if (iFirstSymbolWinningAmount > 0)
                {
                    winningAmount = iFirstSymbolWinningAmount;
                    wli.AddWinningSymbol(firstLineSymbol);
                    wli.winningSymbolCount = iLineSymbolsMatch;
                    winningSymbol = firstLineSymbol;
                }
            }

            // The mixed-sevens check runs only when reel one shows a seven or a wild. It can
            // outscore the regular result when different sevens are mixed on one line.
            if (IsASeven(paylineSymbols[0]) || paylineSymbols[0] == GetWildSymbol())
            {
                int seven_count = 0;
                bool oklets_go = true;
                int sevenType = -1;
                long new_win = 0;

                // Reads exactly the first five entries and stops at the first symbol that is
                // neither a seven nor a wild, so the payline must hold at least five symbols.
                for (int i = 0; i < 5 && oklets_go; i++)
                {
                    if (IsASeven(paylineSymbols[i]) || paylineSymbols[i] == GetWildSymbol())
                    {
                        seven_count++;

                        if(IsASeven(paylineSymbols[i]))
                        {
                            // sevenType ends up as the last seven seen. For example, [3, W, 9, 4,
                            // ...] gives seven_count 3 and sevenType 9.
                            sevenType = paylineSymbols[i];
                        }
                    }
                    else
                    {
                        oklets_go = false;
                    }
                }

                // A run made only of wilds leaves sevenType at -1, so it gets no mixed-seven pay.
                // A count below 3 matches no case and leaves new_win at 0.
                if(IsASeven(sevenType))
                {
                    switch (seven_count)
                    {
                        // These are fixed multiples of the bet per line, and no payline multiplier
                        // is applied. For example, four sevens with a bet of 2 give 15 × 2 = 30.
                        case 3:
                            new_win = 5 * m_iBetPerLine;
                            break;
                        case 4:
                            new_win = 15 * m_iBetPerLine;
                            break;
                        case 5:
                            new_win = 60 * m_iBetPerLine;
                            break;
                    }
                }

                // The mixed-sevens win replaces the regular one only when it is strictly larger.
                if (new_win > winningAmount)
                {
                    oklets_go = true;
                    // Walks the same run a second time to add each of its symbols as winners.
                    // winningSymbol becomes the last seven in the run, which is later used to look
                    // up the symbol rank.
                    for (int i = 0; i < 5 && oklets_go; i++)
                    {
                        if (IsASeven(paylineSymbols[i]) || paylineSymbols[i] == GetWildSymbol())
                        {
                            wli.AddWinningSymbol(paylineSymbols[i]);

                            if (IsASeven(paylineSymbols[i]))
                            {
                                winningSymbol = paylineSymbols[i];
                            }
                        }
                        else
                        {
                            oklets_go = false;
                        }
                    }
                    wli.winningSymbolCount = seven_count;
                    winningAmount = new_win;
                }
            }

            // Only a nonzero win is turned into a winning line and announced.
            if (winningAmount > 0)
            {
                wli.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                wli.paylineIndex = payline;
                // The credits are the amount times the payout multiplier times the power
                // multiplier, cut to an int by the cast. For example, 30 × 1 × 2 = 60.
                wli.creditsWon = (int)(winningAmount * GetMultiplierForPayout() * m_iPowerMultiplier);
                // payline is zero-based, so the text shows payline + 1.
                wli.text = GetLinePayText(payline + 1, wli.creditsWon);
                wli.payboxColor = SlotUtilityFunctions.GetPaylineColor((payline), m_eSlotType, m_iNumberOfPaylines);

                // The event carries the rank of whichever symbol won (the wild, the anchor or the
                // last seven), the count of symbols and whether free spins are running.
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(iSymbolRank[winningSymbol], wli.winningSymbolCount, m_bDoingFreeSpins));

                AddWinningLine(wli);
            }
        }

        /// <summary>
        /// Adds one to the number of lines bet, going back to 1 after m_iNumberOfPaylines. It then
        /// sets every symbol idle, flags the line count as raised and plays a sound for the new
        /// count.
        /// </summary>
        public override void DoBetOnePayline()
        {
            // Puts the game in PLACING_BETS whatever state it was in before.
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }
            // The increment happens before the comparison. With 20 paylines, a count of 20 becomes
            // 21 and is then reset to 1.
            if (++m_iPaylinesBetCount > m_iNumberOfPaylines)
            {
                m_iPaylinesBetCount = 1;
            }
            m_bIncreasedPaylineBetCount = true;
            m_bShowingSolidPaylines = true;
            SetAllSymbolsState(SymbolStates.IDLE);
            m_iMaxRepeatPlayState = 1;

            long lineCount = m_iPaylinesBetCount;

            // Counts from 1 to 20 pick the sample at index count - 1; for example, 5 lines selects
            // lineSample[4]. Any count outside that range leaves m_pLineBetSound as it was, so the
            // sound chosen earlier is played again.
            if (lineCount >= 1 && lineCount <= 20)
            {
                switch (lineCount - 1)
                {
                    case 0:
                        m_pLineBetSound = lineSample[0];
                        break;
                    case 1:
                        m_pLineBetSound = lineSample[1];
                        break;
                    case 2:
                        m_pLineBetSound = lineSample[2];
                        break;
                    case 3:
                        m_pLineBetSound = lineSample[3];
                        break;
                    case 4:
                        m_pLineBetSound = lineSample[4];
                        break;
                    case 5:
                        m_pLineBetSound = lineSample[5];
                        break;
                    case 6:
                        m_pLineBetSound = lineSample[6];
                        break;
                    case 7:
                        m_pLineBetSound = lineSample[7];
                        break;
                    case 8:
                        m_pLineBetSound = lineSample[8];
                        break;
                    case 9:
                        m_pLineBetSound = lineSample[9];
                        break;
                    case 10:
                        m_pLineBetSound = lineSample[10];
                        break;
                    case 11:
                        m_pLineBetSound = lineSample[11];
                        break;
                    case 12:
                        m_pLineBetSound = lineSample[WHACK_STATE_SELECTING];
                        break;
                    case 13:
                        m_pLineBetSound = lineSample[WHACK_STATE_TRANS_OUT];
                        break;
                    case 14:
                        m_pLineBetSound = lineSample[14];
                        break;
                    case 15:
                        m_pLineBetSound = lineSample[15];
                        break;
                    case 16:
                        m_pLineBetSound = lineSample[16];
                        break;
                    case 17:
                        m_pLineBetSound = lineSample[17];
                        break;
                    case 18:
                        m_pLineBetSound = lineSample[18];
                        break;
                    case 19:
                        m_pLineBetSound = lineSample[19];
                        break;
                }
            }

            // Plays the sample chosen above for the new line count.
            m_pLineBetSound.Play();
        }

        /// <summary>
        /// Works like DoBetOnePayline but takes one line off. Going below 1 wraps to
        /// m_iNumberOfPaylines, so 1 becomes 0, which is then reset to the maximum.
        /// </summary>
        public override void DoBetOneLessPayline()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
            {
                m_eGameState = GameStates.PLACING_BETS;
            }
            // The decrement happens before the comparison, so the wrap happens as soon as the
            // count would drop to 0.
            if (--m_iPaylinesBetCount < 1)
            {
                m_iPaylinesBetCount = m_iNumberOfPaylines;
            }
            m_bIncreasedPaylineBetCount = true;
            m_bShowingSolidPaylines = true;
            SetAllSymbolsState(SymbolStates.IDLE);
            m_iMaxRepeatPlayState = 1;

            long lineCount = m_iPaylinesBetCount;

            // Uses the same count-to-sample mapping as DoBetOnePayline, so stepping down to a
            // count plays the same sound as stepping up to it.
            if (lineCount >= 1 && lineCount <= 20)
            {
                switch (lineCount - 1)
                {
                    case 0:
                        m_pLineBetSound = lineSample[0];
                        break;
                    case 1:
                        m_pLineBetSound = lineSample[1];
                        break;
                    case 2:
                        m_pLineBetSound = lineSample[2];
                        break;
                    case 3:
                        m_pLineBetSound = lineSample[3];
                        break;
                    case 4:
                        m_pLineBetSound = lineSample[4];
                        break;
                    case 5:
                        m_pLineBetSound = lineSample[5];
                        break;
                    case 6:
                        m_pLineBetSound = lineSample[6];
                        break;
                    case 7:
                        m_pLineBetSound = lineSample[7];
                        break;
                    case 8:
                        m_pLineBetSound = lineSample[8];
                        break;
                    case 9:
                        m_pLineBetSound = lineSample[9];
                        break;
                    case 10:
                        m_pLineBetSound = lineSample[10];
                        break;
                    case 11:
                        m_pLineBetSound = lineSample[11];
                        break;
                    case 12:
                        m_pLineBetSound = lineSample[WHACK_STATE_SELECTING];
                        break;
                    case 13:
                        m_pLineBetSound = lineSample[WHACK_STATE_TRANS_OUT];
                        break;
                    case 14:
                        m_pLineBetSound = lineSample[14];
                        break;
                    case 15:
                        m_pLineBetSound = lineSample[15];
                        break;
                    case 16:
                        m_pLineBetSound = lineSample[16];
                        break;
                    case 17:
                        m_pLineBetSound = lineSample[17];
                        break;
                    case 18:
                        m_pLineBetSound = lineSample[18];
                        break;
                    case 19:
                        m_pLineBetSound = lineSample[19];
                        break;
                }
            }

            // Plays the sample for the new, lower line count.
            m_pLineBetSound.Play();
        }

        /// <summary>
        /// Gives the five reels fixed strips of symbol ids, 30, 32, 30, 30 and 35 entries long. The
        /// more often an id appears in a strip, the more stop positions show it.
        /// </summary>
        public override void InitReelProbs()
        {
            // The base setup runs first, and the strips below are then loaded onto the reels.
            base.InitReelProbs();
            // Reel one has 30 entries.
            int[] reel1 = {0, 9, 1, 8, 0, 1, 6, 0, 3, 1, 
            0, 10, 7, 1, 0, 9, 7, 8, 3, 0, 
            8, 1, 10, 0, 6, 1, 0, 9, 4, 7};
            int[] reel2 = {8, 1, 10, 7, 0, 9, 1, 0, 7, 1, 
            8, 9, 1, 8, 3, 7, 1, 3, 7, 8, 
            1, 4, 9, 7, 0, 1, 8, 7, 2, 1, 
            7, 0};
            int[] reel3 = {8, 9, 6, 8, 1, 7, 8, 3, 1, 8, 
            3, 1, 8, 7, 9, 8, 0, 9, 4, 8, 
            10, 1, 8, 2, 7, 8, 0, 3, 6, 0};
            int[] reel4 = {8, 7, 9, 8, 1, 7, 8, 3, 0, 8, 
            7, 0, 8, 2, 10, 7, 8, 3, 1, 8, 
            7, 1, 0, 10, 8, 0, 1, 4, 9, 1};
            // Reel five has 35 entries, the longest strip.
            int[] reel5 = 
            {
            9,5,7,3,4,0,1,3,5,7,8,10,2,8,0,9,1,0,9,5,7,8,10,1,0,7,1,8,10,0,8,3,7,0,1
            };

            // Each reel gets its strip and length, then a random start. Unity's integer
            // Random.Range leaves out its upper bound, so positions run from 0 to Length - 1.
            slotReels[0].InitReelStrip(reel1, reel1.Length);
            slotReels[0].SetReelPosition(Random.Range(0, reel1.Length));
            slotReels[1].InitReelStrip(reel2, reel2.Length);
            slotReels[1].SetReelPosition(Random.Range(0, reel2.Length));
            slotReels[2].InitReelStrip(reel3, reel3.Length);
            slotReels[2].SetReelPosition(Random.Range(0, reel3.Length));
            slotReels[3].InitReelStrip(reel4, reel4.Length);
            slotReels[3].SetReelPosition(Random.Range(0, reel4.Length));
            slotReels[4].InitReelStrip(reel5, reel5.Length);
            slotReels[4].SetReelPosition(Random.Range(0, reel5.Length));
        }

        /// <summary>
        /// Works out the whole dance bonus in a single call. Rounds of a repeated golden move add 2
        /// × bet per line × lines bet per step. Bonus moves add 1 × per move, and chance rolls
        /// decide whether more rounds follow. Everything is queued at absolute times, and at the
        /// end the total is added to m_i64BonusWinAmount and a count-up of the counter text is
        /// queued.
        /// </summary>
        private void HandleDancePrizeSelected()
        {
            // Sounds and clips are queued only when insta spins are off. The winnings are computed
            // the same either way.
            if (!bInstaSpinsEnabled)
            {
                // The two intro sounds are timed from the current time, +750 ms and +3000 ms, not
                // from iNextClipPlayTime.
                m_pDancePartyBackgroundSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 750, danceBonusSample);
                m_pDancePartyBackgroundSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 3000, goSample);
            }
			
            bonusState                                  = 1;
			
            // iNextClipPlayTime is a cursor in absolute milliseconds. Each clip is queued at the
            // cursor, which then moves forward by that clip's length, so clips play one after
            // another.
            float iNextClipPlayTime                            = PhantomUtil.PhantomGetTimeMS();

            int frontOnly = -1;
            int goldenFlipFixt = -1;

            // The winnings are reset for each bonus and then added to across all rounds.
            m_iDanceWinnings = 0;
            // The continuation rolls set this to false. Once it is false, every later round is
            // skipped.
            bool multipleChances = true;

			PhantomArrayList<int>                     multipleCounts = new PhantomArrayList<int>();
            
            if (!bInstaSpinsEnabled)
            {
                // Random.Range(0, 4) returns 0 to 3, so exactly one of the four swish samples is
                // queued.
                switch (Random.Range(0, 4))
                {
                    case 0:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                        break;
                    case 1:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                        break;
                    case 2:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                        break;
                    case 3:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                        break;
                }

                // Clip 8 is played twice to open the round, and the cursor moves past each play.
                PlayDanceClip(8, iNextClipPlayTime);
                iNextClipPlayTime += GetDanceLengthTime(8);
                PlayDanceClip(8, iNextClipPlayTime);
                iNextClipPlayTime += GetDanceLengthTime(8);
            }

            // The raw draw of 0 to 2 is mapped below to clip 1, 6 or 0. That clip is the golden
            // move repeated in this round.
            goldenFlipFixt = Random.Range(0, 3);

            //Have to make sure the first animation is a WIN on the first go.
            switch(goldenFlipFixt)
            {
                case 0:
                    {
                        goldenFlipFixt = 1;
                        break;
                    }
                case 1:
                    {
                        goldenFlipFixt = 6;
                        break;
                    }
                case 2:
                    {
                        goldenFlipFixt = 0;
                        break;
                    }
            }

			// The first round repeats 4, 5 or 6 times, each equally likely. The list is shuffled
			// and element 0 is used as the count.
			multipleCounts.Clear();
			multipleCounts.Add(4);
			multipleCounts.Add(5);
			multipleCounts.Add(6);

            multipleCounts.Shuffle();

            // Each repeat adds 2 × bet per line × lines bet. For example, a bet of 5 on 20 lines
            // gives 200 per step, so 5 steps give 1000. The cursor still moves forward when insta
            // spins are on.
            for (int i = 0; i < multipleCounts[0]; ++i)
            {
                if (!bInstaSpinsEnabled)
                {
                    PlayDanceClip(goldenFlipFixt, iNextClipPlayTime);
                }

                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(goldenFlipFixt);

                m_iDanceWinnings += (2 * m_iBetPerLine * m_iPaylinesBetCount);
            }

            if (!bInstaSpinsEnabled)
            {
                switch (Random.Range(0, 4))
                {
                    case 0:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                        break;
                    case 1:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                        break;
                    case 2:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                        break;
                    case 3:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                        break;
                }

                // A single clip 8 closes the golden run of the round.
                PlayDanceClip(8, iNextClipPlayTime);
                iNextClipPlayTime += GetDanceLengthTime(8);
            }

            // Random.Range(0, 100) returns 0 to 99, so there is a 25% chance the dance stops after
            // round one and a 75% chance of a bonus move and more rounds.
            if(Random.Range(0,100) < 25)
            {
                multipleChances = false;
            }
            else
            {
                // The bonus move is one of clips 2, 3, 5 or 7, each adding 1 × bet per line ×
                // lines bet. Continuing the example above, that adds 100, for 1100.
                switch (Random.Range(0, 4))
                {
                case 0:
                    {
                            if (!bInstaSpinsEnabled)
                            {
                                PlayDanceClip(2, iNextClipPlayTime);
                            }

                            iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(2);
                            m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                        break;
                    }
                case 1:
                    {
                            if (!bInstaSpinsEnabled)
                            {
                                PlayDanceClip(3, iNextClipPlayTime);
                            }

                            iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(3);
                            m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
							break;
                    }
                case 2:
                    {
                            if (!bInstaSpinsEnabled)
                            {
                                PlayDanceClip(5, iNextClipPlayTime);
                            }

                            iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(5);
							m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
						break;
                    }
                case 3:
                    {
			                if (!bInstaSpinsEnabled)
			                {
				                PlayDanceClip(7, iNextClipPlayTime);
			                }

			                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(7);
							m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
						break;
                    }	
                }

                // Adds a 1000 ms pause after the bonus move, before the next round.
                iNextClipPlayTime = iNextClipPlayTime + 1000;
            }
            
            // Keeps the clip used in this round before the next round draws its own.
            frontOnly = goldenFlipFixt;

            // Round two runs only if round one's roll allowed more rounds.
            if (multipleChances)
            {
                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }

                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }

                goldenFlipFixt = Random.Range(0, 3);

                while (frontOnly == goldenFlipFixt)
				{
                    goldenFlipFixt = Random.Range(0, 3);
                }

                //Have to make sure the first animation is a WIN on the first go.
                switch (goldenFlipFixt)
                {
                    case 0:
                        {
                            goldenFlipFixt = 1;
                            break;
                        }
                    case 1:
                        {
                            goldenFlipFixt = 6;
                            break;
                        }
                    case 2:
                        {
                            goldenFlipFixt = 0;
                            break;
                        }
                }

                // This is a weighted list of 229 entries. After the shuffle, a count of 2 is drawn
                // with chance 100/229 (about 44%), 3 and 4 about 22% each, and 5 about 13%.
                multipleCounts.Clear();

                for (int i = 0; i < 100; i++)
				{
					multipleCounts.Add(2);
				}

				for (int i = 0; i < 50; i++)
				{
					multipleCounts.Add(3);
				}

				for (int i = 0; i < 50; i++)
				{
					multipleCounts.Add(4);
				}

				for (int i = 0; i < 29; i++)
				{
					multipleCounts.Add(5);
				}

                multipleCounts.Shuffle();

                for (int i = 0; i < multipleCounts[0]; ++i)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        PlayDanceClip(goldenFlipFixt, iNextClipPlayTime);
                    }

                    iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(goldenFlipFixt);

                    m_iDanceWinnings += (2 * m_iBetPerLine * m_iPaylinesBetCount);
                }

                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }

                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }

                // 33% chance of stopping here, 67% chance of a bonus move and a third round.
                if (Random.Range(0, 100) < 33)
                {
                    multipleChances = false;
                }
                else
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(2, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(2);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 1:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(3, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(3);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 2:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(5, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(5);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 3:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(7, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(7);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                    }

                    iNextClipPlayTime = iNextClipPlayTime + 1000;
                }


                // Keeps round two's clip for the draw in round three.
                frontOnly = goldenFlipFixt;
            }

            // Round three. About half of all dances reach it (0.75 × 0.67).
            if (multipleChances)
            {
                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }

                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }

                goldenFlipFixt = Random.Range(0, 3);

                while (frontOnly == goldenFlipFixt)
                {
                    goldenFlipFixt = Random.Range(0, 3);
                }

                //Have to make sure the first animation is a WIN on the first go.
                switch (goldenFlipFixt)
                {
                    case 0:
                        {
                            goldenFlipFixt = 1;
                            break;
                        }
                    case 1:
                        {
                            goldenFlipFixt = 6;
                            break;
                        }
                    case 2:
                        {
                            goldenFlipFixt = 0;
                            break;
                        }
                }

                // The repeat count is 2, 3, 4 or 6, each with a 25% chance.
                multipleCounts.Clear();

                multipleCounts.Add(2);
                multipleCounts.Add(3);
                multipleCounts.Add(4);
                multipleCounts.Add(6);

                multipleCounts.Shuffle();

                for (int i = 0; i < multipleCounts[0]; ++i)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        PlayDanceClip(goldenFlipFixt, iNextClipPlayTime);
                    }

                    iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(goldenFlipFixt);

                    m_iDanceWinnings += (2 * m_iBetPerLine * m_iPaylinesBetCount);
                }

                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }

                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }

                // 66% chance of stopping here. Only 34% go on to round four, so about 17% of
                // dances reach it overall.
                if (Random.Range(0, 100) < 66)
                {
                    multipleChances = false;
                }
                else
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(2, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(2);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 1:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(3, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(3);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 2:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(5, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(5);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                        case 3:
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    PlayDanceClip(7, iNextClipPlayTime);
                                }

                                iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(7);
                                m_iDanceWinnings += (1 * m_iBetPerLine * m_iPaylinesBetCount);
                                break;
                            }
                    }

                    iNextClipPlayTime = iNextClipPlayTime + 1000;
                }

                frontOnly = goldenFlipFixt;
            }

            // Round four, the last one. It repeats 3, 4, 5 or 10 times with equal chance, and no
            // continuation roll follows.
            if (multipleChances)
            {
                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }


                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }

                goldenFlipFixt = Random.Range(0, 3);

                while (frontOnly == goldenFlipFixt)
                {
                    goldenFlipFixt = Random.Range(0, 3);
                }

                //Have to make sure the first animation is a WIN on the first go.
                switch (goldenFlipFixt)
                {
                    case 0:
                        {
                            goldenFlipFixt = 1;
                            break;
                        }
                    case 1:
                        {
                            goldenFlipFixt = 6;
                            break;
                        }
                    case 2:
                        {
                            goldenFlipFixt = 0;
                            break;
                        }
                }

                multipleCounts.Clear();

                multipleCounts.Add(3);
                multipleCounts.Add(4);
                multipleCounts.Add(5);
                multipleCounts.Add(10);

                multipleCounts.Shuffle();

                for (int i = 0; i < multipleCounts[0]; ++i)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        PlayDanceClip(goldenFlipFixt, iNextClipPlayTime);
                    }

                    iNextClipPlayTime = iNextClipPlayTime + GetDanceLengthTime(goldenFlipFixt);

                    m_iDanceWinnings += (2 * m_iBetPerLine * m_iPaylinesBetCount);
                }

                if (!bInstaSpinsEnabled)
                {
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[0]);
                            break;
                        case 1:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[1]);
                            break;
                        case 2:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[2]);
                            break;
                        case 3:
                            m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, swishSample[3]);
                            break;
                    }

                    PlayDanceClip(8, iNextClipPlayTime);
                    iNextClipPlayTime += GetDanceLengthTime(8);
                }
            }

            // Queues the closing clip 4 with one of three splits samples; Random.Range(0, 3)
            // returns 0 to 2.
            if (!bInstaSpinsEnabled)
            {
                switch (Random.Range(0, 3))
                {
                    case 0:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, splitsSample[0]);
                        break;
                    case 1:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, splitsSample[1]);
                        break;
                    case 2:
                        m_pDancePartyBackgroundSprite.QueuePlaySound(iNextClipPlayTime, splitsSample[2]);
                        break;
                }

                PlayDanceClip(4, iNextClipPlayTime);
                iNextClipPlayTime += GetDanceLengthTime(4);
            }

            // With present multiplier picks left, the bonus total gets the winnings times
            // m_iPresentMultiplier1, and the counter later shows that multiplied figure.
            if (iRemainingMultiplierPicks1 > 0)
            {
                if (!bInstaSpinsEnabled)
                {
                    // The multiplied total is queued 1750 ms after the timeline ends, which is
                    // after the plain total is shown at +1000.
                    m_pDancePartyCounterSprite.QueueChangeText(iNextClipPlayTime + 1750, PhantomSlotUtil.GetCreditsString(m_iDanceWinnings * m_iPresentMultiplier1, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false,
                        SlotGame.CONFIG_usingCredits, m_iBetPerLine));
                }

                m_i64BonusWinAmount += (m_iDanceWinnings * m_iPresentMultiplier1);
            }
            else
            {
                // With no picks left, both present multipliers are reset to 1, so the plain
                // winnings are added.
                m_iPresentMultiplier1 = 1;
                m_iPresentMultiplier2 = 1;
                m_i64BonusWinAmount += (m_iDanceWinnings * m_iPresentMultiplier1);
            }

            if (!bInstaSpinsEnabled)
            {
                // The credits-won text shows the running bonus total 2000 ms after the timeline
                // ends, the last text change queued here.
                m_pBonusCreditsWonSprite.QueueChangeText(iNextClipPlayTime + 2000, PhantomSlotUtil.GetCreditsString(m_i64BonusWinAmount, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false,
                    SlotGame.CONFIG_usingCredits, m_iBetPerLine));
            }

            // Milliseconds from now until 1000 ms after the last queued clip. The count-up spreads
            // over this whole span, including the dance itself.
            float fCounterUpTime = iNextClipPlayTime + 1000 - (float)(PhantomUtil.PhantomGetTimeMS());

            // The cast applies to fCounterUpTime before the division, so this is the whole number
            // of 50 ms steps.
            int iNumberOfTimeChanges = (int)fCounterUpTime / 50;

            // Integer division rounds the step size down. For example, 1100 over 240 steps gives 4
            // per step, so the steps reach only 960.
            long iWinningsAmountIncrease = m_iDanceWinnings / iNumberOfTimeChanges;

            long iAccumulatingWinnings = 0;

            for (int t = 0; t < iNumberOfTimeChanges; ++t)
            {
                // Keeps the running figure from ever going past the full winnings.
                if (iAccumulatingWinnings + iWinningsAmountIncrease <= m_iDanceWinnings)
                {
                    iAccumulatingWinnings += iWinningsAmountIncrease;
                }

                if (!bInstaSpinsEnabled)
                {
                    // Step t is shown at now + t × 50 ms, so the counter rises while the dance
                    // clips are playing.
                    m_pDancePartyCounterSprite.QueueChangeText(PhantomUtil.PhantomGetTimeMS() + (t * 50), PhantomSlotUtil.GetCreditsString(iAccumulatingWinnings, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false,
                                                                                                                                           SlotGame.CONFIG_usingCredits, m_iBetPerLine));
                }
            }

            if (!bInstaSpinsEnabled)
            {
                // Sets the exact total at the end of the count-up, covering the shortfall from
                // rounding down, for example from 960 to 1100.
                m_pDancePartyCounterSprite.QueueChangeText(PhantomUtil.PhantomGetTimeMS() + fCounterUpTime, PhantomSlotUtil.GetCreditsString(m_iDanceWinnings, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false,
                                                                                                                                        SlotGame.CONFIG_usingCredits, m_iBetPerLine));

                // Queues a dummy action on the background sprite that starts now, with
                // fCounterUpTime + 2000 as its second argument.
                m_pDancePartyBackgroundSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fCounterUpTime + 2000);
            }

            // The BONUS_SELECTED event is sent after the winnings have already been added to
            // m_i64BonusWinAmount.
            SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, (int)SlotSpecialEventTypes.BONUS_SELECTED));
        }

        /// <summary>
        /// Gives each of the 11 animating symbols the shared static tile map. Symbols 0, 2, 7 and
        /// 10 also get their own animation tile map, and the rest are passed null as the second
        /// argument.
        /// </summary>
        public override void InitAnimatingTileMapsOnFocus()
        {
            base.InitAnimatingTileMapsOnFocus();

            animatingSymbols[0].SetPhantomTileMap(m_pStaticSymbolTilemap, m_pBalloonsAnimTilemap);
            animatingSymbols[1].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[2].SetPhantomTileMap(m_pStaticSymbolTilemap, m_pDiscoBallAnimTilemap);
            animatingSymbols[3].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[4].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[5].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[6].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[7].SetPhantomTileMap(m_pStaticSymbolTilemap, m_pPresentAnimTilemap);
            animatingSymbols[8].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[9].SetPhantomTileMap(m_pStaticSymbolTilemap, null);
            animatingSymbols[10].SetPhantomTileMap(m_pStaticSymbolTilemap, m_pJackpot7AnimTilemap);
        }

        /// <summary>
        /// These font assignments come after the base setup, so they are the last ones made for
        /// these two texts.
        /// </summary>
        public override void InitPhantomTextsOnFocus()
        {
            base.InitPhantomTextsOnFocus();

            lineBetText.SetFont(obderelDashboardCreditsFont);
            linesPlayedText.SetFont(obderelDashboardCreditsFont);
        }        
    }
}
