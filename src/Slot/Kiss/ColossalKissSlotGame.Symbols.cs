/*
 * Defines Colossal Kiss's symbol ids, its pay table and reel strips, and the symbol hooks that the
 * colossal-reels base class asks for. The base InitSymbolPays and InitReelProbs run first; then
 * this game adds its pays and five strips and starts each reel at a random stop. StartCountup
 * marks a big win before the base count-up begins. UpdateGame ticks the big-win music sprite and
 * WaitStopAndPlay each frame, after the base update.
 */
namespace RENNOTIA.Foundation.Slot.Kiss
{
    public partial class ColossalKissSlotGame : OBDERELColossalReelsSlotGame
    {
        // Symbols 0..3 and 4..7 are the two groups that pay together as any pays.
        public const int COLOSSAL_KISS_SYMBOL_GUITAR = 10;
        public const int COLOSSAL_KISS_SYMBOL_PICK = 11;
        public const int COLOSSAL_KISS_SYMBOL_KING = 13;
        public const int COLOSSAL_KISS_SYMBOL_QUEEN = 14;
        public const int COLOSSAL_KISS_SYMBOL_JACK = 15;
        public const int COLOSSAL_KISS_SYMBOL_WILD = 16;
        public const int COLOSSAL_KISS_SYMBOL_BONUS_TOP = 17;
        public const int COLOSSAL_KISS_SYMBOL_BONUS_BOTTOM = 18;
        /// <summary>
        /// Each colossal symbol takes eight consecutive ids, A to H: Starchild uses 23 to 30 and
        /// Spaceman uses 31 to 38.
        /// </summary>
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_A = 23;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_B = 24;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_C = 25;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_D = 26;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_E = 27;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_F = 28;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_G = 29;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD_H = 30;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_A = 31;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_B = 32;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_C = 33;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_D = 34;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_E = 35;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_F = 36;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_G = 37;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_SPACEMAN_H = 38;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_STARCHILD = 40;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_TOP = 48;
        public const int COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_BOTTOM = 49;

        public PhantomSample pSample_KISS_BANGUP = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Loop = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Loop2 = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Loop3 = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Stop = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Stop2 = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Stop3 = new PhantomSample();
        public PhantomSample pSample_Kiss_Bangup_Stop4 = new PhantomSample();
        public PhantomSample pSample_Biggest_Big_Win = new PhantomSample();
        public PhantomSample pSampleBigWinStinger3 = new PhantomSample();
        /// <summary>
        /// Ticked every frame by UpdateGame, after the base game's update.
        /// </summary>
        public PhantomSprite pSpriteDummyBigWinMusic = new PhantomSprite();
        public PhantomTimer pTimerStopPayoutMusic = new PhantomTimer();
        public int howBigWin;

        public override int GetWildSymbol()
        {
            // Symbol 16 appears exactly once on each of the five strips below.
            return COLOSSAL_KISS_SYMBOL_WILD;
        }

        /// <summary>
        /// Wilds stand in for every symbol but the bonus symbols.
        /// </summary>
        public override bool WildsCountForSymbol(int symbol)
        {
            return !SymbolIsBonus(symbol);
        }

        /// <summary>
        /// Overrides the base default of -1, which means no bonus symbol; on every strip, 17 sits
        /// at the stop just before an 18.
        /// </summary>
        public override int GetBonusSymbolTop()
        {
            return COLOSSAL_KISS_SYMBOL_BONUS_TOP;
        }

        public override int GetBonusSymbolBottom()
        {
            return COLOSSAL_KISS_SYMBOL_BONUS_BOTTOM;
        }

        /// <summary>
        /// The colossal forms of the bonus pair, 48 and 49, which never appear on the base strips
        /// set below.
        /// </summary>
        public override int GetColossalBonusSymbolTop()
        {
            return COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_TOP;
        }

