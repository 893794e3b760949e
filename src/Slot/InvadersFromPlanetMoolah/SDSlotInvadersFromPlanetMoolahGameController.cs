using UnityEngine;
using RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	/// <summary>
	/// Initializes the Invaders from the Planet Moolah game.
	/// </summary>
	[RequireComponent(typeof(InvadersFromPlanetMoolahSlotGame))]
	public class SDSlotInvadersFromPlanetMoolahGameController : P4FSGSlotGameController<InvadersFromPlanetMoolahSlotGame>
	{
		/// <summary>
		/// Awake is called when the script instance is being loaded.
		/// </summary>
		protected override void Awake ()
		{
			// The base setup runs before the slot-wide format flags and scales are set.
			base.Awake();

	        InvadersFromPlanetMoolahSlotGame.usingJPSCFormat = true;
			InvadersFromPlanetMoolahSlotGame.JPSCFormatMobileHD = true;

			// The scale is chosen so that the reel plate's draw width times the scale comes out to
			// 0.796875.
			FiveReelSlotGame.reelPlateXScale = 0.796875f / SlotUtilityFunctions.GetReelPlateDrawWidth(Slot.GetSlotType());
			FiveReelSlotGame.reelPlateYScale = 1.1f;
			// The game's bet levels (5 a line on 1, 5 or 20 lines) are made of this bet per line.
			FiveReelSlotGame.CONFIG_defaultBetPerLine = 5;
		}
	}
}
