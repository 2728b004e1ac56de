using UnityEngine;

/// <summary>A script of the level; its flag is read by the end screens.</summary>
public class frontcheck : MonoBehaviour
{
    public static bool NotPickedPassBool;
}
