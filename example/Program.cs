/*
 * Runs five screens in turn with the engine host: Scenes sets each one up, then timed frames and
 * taps drive it. It prints GUI texts, saved settings, the loaded scene name and the calls the ad
 * and billing services received. Static state such as PlayerPrefs, the ad call list and
 * TestTimer.time1 carries over from one screen to the next.
 */
using System;
using UnityEngine;

// Plays each screen once, as Unity would load its scene, and prints what came out.
var ads = DaldaLorAdsManager.Instance.calls;

Console.WriteLine("== Level complete");
Scenes.Level(3).Levelscore = 500;
PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
// This is already past a minute and NoAds is unset, so the level-complete ad is expected; the
// timer keeps adding 0.02 per frame.
TestTimer.time1 = 61;
Scenes.LevelComplete();
UnityHost.Run(1.5f);
Console.WriteLine($"Levelscore {GameObject.Find("Levelscore").guiText.text}, Totalscore {GameObject.Find("Totalscore").guiText.text}, Cash {GameObject.Find("Cash").guiText.text}");
Console.WriteLine($"Money {PlayerPrefs.GetInt(gameEnum.Money)}, LevelsUnlocked {PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)}, ad shown {ads.Contains("ShowAppodeal")}");
UnityHost.Tap(Scenes.Centre("Next"));
Console.WriteLine($"Next loaded {Application.loadedLevelName}");

Console.WriteLine("== Level fail");
Scenes.Level(3);
crashcheck.HitsTheAiTrnBool = true;
Scenes.LevelFail();
UnityHost.Run(1.5f);
foreach (var reason in Scenes.Reasons)
    if (GameObject.Find(reason).guiTexture.enabled) Console.WriteLine($"reason shown: {reason}");
UnityHost.Tap(Scenes.Centre("Restart"));
Console.WriteLine($"Restart loaded {Application.loadedLevelName}");

Console.WriteLine("== Store");
var store = Scenes.Store();
// One frame runs first, so the store script's Start has run before Storeup is called.
UnityHost.Frame();
store.Storeup();
UnityHost.Run(2);
UnityHost.Tap(Scenes.Centre("NoAdsbuy"));
Console.WriteLine($"billing asked: {string.Join(", ", GoogleIAB.requests)}; NoAds \"{PlayerPrefs.GetString(gameEnum.NoAds)}\"");
store.Storedown();
UnityHost.Run(2);

Console.WriteLine("== Loading");
Menu.Levelnumber = 3;
Scenes.Loading();
UnityHost.Run(1.5f);
Console.WriteLine($"Loading loaded {Application.loadedLevelName}");

Console.WriteLine("== More games");
Scenes.MoreGames();
// Moregames covers 1088 to 1216 by 14.4 to 78.4 pixels on a 1280 by 720 screen, so (10, 700)
// misses it.
UnityHost.Tap(new Vector2(10, 700));
Console.WriteLine($"tap beside opened {Application.openedURL ?? "nothing"}");
UnityHost.Tap(Scenes.Centre("Moregames"));
Console.WriteLine($"tap on opened {Application.openedURL}");
