using UnityEngine;

/// <summary>The level's script: the level played, its score and times.</summary>
public class Leveltarget : MonoBehaviour
{
    public static int currentlevel;
    public static Leveltarget mee;
    public int Levelscore;
    public float Timeseconds;
    public float Finishedtime;

    void Awake()
    {
        mee = this;
        currentlevel = Menu.Levelnumber;
        // A new run has neither completed nor failed yet; the end screens set these.
        PlayerPrefs.SetString("isLevelCompleted", "false");
        PlayerPrefs.SetString("isLevelFailed", "false");
    }
}
