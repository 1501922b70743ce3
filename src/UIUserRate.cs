/*
 * Rating prompt that pops up when enabled and localizes its texts, then wires the Later and Ok
 * buttons by name once the popup animation ends. Either button broadcasts OnUIRateClose and hides
 * the prompt. Ok, or any name other than Later, opens rating and saves that the player has rated.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class UIUserRate : MonoBehaviour
{
    public List<TextMeshProUGUI> LanguageTextList = new List<TextMeshProUGUI>();

    void Start()
    {
    }

    void OnEnable()
    {
        UIPopupAnimation.WindowPopup(this.gameObject, "onWindowPopupComplete");
        LanguageUtils.Instance.UpdateLanauage(LanguageTextList);
    }

    void OnDisable()
    {
    }

    private void onWindowPopupComplete()
    {
        attachListenerBtn();
    }

    private void attachListenerBtn()
    {
        List<string> btnList = new List<string>();
        btnList.Add("Later");
        btnList.Add("Ok");

        foreach (string name in btnList)
        {
            GameObject btn = GameObject.Find(name);
            // Both buttons must be active in the scene when the popup ends, since GameObject.Find
            // only finds active objects.
            EventTriggerListener.Get(btn.gameObject).onClick = OnClick;
        }
    }

    public void OnClick(GameObject sender)
    {
        Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnUIRateClose);
        this.gameObject.SetActive(false);
        UtilityHelper.PlaySound("click", 1);
        switch (sender.name)
        {
            case "Later":
                break;
            default:
                UtilityHelper.Rate();
                GlobalData.SharedInstance()._isRate = true;
                GlobalData.SharedInstance().saveData(VariableKey.IsRate, true);
                break;

        }
    }
}
