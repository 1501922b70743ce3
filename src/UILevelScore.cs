/*
 * Keeps the in-game score label in step with GlobalData: it sets the text in Start, then rewrites
 * it and plays a short pop on each OnUpdateUIScore broadcast.
 */
using UnityEngine;
using TMPro;

public class UILevelScore : MonoBehaviour
{
    public TextMeshProUGUI CurScoreText;

    void Start()
    {
        // The score is cast to int before formatting; a fractional value such as 12.7 would show
        // as 12.
        this.CurScoreText.text = UtilityHelper.getTextString((int)GlobalData.SharedInstance()._currentScore);
        Omen.NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.OnUpdateUIScore, OnUpdateUIScore);
    }

    private void OnDestroy()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.OnUpdateUIScore, OnUpdateUIScore);
    }

    // notification
    // 1. update the level screen text
    // 2. play the animation
    void OnUpdateUIScore(Omen.Notification notification)
    {
        this.CurScoreText.text = UtilityHelper.getTextString((int)GlobalData.SharedInstance()._currentScore);

        GameObject scoreTextObject = CurScoreText.gameObject;

        float curScale = 1.2f;
        string zoomOut = "levelscoreA";
        string zoomIn = "levelscoreB";

        float zoomOutTime = 0.3f;
        float delayTime = 0.15f;
        float zoomInTime = 0.15f;

        // Grows to 1.2 over 0.3 seconds. The shrink back to 1 starts after 0.15 seconds, while the
        // grow is still running, and lasts 0.15 seconds.
        iTween.ScaleTo(scoreTextObject, iTween.Hash("name", zoomOut, "x", curScale, "y", curScale, "time", zoomOutTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none"));
        iTween.ScaleTo(scoreTextObject, iTween.Hash("name", zoomIn, "x", 1, "y", 1, "time", zoomInTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", delayTime));
    }
}
