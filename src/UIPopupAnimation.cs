/*
 * Static iTween helpers for UI scaling. Both chain timed ScaleTo calls with delays and name a
 * method that iTween invokes on the sender when the last step ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupAnimation
{
	
	/// <summary>
	/// Bounces up from half size: it reaches 1.1 at 0.15 s, 0.98 at 0.23 s, 1.02 at 0.28 s and 1.0
	/// at 0.31 s, when the callback runs.
	/// </summary>
	public static void WindowPopup(GameObject sender, string callback){
		sender.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		
		float popupFirstTime = 0.15f;
		float popupSecondTime = 0.08f;
		float popupThreeTime = 0.05f;
		float popupFourthTime = 0.03f;
		
		iTween.ScaleTo(sender, iTween.Hash("name", "WindowZoomoutA", "x", 1.1f, "y", 1.1f , "time", popupFirstTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none"));
		iTween.ScaleTo(sender, iTween.Hash("name", "WindowZoomInA", "x", 0.98f, "y", 0.98f , "time",  popupSecondTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", popupFirstTime));
		iTween.ScaleTo(sender, iTween.Hash("name", "WindowZoomoutB", "x", 1.02f, "y", 1.02f , "time", popupThreeTime , "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", popupFirstTime + popupSecondTime));
		iTween.ScaleTo(sender, iTween.Hash("name", "WindowZoomInB", "x", 1f, "y", 1f, "time", popupFourthTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", popupFirstTime + popupSecondTime + popupThreeTime, "oncomplete", callback, "oncompletetarget", sender));

	}

    /// <summary>
    /// Grows to 1.05 over 0.35 s, returns to 1 over 0.3 s and calls the callback at 0.65 s,
    /// starting from whatever the current scale is.
    /// </summary>
    public static void ScaleAnimation(GameObject sender, string callback)
    {
        float firstTime = 0.35f;
        float secondTime = 0.3f;
        iTween.ScaleTo(sender, iTween.Hash("name", "ScaleAnimationA", "x", 1.05f, "y", 1.05f, "time", firstTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none"));
        iTween.ScaleTo(sender, iTween.Hash("name", "ScaleAnimationB", "x", 1f, "y", 1f, "time", secondTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", firstTime, "oncomplete", callback, "oncompletetarget", sender));
    }
}
