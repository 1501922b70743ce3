/*
 * Drains a radial Image fill from 1 to 0 over Speed seconds each time the object is enabled, and
 * broadcasts OnTimeCountOver once when the fill empties.
 */
using UnityEngine;
using Omen;
using DG.Tweening;
using UnityEngine.UI;

public class UICircleProcess : MonoBehaviour
{
    [SerializeField]
    Transform processTrans;

    Image processBar;

    [SerializeField]
    private float Speed = 1f;

    private void Awake()
    {
        processBar = processTrans.GetComponent<Image>();
    }

    private void OnEnable()
    {
        // Fetches the Image here too if it is still null, so the reset below always has a target.
        if (processBar == null)
        {
            processBar = processTrans.GetComponent<Image>();
        }

        if (processBar)
        {
            processBar.fillAmount = 1f;
        }
    }

    private void Update()
    {
        if (processBar.fillAmount > 0)
        {
            // Each frame removes the Omen timer's delta divided by Speed, e.g. Speed 2 and a delta
            // of 0.5 remove 0.25, so a full bar empties in about 2 seconds.
            processBar.fillAmount -= Omen.Timer.deltaTime / Speed;
            if (processBar.fillAmount <= 0)
            {
                // Clamping to exactly 0 makes the outer check false from the next frame, so the
                // event fires only once per fill.
                processBar.fillAmount = 0;
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnTimeCountOver);
            }
        }
    }
}
