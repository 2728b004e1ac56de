/// <summary>The store's products: one id per buy button, in button order NoaddsBuy to SuperMegabuy.</summary>
public class DaldaLorInApps
{
    public static readonly DaldaLorInApps Instance = new DaldaLorInApps();

    public string[] allSkus = new string[] {
        "com.daldalor.trainsimulator3d.noads",
        "com.daldalor.trainsimulator3d.unlockalllevels",
        "com.daldalor.trainsimulator3d.unlockalltrains",
        "com.daldalor.trainsimulator3d.300kcash",
        "com.daldalor.trainsimulator3d.650kcash",
        "com.daldalor.trainsimulator3d.supermega"
    };
}
