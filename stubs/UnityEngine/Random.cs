// Stand-in for the Unity engine (part: Random), seedable and deterministic for a seed.
namespace UnityEngine
{
	public class Random
	{
		static System.Random s_Random = new System.Random(0);

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}

		// max is excluded.
		public static int Range(int min, int max)
		{
			if (max == min)
				return min;
			if (max < min)
				return s_Random.Next(max + 1, min + 1);
			return s_Random.Next(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)s_Random.NextDouble();
		}

		public static float value
		{
			get { return (float)s_Random.NextDouble(); }
		}
	}
}
