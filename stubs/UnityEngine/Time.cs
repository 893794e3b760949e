// Stand-in for the Unity engine (part: Time). Everything reads the simulated clock of EngineLoop.
namespace UnityEngine
{
	public class Time
	{
		public static float time
		{
			get { return (float)EngineLoop.s_Time; }
		}

		public static float deltaTime
		{
			get { return EngineLoop.FrameSeconds; }
		}

	}
}
