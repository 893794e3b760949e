namespace Solmevio
{

// A game as the game server lists it for the mobile lobby.
public class MobileSlotInfo
{
	public string shortName;
	public string niceName;
	public GameCategory gameCategory;
	public bool gameIsPromo;
	public int levelUnlocked;
	// Unix-epoch milliseconds; 0 for a game that is not premium.
	public long premiumGameExpirationTime;
}
}
