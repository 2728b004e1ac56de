/*
 * Tests the loading screen's timed level load and its texture scaling, and the tap area of the
 * more-games button.
 */
using UnityEngine;
using Xunit;

public class MenuScreenTests : ScreenTest
{
    [Fact]
    public void Loading_LoadsTheChosenLevelOnceTheWaitIsOver()
    {
        Menu.Levelnumber = 4;
        Scenes.Loading();
        UnityHost.Run(0.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        int asked = Application.loadLevelCalls;
        // One 0.3-second frame after 0.9 seconds makes the load due, so the wait ends between 0.9
        // and 1.2 seconds; exactly one more load is asked for.
        UnityHost.Frame(0.3f);
        Assert.Equal("Level4", Application.loadedLevelName);
        Assert.Equal(asked + 1, Application.loadLevelCalls);
    }

    [Theory]
    [InlineData(1280, 128, 64)]
    [InlineData(1920, 192, 96)]
    public void Guitexscale_KeepsTheSizeAt1280_AndScalesWithTheWidthKeepingTheShape(int width, float w, float h)
    {
        // At 1920 wide, both sides grow by 1920 / 1280 = 1.5, so 128 by 64 becomes 192 by 96.
        Screen.width = width;
        Scenes.Loading();
        UnityHost.Frame();
        var inset = GameObject.Find("Loadingtrain").guiTexture.pixelInset;
        Assert.Equal(w, inset.width, 3);
        Assert.Equal(h, inset.height, 3);
    }

    [Fact]
    public void MoreGames_ATapOnItOpensThePublishersPage()
    {
        Scenes.MoreGames();
        UnityHost.Tap(Scenes.Centre("Moregames"));
        Assert.Equal("market://search?q=pub:Northwind Apps", Application.openedURL);
    }

    [Fact]
    public void MoreGames_ATapBesideItOpensNothing()
    {
        Scenes.MoreGames();
        UnityHost.Tap(new Vector2(10, 700));
        Assert.Null(Application.openedURL);
    }
}
