/// <summary>The PlayerPrefs keys the game saves under.</summary>
public static class gameEnum
{
    /// <summary>
    /// Numbers go in with SetInt; GetInt reads 0 from a key that holds a string, so each key must
    /// keep one type.
    /// </summary>
    public const string LevelsUnlocked = "LevelsUnlocked";
    public const string Money = "Money";
    public const string NoAds = "NoAds";
    public const string Train2unlocked = "Train2unlocked";
    public const string Train3unlocked = "Train3unlocked";
    public const string Train4unlocked = "Train4unlocked";
    public const string Train5unlocked = "Train5unlocked";
    public const string Train6unlocked = "Train6unlocked";
}
