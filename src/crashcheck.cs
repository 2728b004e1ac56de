using UnityEngine;

/// <summary>A script of the level: what the train crashed into, read by the level-fail screen.</summary>
public class crashcheck : MonoBehaviour
{
    public static bool HitsTheAiTrnBool;
    public static bool HitsTheBarigateBool;
    public static bool SideHitBool;
}
