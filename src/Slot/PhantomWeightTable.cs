/*
 * Picks an index at random, each index as likely as its share of the summed weights.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Draws an id with probability proportional to its weight.
	/// </summary>
	public class PhantomWeightTable
	{
		int[] m_iWeights;

		public PhantomWeightTable(params int[] weights)
		{
			m_iWeights = weights;
		}

		public int GetRandomID()
		{
			int iTotal = 0;
			for (int i = 0; i < m_iWeights.Length; i++)
				iTotal += m_iWeights[i];
			// With int arguments Range leaves out the top, so iPick runs 0..iTotal-1. Weights 3,1
			// give 0–2 for id 0 and 3 for id 1.
			int iPick = UnityEngine.Random.Range(0, iTotal);
			for (int i = 0; i < m_iWeights.Length; i++)
			{
				if (iPick < m_iWeights[i])
					return i;
				iPick -= m_iWeights[i];
			}
			return m_iWeights.Length - 1;
		}
	}
}
