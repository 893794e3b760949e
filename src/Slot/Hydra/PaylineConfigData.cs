using System;
using System.Globalization;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A game's paylines: one a line, the row it crosses on each reel, left to right (rows as the
	/// reels number them: row 1 shows the reel's stop).
	/// </summary>
	public class PaylineConfigData
	{
		PhantomArrayList<int[]> m_Paylines = new PhantomArrayList<int[]>();

		public PaylineConfigData(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
					continue;
				int[] rows = new int[parts.Length];
				for (int i = 0; i < parts.Length; i++)
					rows[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
				m_Paylines.Add(rows);
			}
		}

		public int GetNumberOfPaylines()
		{
			return m_Paylines.Size();
		}

		public int[] GetPayline(int payline)
		{
			return m_Paylines.At(payline);
		}
	}
}
