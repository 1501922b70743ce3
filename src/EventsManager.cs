/// <summary>
/// Names of the game's events. Each name equals its own member name, so listeners that use the
/// literal string (as GameLogic does) hear the same event.
/// </summary>
public class EventsManager
{
    public const string OnTimeCountOver = "OnTimeCountOver";
    public const string OnLookAdContinue = "OnLookAdContinue";
    public const string OnGameReplay = "OnGameReplay";
    public const string OnUIRateClose = "OnUIRateClose";
    public const string DoOpenStore = "DoOpenStore";
    public const string DoUpdateCoin = "DoUpdateCoin";
    public const string DoEnterMenu = "DoEnterMenu";
    public const string DoEnterGame = "DoEnterGame";
    public const string OnUpdateUIScore = "OnUpdateUIScore";
    public const string OnUIReflash = "OnUIReflash";
}
