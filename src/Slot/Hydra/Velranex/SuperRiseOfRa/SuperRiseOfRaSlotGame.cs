/*
 * The same data-only setup: Awake installs a HydraPhantomMathModel on "Main", and a map built
 * under the GetSlotName string supplies the math loader and the paylines.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRiseOfRa
{
	/// <summary>
	/// Five reels of three rows, its strips and line pays in its math file.
	/// </summary>
	public class SuperRiseOfRaSlotGame : HydraReelSlotGame
	{
		public HydraMathAssetMap pAssetMap_SuperRiseOfRa;

		public override void Awake()
		{
			base.Awake();
			mathModel = new HydraPhantomMathModel("Main");
		}

		public override void AddInitAssetBundlesMethods()
		{
			// Created only here, so the two getters below need this to have run first.
			pAssetMap_SuperRiseOfRa = new HydraMathAssetMap(new Atlas(), GetSlotName());
			InitCoroutineQueue.Add(pAssetMap_SuperRiseOfRa.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_SuperRiseOfRa.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return pAssetMap_SuperRiseOfRa.pcd_Paylines;
		}

		public override string GetSlotName()
		{
			return "SuperRiseOfRa";
		}
	}
}
