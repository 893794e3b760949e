namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen {
	/// <summary>
	/// FireQueen's math: one reel set ("Main") whose paylines the model pays.
	/// </summary>
	public class FireQueen96Percent : HydraPhantomMathModel {
		public FireQueen96Percent() : base("Main") {
		}
	}
}
