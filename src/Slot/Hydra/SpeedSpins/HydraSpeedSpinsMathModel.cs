namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	/// <summary>
	/// The math of a Speed Spins game: two reel sets, the main game ("Main", reel set 0) and the
	/// free spins ("FreeSpins", reel set 1), and the pays its games draw from their value lists:
	/// the scatter pay by symbol count and the jackpot prizes by type (none here).
	/// </summary>
	public class HydraSpeedSpinsMathModel : HydraPhantomMathModel
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE_SPINS = 1;

		public HydraSpeedSpinsMathModel()
		{
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("FreeSpins");
			bEvaluatePayoutsInMathModel = true;
		}

		public virtual int GetScatterPay(int iPayIndex)
		{
			return 0;
		}

		public virtual int GetJackpotPrizeValue(int iJackpotPrizeType)
		{
			return 0;
		}
	}
}
