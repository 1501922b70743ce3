using UnityEngine;
using Omen;

/// <summary>
/// Small helpers the game and its screens share: score, upgrade costs, texts, click sounds and
/// the store's rating page.
/// </summary>
public class UtilityHelper
{
    // Each level of an upgrade costs this much more than the level before.
    const int UpdateScoreStep = 100;

    /// <summary>
    /// Adds to the round's score, then tells the score display.
    /// </summary>
    public static void updateScore(float score)
    {
        GlobalData.SharedInstance()._currentScore += score;
        NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnUpdateUIScore);
    }

    public static string getTextString(int value)
    {
        return value.ToString();
    }

    /// <summary>
    /// Cost of the next power-of-fire level.
    /// </summary>
    public static int getPowerOfFireUpdateScore()
    {
        return GlobalData.SharedInstance()._shotDamageLevel * UpdateScoreStep;
    }

    /// <summary>
    /// Cost of the next rate-of-fire level.
    /// </summary>
    public static int getRateOfFireUpdateScore()
    {
        return GlobalData.SharedInstance()._shotRateLevel * UpdateScoreStep;
    }

    /// <summary>
    /// Plays a sound through the scene's AudioManager, only while sound is switched on.
    /// </summary>
    public static void PlaySound(string audioName, float pitch)
    {
        if (GlobalData.SharedInstance()._soundState && AudioManager.SharedInstance != null)
        {
            AudioManager.SharedInstance.PlaySound(audioName, pitch);
        }
    }

    /// <summary>
    /// Opens this game's page in the store, where the player can rate it.
    /// </summary>
    public static void Rate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
