// The player's state as the game server last reported it; the slot games, the top bar and the
// telemetry read it.
public static class PlayerInfo
{
	public static long PlayerID = -1;
	public static bool IsLoggedIn;
	public static bool IsTester;

	public static long Credits;
	public static long Experience;
	public static int Level;
	public static bool LeveledUpFlag;

	// Experience gained inside the current level, and that share of the level (0 to 1).
	public static long XPLevelRelative;
	public static float XpPercentage;
}
