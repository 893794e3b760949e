/*
 * Sets up a slot paid from a single "Main" reel set: Awake installs the math model,
 * AddInitAssetBundlesMethods queues loading HotShotProgressive.unity3d through an asset map named
 * by GetSlotName, and the math-loader and payline getters return what that load put into the map.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
    /// <summary>
    /// Five reels of three rows, its strips and line pays in its math file.
    /// </summary>
    public class HotShotProgressiveSlotGame : HydraReelSlotGame
    {
        public HydraMathAssetMap pAssetMap_HotShotProgressive;

        public override void Awake()
        {
            base.Awake();
            mathModel = new HydraPhantomMathModel("Main");
        }

        public override void AddInitAssetBundlesMethods()
        {
            pAssetMap_HotShotProgressive = new HydraMathAssetMap(new Atlas(), GetSlotName());
            InitCoroutineQueue.Add(pAssetMap_HotShotProgressive.LoadAssets());
            base.AddInitAssetBundlesMethods();
        }

        protected override MathLoader GetMathLoader()
        {
            // Null until the queued LoadAssets has finished.
            return pAssetMap_HotShotProgressive.ml_MathLoader;
        }

        protected override PaylineConfigData GetPaylineConfig()
        {
            return pAssetMap_HotShotProgressive.pcd_Paylines;
        }

        public override string GetSlotName()
        {
            return "HotShotProgressive";
        }
    }
}
