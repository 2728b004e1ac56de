/// <summary>The game's states that an ad is shown for.</summary>
public enum GameState
{
    LEVEL_FAIL
}
