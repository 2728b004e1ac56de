using UnityEngine;
using Xunit;

// The engine stand-in, PlayerPrefs and the game's flags are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no scene, no saved settings and the game's flags cleared.</summary>
public abstract class ScreenTest
{
    protected ScreenTest()
    {
        Application.LoadLevel("");
        Application.openedURL = null;
        PlayerPrefs.DeleteAll();
        Screen.width = 1280;
        DaldaLorAdsManager.Instance.calls.Clear();
        GoogleIAB.pays = false;
        GoogleIAB.owned.Clear();
        GoogleIAB.requests.Clear();
        crashcheck.HitsTheAiTrnBool = crashcheck.HitsTheBarigateBool = crashcheck.SideHitBool = false;
        frontcheck.NotPickedPassBool = PickUpCharMove.Char3RechdBool = Menu.islevelcomplete = false;
        Camcheck.LeftisSideView = true;
        TestTimer.time1 = 0;
    }

    protected static float Alpha(string name) => GameObject.Find(name).guiTexture.color.a;
}
