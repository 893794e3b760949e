//======================================================
//======================================================
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NeptunesQuest
{
	//===============================================================
	/// <summary>
	/// Five reels of three rows, its strips and line pays in its math file.
	/// </summary>
	//===============================================================
	public class NeptunesQuestSlotGame : HydraDoubleMoneyBurstSlotGame
	{
		/// <summary>
		/// Created in AddInitAssetBundlesMethods, so it is null before that runs, and its math
		/// loader and paylines stay unset until the queued LoadAssets ends.
		/// </summary>
		public HydraMathAssetMap pAssetMap_NeptunesQuest;

		//===============================================================
		//===============================================================
		public override void Awake()
		{
			base.Awake();
			// Set after base.Awake, so it replaces any model the base sets; it plays the reel set
			// named "Main".
			mathModel = new HydraPhantomMathModel("Main");
		}

		public override void AddInitAssetBundlesMethods()
		{
			// The name from GetSlotName picks the bundle NeptunesQuest.unity3d and its files
			// NeptunesQuestMath and NeptunesQuestPaylineConfig.
			pAssetMap_NeptunesQuest = new HydraMathAssetMap(new Atlas(), GetSlotName());
			// Added to the queue before the base class adds its own loads.
			InitCoroutineQueue.Add(pAssetMap_NeptunesQuest.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		//===============================================================
		//===============================================================
		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_NeptunesQuest.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return pAssetMap_NeptunesQuest.pcd_Paylines;
		}

		public override string GetSlotName()
		{
			// Renaming this changes which bundle and files are loaded.
			return "NeptunesQuest";
		}
	}
}
