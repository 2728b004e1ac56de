/*
 * Tests the level-complete and level-fail screens by building a level with Scenes, running 1.5
 * seconds of 0.02-second frames and tapping button centres. The checks then read GUI texts,
 * PlayerPrefs, the loaded scene, the opened URL and the ad calls. Each helper loads the level
 * again, which clears the previous scene, while static flags and PlayerPrefs set beforehand carry
 * into it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelScreenTests : ScreenTest
{
    static void Complete(int level)
    {
        Scenes.Level(level).Levelscore = 500;
        Scenes.LevelComplete();
        UnityHost.Run(1.5f);
    }

    static void Fail()
    {
        Scenes.Level(3);
        Scenes.LevelFail();
        UnityHost.Run(1.5f);
    }

    /// <summary>
    /// Returns the reasons whose texture is still enabled, in Reasons order; one is expected per
    /// failure.
    /// </summary>
    static string[] ShownReasons() => Scenes.Reasons.Where(r => GameObject.Find(r).guiTexture.enabled).ToArray();

    [Fact]
    public void Complete_ShowsTheScore_AddsItToMoney_AndUnlocksTheNextLevel()
    {
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        PlayerPrefs.SetInt(gameEnum.Money, 100);
        Complete(3);
        // The level score of 500 shows twice, and Cash is the saved 100 plus 500.
        Assert.Equal(new[] { "500", "500", "600" }, new[] { "Levelscore", "Totalscore", "Cash" }.Select(n => GameObject.Find(n).guiText.text));
        Assert.Equal(600, PlayerPrefs.GetInt(gameEnum.Money));
        // Finishing level 3 with 3 unlocked raises the count to 4.
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void CompleteButtons_NextRestartAnotherGameAndFacebook()
    {
        Complete(3);
        UnityHost.Tap(Scenes.Centre("Next"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(Menu.islevelcomplete);

        Complete(3);
        UnityHost.Tap(Scenes.Centre("Restart"));
        // The tap's frame ended with a level load, which cleared every object.
        Assert.Null(GameObject.Find("Restart"));
        Assert.Equal("LEVEL3", Application.loadedLevelName);
        Assert.True(PickUpCharMove.Char3RechdBool);
        Assert.False(Camcheck.LeftisSideView);

        Complete(3);
        UnityHost.Tap(Scenes.Centre("AnotherGame"));
        Assert.Equal("market://details?id=com.daldalor.trainsimulator", Application.openedURL);
        // There is no Complete in between: Facebook is tapped on the same screen where AnotherGame
        // was tapped.
        UnityHost.Tap(Scenes.Centre("Facebook"));
        Assert.Contains("Share", DaldaLorAdsManager.Instance.calls);
    }

    [Fact]
    public void Complete_ReplayingAnEarlierLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
        Complete(3);
        // 5 is above 3 plus 1, so it stays.
        Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void Complete_ShowsTheAdAndResetsTheTimer_OnlyWithoutNoAdsAfterAMinute()
    {
        var ads = DaldaLorAdsManager.Instance.calls;
        PlayerPrefs.SetString("NoAds", "true");
        TestTimer.time1 = 61;
        Complete(3);
        Assert.DoesNotContain("ShowAppodeal", ads);

        PlayerPrefs.SetString("NoAds", "");
        // time1 also grows by 0.02 per frame during the run, so these are starting values; NoAds
        // stays "" from here on.
        TestTimer.time1 = 30;
        Complete(3);
        Assert.DoesNotContain("ShowAppodeal", ads);

        TestTimer.time1 = 60;
        Complete(3);
        Assert.Contains("ShowAppodeal", ads);
        // Showing the ad reset the timer, which has then run for under a second.
        Assert.True(TestTimer.time1 < 1);
    }

    [Fact]
    public void Complete_NextOnLevelTenClearsIsLevelComplete()
    {
        Menu.islevelcomplete = true;
        Complete(10);
        UnityHost.Tap(Scenes.Centre("Next"));
        // Next on level ten clears the flag, where Next on level 3 sets it.
        Assert.False(Menu.islevelcomplete);
    }

    [Fact]
    public void Fail_MovesTheControlsOff_ShowsOneReason_AndTheAd()
    {
        crashcheck.HitsTheAiTrnBool = true;
        Fail();
        // x 10 is 12800 px, well off a 1280-wide screen.
        Assert.All(new[] { "Left", "Accel", "Right", "Basetexture" }, n => Assert.Equal(10, GameObject.Find(n).transform.position.x));
        Assert.Equal(new[] { "AiTrain" }, ShownReasons());
        Assert.Contains("ShowAd LEVEL_FAIL", DaldaLorAdsManager.Instance.calls);
    }

    [Fact]
    public void FailButtons_HomeRestartAndMoreGames()
    {
        Fail();
        UnityHost.Tap(Scenes.Centre("Home"));
        Assert.Equal("Menu", Application.loadedLevelName);

        Fail();
        UnityHost.Tap(Scenes.Centre("Restart"));
        Assert.Null(GameObject.Find("Restart"));
        Assert.Equal("LEVEL3", Application.loadedLevelName);

        Fail();
        UnityHost.Tap(Scenes.Centre("MoregamesLevelFail"));
        Assert.Equal("market://search?q=pub:Example Studio", Application.openedURL);
    }

    /// <summary>
    /// Priority runs: passenger not picked, then the other train, then barrier or side hit, else
    /// out of time.
    /// </summary>
    [Theory]
    [InlineData(true, true, true, false, "PassnotPicked")]
    [InlineData(false, true, true, false, "AiTrain")]
    [InlineData(false, false, true, false, "Barigate")]
    [InlineData(false, false, false, true, "Barigate")]
    [InlineData(false, false, false, false, "OutOfTime")]
    public void Fail_ShowsTheReasonOfHighestPriority(bool notPicked, bool aiTrain, bool barrier, bool sideHit, string shown)
    {
        frontcheck.NotPickedPassBool = notPicked;
        crashcheck.HitsTheAiTrnBool = aiTrain;
        crashcheck.HitsTheBarigateBool = barrier;
        crashcheck.SideHitBool = sideHit;
        Fail();
        Assert.Equal(new[] { shown }, ShownReasons());
    }

    [Fact]
    public void Fail_AfterACompletedRunDoesNothing_ButANewLevelFailsAgain()
    {
        Scenes.Level(3);
        Scenes.LevelComplete();
        // There is no level reload between the two screens, so the fail screen runs after a
        // completed run and is expected to leave the controls and the ad alone.
        Scenes.LevelFail();
        UnityHost.Run(1.5f);
        Assert.Equal(0.05f, GameObject.Find("Left").transform.position.x);
        Assert.DoesNotContain("ShowAd LEVEL_FAIL", DaldaLorAdsManager.Instance.calls);

        // Fail loads the level again, and its Awake resets isLevelCompleted and isLevelFailed to
        // "false".
        Fail();
        Assert.Equal(10, GameObject.Find("Left").transform.position.x);
        Assert.Contains("ShowAd LEVEL_FAIL", DaldaLorAdsManager.Instance.calls);
    }
}
