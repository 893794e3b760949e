/*
 * Fixes the math for one NordicSpirit variant: five hand-built base-game reel strips, five
 * free-spin strips, a symbol pay table and the free-spin award counts. Each strip is a list of
 * entries taken from the inherited symbolImageIndices table, so a strip holds the values that
 * table maps to, not the raw symbol numbers. InitReelProbs and InitFreeSpinReelProbs load a strip
 * set into the reels and then randomize the reel positions. InitSymbolPays registers the pays with
 * AddSymbolPay and copies them back into the caller's table. NordicSpiritMathClass declares these
 * hooks as abstract members over PhantomMathModel, and this class overrides all of them.
 */
using UnityEngine;

//======================================================
//======================================================
namespace RENNOTIA.Foundation.Slot.NordicSpirit
{
	//===============================================================
	//===============================================================
	public class NordicSpirit96Percent : NordicSpiritMathClass 
	{
		//===============================================================
		//===============================================================
		public override void SetReelProbs(SlotReel[] slotReels)
		{
			// Base-game strip for reel 0, with 49 stops. Symbol 8 sits as a run of six consecutive
			// stops near the top, so it can land stacked. Symbol 0 appears once and symbol 42
			// appears twice. The strip ends on symbol 9, and because it is circular it wraps back
			// to symbol 16 after that stop.
			int[] reel0 = new int[]
			{
				symbolImageIndices[16], symbolImageIndices[12], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[0], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[17],
				symbolImageIndices[42], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[9] 
			};

			// Base-game strip for reel 1, with a run of seven consecutive symbol-8 stops, one
			// symbol 0 and two symbol 42. Strip lengths differ from reel to reel, so each reel's
			// odds come from its own entry counts rather than from a shared length.
			int[] reel1 = new int[]
			{
				symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[11],
				symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[0], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[13],
				symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[9] 
			};

			// Base-game strip for reel 2. It holds a six-stop run of symbol 8 and two symbol-9
			// stops, one mid-strip and one at the end.
			int[] reel2 = new int[]
			{
				symbolImageIndices[17], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[10],
				symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[9],
				symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[0], symbolImageIndices[16],
				symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[42], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[9]
			};

			// Base-game strip for reel 3. It has an eight-stop symbol-8 run and more symbol-0
			// stops than reels 0–2, including the final entry. Raising the symbol-0 count here
			// changes how often the later reels complete long symbol-0 combinations.
			int[] reel3 = new int[]
			{
				symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[0], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[0], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[9], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[9],
				symbolImageIndices[12], symbolImageIndices[0], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[12],
				symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[0] 
			};

			// Base-game strip for reel 4, again with an eight-stop symbol-8 run and several
			// symbol-0 stops. It carries a single symbol-42 stop where the other base reels carry
			// two.
			int[] reel4 = new int[]
			{
				symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[9], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[16],
				symbolImageIndices[0], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[14], symbolImageIndices[0], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[0], symbolImageIndices[12],
				symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[0], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[9] 
			};

			// Each reel gets its array together with its length. slotReels must hold at least five
			// reels, or indexing [4] throws IndexOutOfRangeException. The arrays are rebuilt on
			// every call, so a reload reads symbolImageIndices as it stands at that moment.
			slotReels[0].InitReelStrip(reel0, reel0.Length);
			slotReels[1].InitReelStrip(reel1, reel1.Length);
			slotReels[2].InitReelStrip(reel2, reel2.Length);
			slotReels[3].InitReelStrip(reel3, reel3.Length);
			slotReels[4].InitReelStrip(reel4, reel4.Length);
		}

		//===============================================================
		//===============================================================
		public override void InitReelProbs(SlotReel[] slotReels)
		{
			// Loads the base-game strips first and randomizes afterwards, so the random start
			// positions are drawn once the new strips are already in place on the reels.
			SetReelProbs(slotReels);
			// Without this step each reel would keep whatever position it held before the strip
			// swap.
			RandomizeAllReelPositions(slotReels);
		}

		//===============================================================
		//===============================================================
		public override void InitFreeSpinReelProbs(SlotReel[] slotReels)
		{
			// Same two-step order as InitReelProbs, but with the free-spin strip set, so entering
			// the feature both swaps the strips and reshuffles the reel positions.
			SetFreeSpinReelProbs(slotReels);
			RandomizeAllReelPositions(slotReels);
		}

		//===============================================================
		//===============================================================
		public override void SetFreeSpinReelProbs(SlotReel[] slotReels)
		{
			// Free-spin strip for reel 0. Compared with the base strip, the symbol-8 run grows to
			// ten stops and a block of five consecutive symbol-0 stops follows it, so stacked
			// symbol-0 hits become possible during free spins.
			int[] reel0 = new int[]
			{ 
				symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0],
				symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[42], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[12],
				symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[9] 
			};
			
			// Free-spin strip for reel 1: a ten-stop symbol-8 run, then a five-stop symbol-0
			// block, with symbol 9 placed mid-strip instead of at the end.
			int[] reel1 = new int[]
			{
				symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], 
				symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[9], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[10], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[15] 
			};
			
			// Free-spin strip for reel 2: a nine-stop symbol-8 run and a five-stop symbol-0 block
			// near the top. Symbol 9 appears twice.
			int[] reel2 = new int[]
			{ 
				symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[14], symbolImageIndices[10], 
				symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[16], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[9], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[12],
				symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[9]
			};

