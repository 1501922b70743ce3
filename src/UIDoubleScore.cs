/*
 * Pulses its object's scale in an endless loop while enabled: each ScaleAnimation run calls back
 * onScaleAniamtionComplete, which restarts it, and disabling stops the iTween.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDoubleScore : MonoBehaviour
{
    void Start()
    {

    }

    private void OnEnable()
    {
        onScaleAniamtionComplete();
    }

    void Update()
    {
    }

    void OnDisable()
    {
        iTween.Stop(this.gameObject);
    }

    private void onScaleAniamtionComplete()
    {
        this.gameObject.transform.localScale = Vector3.one;
        UIPopupAnimation.ScaleAnimation(this.gameObject, "onScaleAniamtionComplete");
    }
}
