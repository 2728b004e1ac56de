using UnityEngine;

/// <summary>A script of the level; its flag is read by the end screens.</summary>
public class Camcheck : MonoBehaviour
{
    public static bool LeftisSideView;
}
