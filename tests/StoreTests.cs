/*
 * Drives the store screen through the test host and checks the prefs, lock alphas and positions it
 * leaves behind. Each test opens the store with OpenStore, then taps a button or seeds GoogleIAB
 * state, and reads PlayerPrefs and GUI textures afterwards. GoogleIAB.pays decides whether a
 * purchase is paid, owned lists products already held, and requests records what the store asked
 * for. The base class clears all of this before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : ScreenTest
{
    static readonly string[] locks = { "Noads", "Unlockalllevels", "Unlockalltrains" };
    /// <summary>
    /// The five train prefs that a paid or restored trains pack must set to "true".
    /// </summary>
    static readonly string[] trains = { gameEnum.Train2unlocked, gameEnum.Train3unlocked, gameEnum.Train4unlocked, gameEnum.Train5unlocked, gameEnum.Train6unlocked };

    /// <summary>
    /// One frame runs before Storeup, then Run(2) before the caller reads alphas or positions.
    /// </summary>
    static Storepage OpenStore()
    {
        var store = Scenes.Store();
        UnityHost.Frame();
        store.Storeup();
        UnityHost.Run(2);
        return store;
    }

    static float Y(string name) => GameObject.Find(name).transform.position.y;

    [Fact]
    public void BuyButton_AsksForItsProduct_AndTheUnpaidAnswerAsksTheInventoryAgain()
    {
        OpenStore();
        // Drops any requests made while the store opened, so only those from the tap are compared.
        GoogleIAB.requests.Clear();
        UnityHost.Tap(Scenes.Centre("NoAdsbuy"));
        UnityHost.Run(1);
        Assert.Equal(new[] { "purchaseProduct com.daldalor.trainsimulator3d.noads", "queryInventory" }, GoogleIAB.requests);
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds));
        // Unpaid, no lock fades: every lock keeps the 0.5 alpha.
        Assert.All(locks, n => Assert.Equal(0.5f, Alpha(n)));
    }

    [Fact]
    public void Storeup_BringsThePacksAndButtonsIn_AndStoredownSendsThemAway()
    {
        var store = OpenStore();
        Assert.All(Scenes.Packs, p => Assert.Equal(0.38f, Y(p), 3));
        Assert.All(Scenes.Packs, p => Assert.Equal(0.30f, Y(p + "buy"), 3));
        Assert.Equal(0.88f, Y("Footerup"), 3);
        store.Storedown();
        UnityHost.Run(2);
        Assert.All(Scenes.Packs, p => Assert.Equal(-1.5f, Y(p + "buy"), 3));
        Assert.Equal(1.5f, Y("Footerup"), 3);
    }

    [Theory]
    [InlineData("NoAdsbuy", "Noads")]
    [InlineData("BoosterPackbuy", "Unlockalllevels")]
    [InlineData("ProPackbuy", "Unlockalltrains")]
    public void PaidPurchase_SetsItsPrefs_AndFadesItsLockAlone(string button, string faded)
    {
        GoogleIAB.pays = true;
        OpenStore();
        UnityHost.Tap(Scenes.Centre(button));
        UnityHost.Run(1);
        // Only the bought pack's prefs change; for example BoosterPackbuy sets LevelsUnlocked to
        // 11 while NoAds stays "" and every train pref stays "".
        Assert.Equal(faded == "Noads" ? "true" : "", PlayerPrefs.GetString("NoAds"));
        Assert.Equal(faded == "Unlockalllevels" ? 11 : 0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.All(trains, t => Assert.Equal(faded == "Unlockalltrains" ? "true" : "", PlayerPrefs.GetString(t)));
        // The bought pack's lock drops to 0.1 and the other two stay at 0.5.
        Assert.All(locks, n => Assert.Equal(n == faded ? 0.1f : 0.5f, Alpha(n), 3));
    }

    [Fact]
    public void OwnedProduct_IsRestoredWhenTheStoreStarts()
    {
        // Seeded before the store opens, so the restore has to happen at start, with no tap.
        GoogleIAB.owned.Add("com.daldalor.trainsimulator3d.unlockalltrains");
        OpenStore();
        Assert.All(trains, t => Assert.Equal("true", PlayerPrefs.GetString(t)));
        Assert.Equal(0.1f, Alpha("Unlockalltrains"), 3);
    }
}