			// Free-spin strip for reel 3: an eight-stop symbol-8 run right after the first entry,
			// followed closely by the five-stop symbol-0 block.
			int[] reel3 = new int[]
			{
				symbolImageIndices[16], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[15], symbolImageIndices[10], symbolImageIndices[14], 
				symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[14],
				symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[9]
			};

			// Free-spin strip for reel 4. Its layout mirrors reel 3, with eight symbol-8 stops and
			// then five symbol-0 stops, and it ends on symbol 9.
			int[] reel4 = new int[]
			{ 
				symbolImageIndices[16], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[14], 
				symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[10], symbolImageIndices[12],
				symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[9] 
			};

			// Replaces every reel's strip. InitFreeSpinReelProbs, or InitReelProbs on the way back
			// to the base game, must follow so that positions are re-drawn against the new strips.
			slotReels[0].InitReelStrip(reel0, reel0.Length);
			slotReels[1].InitReelStrip(reel1, reel1.Length);
			slotReels[2].InitReelStrip(reel2, reel2.Length);
			slotReels[3].InitReelStrip(reel3, reel3.Length);
			slotReels[4].InitReelStrip(reel4, reel4.Length);
		}
		
		//===============================================================
		//===============================================================
		public override void InitSymbolPays(int[,] slotGameSymbolPays)
		{
			// Each call gives a symbol, through symbolImageIndices, followed by five values that
			// rise from left to right. GetSymbolPay reads them back in the loop below. Symbol 0
			// here is 0, 2, 200, 1000, 10000.
			AddSymbolPay(symbolImageIndices[0], 0, 2, 200, 1000, 10000);
			// Symbol 9 matches symbol 0 in every value except the second, which is 0 here instead
			// of 2. It has the same top values, 200, 1000 and 10000.
			AddSymbolPay(symbolImageIndices[9], 0, 0, 200, 1000, 10000);
			// Symbol 8 is the only symbol besides symbol 0 with a nonzero second value (2). Its
			// top value, 500, is far below symbol 0's 10000.
			AddSymbolPay(symbolImageIndices[8], 0, 2, 50, 200, 500);
			AddSymbolPay(symbolImageIndices[10], 0, 0, 40, 175, 450);
			AddSymbolPay(symbolImageIndices[11], 0, 0, 40, 150, 400);
			AddSymbolPay(symbolImageIndices[12], 0, 0, 40, 150, 350);
			// From symbol 10 down to 17 the values shrink step by step. Pairs 14/15 and 16/17
			// share identical values, so swapping their stops between strips leaves the pays
			// unchanged.
			AddSymbolPay(symbolImageIndices[13], 0, 0, 25, 100, 300);
			AddSymbolPay(symbolImageIndices[14], 0, 0, 10, 75, 200);
			AddSymbolPay(symbolImageIndices[15], 0, 0, 10, 75, 200);
			AddSymbolPay(symbolImageIndices[16], 0, 0, 5, 50, 150);
			AddSymbolPay(symbolImageIndices[17], 0, 0, 5, 50, 150);
			// All five values are zero, so this symbol adds nothing through the pay table.
			AddSymbolPay(symbolImageIndices[42], 0, 0, 0, 0, 0); // scatter;
			
			// Copies the pays into the caller's array in place. The array must be at least
			// MAX_SYMBOL_COUNT by m_iNumberOfReels, or the writes throw IndexOutOfRangeException.
			// Rows for symbols never passed to AddSymbolPay get whatever GetSymbolPay returns for
			// them.
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
			{
				for (int j = 0; j < m_iNumberOfReels; j++)
				{
					// The row is the symbol index i and the column is the position j from 0 to the
					// reel count. With five reels, j runs from 0 through 4, which matches the five
					// values given to each AddSymbolPay call.
					slotGameSymbolPays[i, j] = GetSymbolPay(i, j);
				}
			}
		}

		//===============================================================
		//===============================================================
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// Starts at zero, so any count the switch does not list awards no free spins.
			int nNumberOfFreeSpins = 0;
			// Only 3, 4 or 5 bonus symbols award spins: 3 gives 10, 4 gives 25 and 5 gives 100. A
			// count of 0–2, 6 or more, or a negative count all return 0.
			switch (nBonusSymbols)
			{
				case 3:		nNumberOfFreeSpins = 10; break;
				case 4:		nNumberOfFreeSpins = 25; break;
				case 5:		nNumberOfFreeSpins = 100; break;
			}
			// The result feeds both the initial award and, through GetNumberOfRetriggerFreeSpins,
			// the retrigger award.
			return nNumberOfFreeSpins;
		}

		//===============================================================
		//===============================================================
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			// Retriggers use the same table as the first award. For example, 4 bonus symbols
			// during free spins add 25, and 2 add nothing. Changing GetNumberOfInitialFreeSpins
			// changes both awards at once.
			return GetNumberOfInitialFreeSpins(nBonusSymbols);			
		}
	}
	
	//===============================================================
	//===============================================================
	public abstract class NordicSpiritMathClass : PhantomMathModel
	{
		//===============================================================
		//===============================================================
		public abstract void InitReelProbs(SlotReel[] slotReels);	
		/// <summary>
		/// Each NordicSpirit variant overrides these hooks. The Init methods are the entry points
		/// that load strips and randomize positions, while the Set methods only replace the strips.
		/// </summary>
		public abstract void InitFreeSpinReelProbs(SlotReel[] slotReels);
		public abstract void SetReelProbs(SlotReel[] slotReels);
		public abstract void SetFreeSpinReelProbs(SlotReel[] slotReels);
		public abstract void InitSymbolPays(int[,] symbolPays);
	}
}
