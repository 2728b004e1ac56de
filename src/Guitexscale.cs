/// <summary>
/// Scales a GUI texture made for a refWidth-wide screen: callers size it to
/// Screen.width / ydashval by Screen.width / zval, so both sides scale with the width and keep its shape.
/// </summary>
public class Guitexscale
{
    public static float ydashval;
    public static float zval;

    public static void buttoncalculations(float width, float height, float refWidth, float refHeight)
    {
        ydashval = refWidth / width;
        zval = refWidth / height;
    }
}
