/*
 * Sets up a five-reel line slot from data alone. Awake installs a HydraPhantomMathModel on its
 * "Main" set, and asset loading builds a HydraMathAssetMap under the GetSlotName string. The math
 * loader and payline config that the base class asks for are then read from that map.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DFDC.EightyEightFortunes
{
    /// <summary>
    /// Five reels of three rows, its strips and line pays in its math file.
    /// </summary>
    public class EightyEightFortunesSlotGame : HydraReelSlotGame
    {
        public HydraMathAssetMap pAssetMap_EightyEightFortunes;

        public override void Awake()
        {
            base.Awake();
            mathModel = new HydraPhantomMathModel("Main");
        }

        public override void AddInitAssetBundlesMethods()
        {
            // The map stays null until this runs, so GetMathLoader and GetPaylineConfig depend on
            // it having run first.
            pAssetMap_EightyEightFortunes = new HydraMathAssetMap(new Atlas(), GetSlotName());
            InitCoroutineQueue.Add(pAssetMap_EightyEightFortunes.LoadAssets());
            base.AddInitAssetBundlesMethods();
        }

        protected override MathLoader GetMathLoader()
        {
            return pAssetMap_EightyEightFortunes.ml_MathLoader;
        }

        protected override PaylineConfigData GetPaylineConfig()
        {
            return pAssetMap_EightyEightFortunes.pcd_Paylines;
        }

        public override string GetSlotName()
        {
            return "EightyEightFortunes";
        }
    }
}
