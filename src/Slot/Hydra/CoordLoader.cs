using System;
using System.Globalization;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A game's screen coordinates: one rect a line, "name x y w h" in screen fractions (y
	/// downwards), indexed by line.
	/// </summary>
	public class CoordLoader
	{
		PhantomArrayList<PhantomRect> m_Rects = new PhantomArrayList<PhantomRect>();

		public CoordLoader(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length < 4)
					continue;
				int n = parts.Length;
				m_Rects.Add(new PhantomRect(Parse(parts[n - 4]), Parse(parts[n - 3]), Parse(parts[n - 2]), Parse(parts[n - 1])));
			}
		}

		static float Parse(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A copy of the rect; changing it leaves the table as it is.
		/// </summary>
		public PhantomRect GetRect(int index)
		{
			PhantomRect r = m_Rects.At(index);
			return new PhantomRect(r.x, r.y, r.w, r.h);
		}

		public PhantomPoint GetMidPoint(int index)
		{
			return m_Rects.At(index).Center();
		}
	}
}