        public override int GetColossalBonusSymbolBottom()
        {
            return COLOSSAL_KISS_SYMBOL_COLOSSAL_BONUS_BOTTOM;
        }

        public override void InitSymbolPays()
        {
            base.InitSymbolPays();
            // Symbols 0 to 3 pay 50, 100 and 500 for three, four and five of a kind, and each
            // partner 4 higher (4 to 7) pays 40, 80 and 400; for example, five 2s pay 500 and five
            // 6s pay 400.
            for (int symbol = 0; symbol < 4; symbol++)
            {
                AddSymbolPay(symbol, 0, 0, 50, 100, 500);
                AddSymbolPay(symbol + 4, 0, 0, 40, 80, 400);
            }
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_GUITAR, 0, 0, 15, 40, 150);
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_PICK, 0, 0, 15, 40, 150);
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_KING, 0, 0, 10, 25, 100);
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_QUEEN, 0, 0, 10, 25, 100);
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_JACK, 0, 0, 10, 25, 100);
            // The wild has its own line pay, the highest in this table at 1000 for five.
            AddSymbolPay(COLOSSAL_KISS_SYMBOL_WILD, 0, 0, 100, 250, 1000);
        }

        public override void InitReelProbs()
        {
            base.InitReelProbs();
            // Five strips of 30 stops each, with one wild 16 and one adjacent 17-then-18 bonus
            // pair apiece; the other stops use 0 to 7, 10, 11 and 13 to 15.
            int[][] strips =
            {
                new int[] { 0, 10, 4, 13, 1, 11, 5, 14, 2, 15, 6, 10, 3, 11, 7, 13, 16, 14, 17, 18, 0, 15, 4, 10, 1, 11, 5, 13, 2, 14 },
                new int[] { 1, 13, 5, 10, 2, 14, 6, 11, 3, 15, 7, 13, 0, 16, 4, 10, 17, 18, 1, 14, 5, 11, 2, 15, 6, 13, 3, 10, 7, 14 },
                new int[] { 2, 14, 6, 11, 3, 10, 7, 13, 0, 15, 4, 14, 1, 11, 5, 16, 17, 18, 10, 2, 13, 6, 15, 3, 11, 7, 14, 0, 10, 4 },
                new int[] { 3, 15, 7, 14, 0, 13, 4, 11, 1, 10, 5, 15, 2, 16, 6, 14, 3, 13, 17, 18, 7, 11, 0, 10, 4, 15, 1, 14, 5, 13 },
                new int[] { 4, 11, 0, 15, 5, 10, 1, 14, 6, 13, 2, 11, 7, 16, 3, 15, 17, 18, 4, 10, 0, 13, 5, 14, 1, 11, 6, 15, 2, 10 }
            };
            for (int iReel = 0; iReel < strips.Length; iReel++)
            {
                slotReels[iReel].InitReelStrip(strips[iReel], strips[iReel].Length);
                // Random.Range with int bounds excludes the upper bound, so each reel starts at a
                // random stop from 0 to 29.
                slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, strips[iReel].Length));
            }
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Runs after the base post-asset setup, so this new sample replaces any big-win sound
            // the base assigned.
            bigWinSound = new PhantomSample();
        }

        /// <summary>
        /// A win of 25 times the total bet or more counts up as a big win.
        /// </summary>
        public override void StartCountup()
        {
            // The long factor keeps the product from overflowing; with a total bet of 100, a win
            // of 2500 is a big win and 2499 is not. The flag is set before the base call so it is
            // already in place when the count-up and its payout sound start.
            bShowingBigWin = GetTotalWinAmount() >= 25L * GetTotalBetAmount();
            base.StartCountup();
        }

        /// <summary>
        /// Runs the big-win music's timed stinger and its stop timer.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            // Runs every frame, after the base update, whatever game state that update handled.
            pSpriteDummyBigWinMusic.Update();
            WaitStopAndPlay();
        }

        public override string GetSlotName()
        {
            return "Colossal Kiss";
        }
    }
}
