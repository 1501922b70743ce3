/*
 * Loops a breathing scale on its object while enabled: starting at 0.85, it grows to 1 and shrinks
 * back, with each half taking 0.6 seconds.
 */
using UnityEngine;


public class UIIcoHalo : MonoBehaviour
{
    const float animationTime = 0.6f;
    Vector3 originScale = new Vector3(0.85f, 0.85f, 0.85f);

    void Start()
    {
    }

    void OnEnable()
    {
        this.gameObject.transform.localScale = originScale;
        createAnimation();
    }

    void createAnimation()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("name", "ZoomOut", "x", 1f, "y", 1f, "time", animationTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none"));
        // The shrink waits animationTime so it starts when the grow ends, and its oncomplete calls
        // onCompleted, which queues the next 1.2-second cycle.
        iTween.ScaleTo(this.gameObject, iTween.Hash("name", "ZoomOut", "x", originScale.x, "y", originScale.y, "time", animationTime, "easeType", iTween.EaseType.easeOutSine, "loopType", "none", "delay", animationTime, "oncomplete", "onCompleted", "oncompletetarget", this.gameObject));
    }

    void onCompleted()
    {
        createAnimation();
    }
}
