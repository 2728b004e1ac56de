// Stand-in for the game's ad and share services: nothing is shown here, so each call prints what
// would be shown, hidden or shared, and is kept in calls for the host to read.
using System.Collections.Generic;
using UnityEngine;

public class DaldaLorAdsManager
{
    public static readonly DaldaLorAdsManager Instance = new DaldaLorAdsManager();
    public readonly List<string> calls = new List<string>();

    void Say(string what)
    {
        calls.Add(what);
        Debug.Log("ads: " + what);
    }

    public void HideGplus() => Say("HideGplus");
    public void ShowAppodeal() => Say("ShowAppodeal");
    public void Share() => Say("Share");
    public void ShowAd(GameState state) => Say("ShowAd " + state);
}
