//======================================================
//======================================================
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
	//===============================================================
	/// <summary>
	/// The DoubleMoneyBurst games: Hydra slots whose controllers may turn off the meters, the
	/// menu button and the buttons' mouse-overs.
	/// </summary>
	//===============================================================
	public abstract class HydraDoubleMoneyBurstSlotGame : HydraReelSlotGame
	{
		public static bool CONFIG_bDisplayMeters = true;
		public static bool CONFIG_bDisplayMenuButton = true;
		public static bool CONFIG_bDisplayButtonMouseOvers = true;
	}
}
