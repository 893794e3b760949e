namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen {
	/// <summary>
	/// Five reels of three rows, played from the math model its controller gives it
	/// (FireQueen96Percent), on the strips and line pays of its math file.
	/// </summary>
	public class FireQueenSlotGame : HydraDoubleMoneyBurstSlotGame {
		public HydraMathAssetMap pAssetMap_FireQueen;

		public override void AddInitAssetBundlesMethods() {
			pAssetMap_FireQueen = new HydraMathAssetMap(new Atlas(), GetSlotName());
			InitCoroutineQueue.Add(pAssetMap_FireQueen.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		protected override MathLoader GetMathLoader() {
			return pAssetMap_FireQueen.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig() {
			return pAssetMap_FireQueen.pcd_Paylines;
		}

		public override string GetSlotName() {
			return "FireQueen";
		}
	}
}
