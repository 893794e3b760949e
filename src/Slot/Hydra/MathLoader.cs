using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A math file: JSON with "ReelProbs" (reel set key -> one strip a reel), "Weights" (key ->
	/// weight per id), "Values" (key -> value list) and "LinePays" (combos, each a list of the
	/// symbols it accepts on each reel and its pay per line bet).
	/// </summary>
	public class MathLoader
	{
		JObject m_Data;

		public MathLoader(string text)
		{
			m_Data = JObject.Parse(text);
		}

		public int[][] GetReelProbs(string key)
		{
			return m_Data["ReelProbs"][key].ToObject<int[][]>();
		}

		public int[] GetWeights(string key)
		{
			return m_Data["Weights"][key].ToObject<int[]>();
		}

		public int[] GetValues(string key)
		{
			return m_Data["Values"][key].ToObject<int[]>();
		}

		public int GetNumberOfLinePays()
		{
			JArray pays = m_Data["LinePays"] as JArray;
			return pays != null ? pays.Count : 0;
		}

		public int[][] GetLinePayCombo(int combo)
		{
			return m_Data["LinePays"][combo]["Combo"].ToObject<int[][]>();
		}

		public int GetLinePayValue(int combo)
		{
			return (int)m_Data["LinePays"][combo]["Pay"];
		}
	}
}
