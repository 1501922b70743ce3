/*
 * Continue prompt that localizes its texts on enable and wires two scene buttons by name, sending
 * either a continue-after-ad request or the time-over event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class UIContinue : MonoBehaviour
{
    public List<TextMeshProUGUI> LanguageTextList = new List<TextMeshProUGUI>();

    void Start()
    {
        attachListenerBtn();
    }

    void OnEnable()
    {
       LanguageUtils.Instance.UpdateLanauage(LanguageTextList);
    }


    private void attachListenerBtn()
    {
        List<string> btnList = new List<string>();
        btnList.Add("NoThanks");
        btnList.Add("ContinueBtn");

        foreach (string name in btnList)
        {
            // GameObject.Find only returns active objects, so both buttons must be active in the
            // scene when Start runs.
            GameObject btn = GameObject.Find(name);
            EventTriggerListener.Get(btn.gameObject).onClick = OnClick;
        }
    }

    public void OnClick(GameObject sender)
    {
        switch (sender.name)
        {
            // Any sender other than ContinueBtn, such as NoThanks, plays the click sound and ends
            // the countdown as if time had run out.
            default:
                UtilityHelper.PlaySound("click", 1);
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnTimeCountOver);
                break;
            case "ContinueBtn":
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnLookAdContinue);
                break;
        }
    }
}
