using UnityEngine;

/// <summary>A script of the level; its flag is read by the end screens.</summary>
public class PickUpCharMove : MonoBehaviour
{
    public static bool Char3RechdBool;
}
