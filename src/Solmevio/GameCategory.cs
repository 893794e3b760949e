/*
 * A game's category, carried in MobileSlotInfo.gameCategory for the lobby listing.
 */
namespace Solmevio
{

public enum GameCategory
{
	Standard,
	Classic
}
}
