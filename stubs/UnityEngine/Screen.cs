// Stand-in for the Unity engine (part: Screen). The games lay out on 1280x720.
namespace UnityEngine
{
	public class Screen
	{
		internal static int s_Width = 1280;
		internal static int s_Height = 720;

		public static int width
		{
			get { return s_Width; }
		}

		public static int height
		{
			get { return s_Height; }
		}
	}
}
