using UnityEngine;

/// <summary>The menu: the level chosen, and whether the player comes back from a completed one.</summary>
public class Menu : MonoBehaviour
{
    public static bool islevelcomplete;
    public static int Levelnumber;
}
