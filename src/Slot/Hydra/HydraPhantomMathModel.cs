using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The math of a Hydra game, read by key from its math file: the reel strips of each reel set
	/// (sReelProbKeys, in reel set order), weight tables (sWeightKeys), value lists (sValueKeys) and
	/// the line pay combos. It picks the reel stops, turns strip symbols (clumps) into the symbols
	/// shown, and pays the paylines when bEvaluatePayoutsInMathModel is set.
	/// </summary>
	public class HydraPhantomMathModel
	{
		public bool bEvaluatePayoutsInMathModel;

		protected PhantomArrayList<string> sReelProbKeys = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sWeightKeys = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sValueKeys = new PhantomArrayList<string>();

		/// <summary>
		/// [reel set][reel] = the strip.
		/// </summary>
		protected int[][][] iReelProbs;
		/// <summary>
		/// The pay of each line pay combo; combo i pays palLinePayValues.At(i).
		/// </summary>
		protected PhantomArrayList<int> palLinePayValues = new PhantomArrayList<int>();

		PhantomArrayList<int[][]> m_LinePayCombos = new PhantomArrayList<int[][]>();
		Dictionary<string, PhantomWeightTable> m_WeightTables = new Dictionary<string, PhantomWeightTable>();
		Dictionary<string, List<int>> m_ValueLists = new Dictionary<string, List<int>>();
		int[][][] m_ClumpSymbols;

		public HydraPhantomMathModel()
		{
		}

		/// <summary>
		/// A model of one reel set, read from the math file under sReelProbKey, that pays the
		/// paylines itself: the whole math of a game with no features of its own.
		/// </summary>
		public HydraPhantomMathModel(string sReelProbKey)
		{
			sReelProbKeys.Add(sReelProbKey);
			bEvaluatePayoutsInMathModel = true;
		}

		/// <summary>
		/// Reads every registered key and the line pays from the math file.
		/// </summary>
		public virtual void LoadMath(MathLoader loader)
		{
			iReelProbs = new int[sReelProbKeys.Size()][][];
			for (int i = 0; i < sReelProbKeys.Size(); i++)
				iReelProbs[i] = loader.GetReelProbs(sReelProbKeys.At(i));
			foreach (string key in sWeightKeys)
				m_WeightTables[key] = new PhantomWeightTable(loader.GetWeights(key));
			foreach (string key in sValueKeys)
				m_ValueLists[key] = new List<int>(loader.GetValues(key));
			palLinePayValues.Clear();
			m_LinePayCombos.Clear();
			for (int i = 0; i < loader.GetNumberOfLinePays(); i++)
			{
				m_LinePayCombos.Add(loader.GetLinePayCombo(i));
				palLinePayValues.Add(loader.GetLinePayValue(i));
			}
		}

		public int GetNumberOfReelSets()
		{
			return iReelProbs.Length;
		}

		public int GetNumberOfReels(int iReelSetId)
		{
			return iReelProbs[iReelSetId].Length;
		}

		public int[] GetReelStrip(int iReelSetId, int iReel)
		{
			return iReelProbs[iReelSetId][iReel];
		}

		//==========================================================================
		// Spins

		/// <summary>
		/// Called as the reels start; picks the clump symbols of the spin.
		/// </summary>
		public virtual void HandleSpinStarted(SlotEvent e)
		{
			SlotEventSpinStarted spin = e as SlotEventSpinStarted;
			m_ClumpSymbols = SetHydraClumpSymbols(spin != null && spin.freeOrUnpaid);
		}

		/// <summary>
		/// Called when the reels have landed.
		/// </summary>
		public virtual void HandleSpinEnded(SlotEvent e)
		{
		}

		/// <summary>
		/// The stop of a reel for the next spin: any stop of its strip, all equally likely.
		/// </summary>
		public virtual int GetNextReelStop(int iReelSetId, int iReel)
		{
			return UnityEngine.Random.Range(0, iReelProbs[iReelSetId][iReel].Length);
		}

		/// <summary>
		/// The clump symbols of a spin, [reel set][reel][clump index]; null leaves each one to
		/// GetHydraClumpSymbol.
		/// </summary>
		protected virtual int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			return null;
		}

		protected virtual int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			return iClumpIndex;
		}

		/// <summary>
		/// The symbol shown for a strip entry (a clump index) on a reel this spin.
		/// </summary>
		public int GetSymbolForClump(int iClumpIndex, int iReelSetId, int iReel)
		{
			if (m_ClumpSymbols != null)
				return m_ClumpSymbols[iReelSetId][iReel][iClumpIndex];
			return GetHydraClumpSymbol(iClumpIndex, iReelSetId, iReel);
		}

		//==========================================================================
		// Tables

		protected PhantomWeightTable GetWeightTable(string key)
		{
			return m_WeightTables[key];
		}

		protected List<int> GetArrayList(string key)
		{
			return m_ValueLists[key];
		}

		protected int GetArrayListValueAt(string key, int index)
		{
			return m_ValueLists[key][index];
		}

		//==========================================================================
		// Line pays

		/// <summary>
		/// The pay per line bet of the symbols on a payline, left to right: the combos they match,
		/// paid through GetPayForPayline.
		/// </summary>
		public long GetPayForLine(int[] iSymbols, int iPayline)
		{
			List<int> combos = new List<int>();
			for (int i = 0; i < m_LinePayCombos.Size(); i++)
			{
				if (ComboMatches(m_LinePayCombos.At(i), iSymbols))
					combos.Add(i);
			}
			return GetPayForPayline(combos, iPayline);
		}

		/// <summary>
		/// How many symbols from the left made the pay of a line: the longest matched combo paying
		/// it; all of them when no combo pays it (a pay the model computes otherwise).
		/// </summary>
		public int GetWinningSymbolCount(int[] iSymbols, long lPay)
		{
			int iCount = 0;
			for (int i = 0; i < m_LinePayCombos.Size(); i++)
			{
				int[][] combo = m_LinePayCombos.At(i);
				if (palLinePayValues.At(i) == lPay && combo.Length > iCount && ComboMatches(combo, iSymbols))
					iCount = combo.Length;
			}
			return iCount > 0 ? iCount : iSymbols.Length;
		}

		static bool ComboMatches(int[][] combo, int[] iSymbols)
		{
			for (int iReel = 0; iReel < combo.Length; iReel++)
			{
				if (iReel >= iSymbols.Length || System.Array.IndexOf(combo[iReel], iSymbols[iReel]) < 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The best pay of the matched combos; 0 when none matched.
		/// </summary>
		protected virtual long GetPayForPayline(List<int> iPossiblePayCombos, int iPayline)
		{
			long lRetVal = 0;
			foreach (int iCombo in iPossiblePayCombos)
			{
				if (palLinePayValues.At(iCombo) > lRetVal)
					lRetVal = palLinePayValues.At(iCombo);
			}
			return lRetVal;
		}
	}
}
