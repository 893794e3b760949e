namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems {
/// <summary>
/// Five reels of three rows, played from the math model its controller gives it
/// (GemsGemsGems96Percent), on the strips and line pays of its math file.
/// </summary>
public class GemsGemsGemsSlotGame : HydraReelSlotGame {

    public HydraMathAssetMap pAssetMap_GemsGemsGems;

    public override void AddInitAssetBundlesMethods () {
        pAssetMap_GemsGemsGems = new HydraMathAssetMap (new Atlas (), GetSlotName ());
        InitCoroutineQueue.Add (pAssetMap_GemsGemsGems.LoadAssets ());
        base.AddInitAssetBundlesMethods ();
    }

    protected override MathLoader GetMathLoader () {
        return pAssetMap_GemsGemsGems.ml_MathLoader;
    }

    protected override PaylineConfigData GetPaylineConfig () {
        return pAssetMap_GemsGemsGems.pcd_Paylines;
    }

    public override string GetSlotName () {
        return "GemsGemsGems";
    }
}
}
