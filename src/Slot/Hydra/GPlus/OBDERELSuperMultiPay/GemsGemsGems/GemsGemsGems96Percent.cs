namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems {
/// <summary>
/// GemsGemsGems' math: one reel set ("Main") whose paylines the model pays.
/// </summary>
public class GemsGemsGems96Percent : HydraPhantomMathModel {

    public GemsGemsGems96Percent () : base ("Main") {
    }
}
}
