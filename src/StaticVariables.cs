/// <summary>
/// State that the scenes share, and the PlayerPrefs key names.
/// </summary>
public static class StaticVariables
{
    public static int levelId, CarId, CharachterId, DateId, CharacterPrice, ParkingCounter;

    public static float CountDownTimer;

    public static bool walking, isAnimEnable, levelcomplete, levelFailed, PlayerJumping, NetConnected;

    public const string LevelPrefs = "LevelPrefs", Cash = "Cash", CharPrefs = "CharPrefs";

    /// <summary>
    /// Clears what the level before left; the ids chosen for the next level stay.
    /// </summary>
    public static void reset()
    {
        levelcomplete = false;
        levelFailed = false;
        isAnimEnable = false;
        ParkingCounter = 0;
        CountDownTimer = 0;
    }
}
