using UnityEngine;

namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty
{
	/// <summary>
	/// Starts the game component on the same GameObject and gives the top bar its slot.
	/// </summary>
	[RequireComponent(typeof(AliceMadTeaPartySlotGame))]
	public class SDSlotAliceMadTeaPartyGameController : P4FSGSlotGameController<AliceMadTeaPartySlotGame>
	{
	}
}
