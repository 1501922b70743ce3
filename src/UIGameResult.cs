/*
 * Game result panel that shows the coin total, this round's score, both weapon levels and the next
 * upgrade prices, all read from GlobalData. Buttons found by name go through OnClick: the upgrade
 * buttons spend the total and save, and replay and home broadcast events. An upgrade the player
 * cannot afford broadcasts DoOpenStore instead. The total label also refreshes on each
 * DoUpdateCoin broadcast, a listener added in Start and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Omen;

public class UIGameResult : MonoBehaviour
{
    public Text TotalScore;
    public Text CurrentScore;

    public Text RateOfFireLevel;
    public Text PowerOfFireLevel;

    public Text RateOfFireScore;
    public Text PowerOfFireScore;

    public Button PowerOfFireBtn;
    public Button RateOfFireBtn;

    void Start()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoUpdateCoin, doUpdateCoin);
        attachListenerBtn();
        attachStaticText();
    }

    private void OnDestroy()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoUpdateCoin, doUpdateCoin);
    }

    private void OnEnable()
    {
        // Labels are refreshed on each enable because the stored values may change while the panel
        // is hidden; the first enable runs before Start, which fills them again.
        attachStaticText();
    }

    private void attachListenerBtn()
    {
        List<string> btnList = new List<string>();
        btnList.Add("PowerOfFireUpBtn");
        btnList.Add("RateOfFireUpBtn");
        btnList.Add("GSRateBtn");
        btnList.Add("GSReplayBtn");
        btnList.Add("GSHomeBtn");

        foreach (string name in btnList)
        {
            GameObject btn = GameObject.Find(name);
            // Buttons missing from the scene are skipped, so the panel works when only some of
            // them exist.
            if (btn)
            {
                EventTriggerListener.Get(btn.gameObject).onClick = OnClick;
            }

        }
    }

    private void attachStaticText()
    {
        this.TotalScore.text = UtilityHelper.getTextString(GlobalData.SharedInstance()._totalScore);
        // The round score gets a leading plus, e.g. 120 shows as +120, and uses ToString rather
        // than getTextString.
        this.CurrentScore.text = "+" + GlobalData.SharedInstance()._currentScore.ToString();

        this.RateOfFireLevel.text = "Lv." + UtilityHelper.getTextString(GlobalData.SharedInstance()._shotRateLevel);
        this.PowerOfFireLevel.text = "Lv." + UtilityHelper.getTextString(GlobalData.SharedInstance()._shotDamageLevel);

        this.PowerOfFireScore.text = UtilityHelper.getTextString(UtilityHelper.getPowerOfFireUpdateScore());
        this.RateOfFireScore.text = UtilityHelper.getTextString(UtilityHelper.getRateOfFireUpdateScore());
    }

    public void OnClick(GameObject sender)
    {
        UtilityHelper.PlaySound("click", 1);
        switch (sender.name)
        {
            case "PowerOfFireUpBtn":
                PowerOfFireUpdate();
                break;
            case "RateOfFireUpBtn":
                RateOfFireUpdate();
                break;
            case "GSRateBtn":
                break;
            case "GSReplayBtn":
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnGameReplay);
                break;
            // GSHomeBtn and any other name return to the menu.
            default:
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoEnterMenu);
                break;
        }
    }

    private void PowerOfFireUpdate()
    {
        int powerOfFireUpdateScore = UtilityHelper.getPowerOfFireUpdateScore();

        // Upgrade only when the total covers the price, e.g. a total of 500 with a price of 300
        // leaves 200 and raises the level by one.
        if (GlobalData.SharedInstance()._totalScore >= powerOfFireUpdateScore)
        {
            GlobalData.SharedInstance()._totalScore -= powerOfFireUpdateScore;
            GlobalData.SharedInstance()._shotDamageLevel++;
            // Both the new level and the reduced total are saved, and only the second call passes
            // true.
            GlobalData.SharedInstance().saveData(VariableKey.ShotDamageLevel, false);
            GlobalData.SharedInstance().saveData(VariableKey.TotalScore, true);

            // Redraw every label so the total, level and next price reflect the purchase.
            attachStaticText();
        }
        else
        {
            // Not enough coins: request the store, which UIMainMenu opens when it hears this
            // event.
            NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoOpenStore);
        }
    }

    private void RateOfFireUpdate()
    {
        // Same spend-and-save flow as PowerOfFireUpdate, applied to the shot rate level.
        int rateOfFireUpdateScore = UtilityHelper.getRateOfFireUpdateScore();
        if (GlobalData.SharedInstance()._totalScore >= rateOfFireUpdateScore)
        {
            GlobalData.SharedInstance()._totalScore -= rateOfFireUpdateScore;
            GlobalData.SharedInstance()._shotRateLevel++;
            GlobalData.SharedInstance().saveData(VariableKey.ShotRateLevel, false);

            GlobalData.SharedInstance().saveData(VariableKey.TotalScore, true);

            attachStaticText();
        }
        else
        {
            NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoOpenStore);
        }
    }

    void doUpdateCoin(Omen.Notification data)
    {
        // Only the total changes on a coin update, so the other labels stay as they are.
        this.TotalScore.text = UtilityHelper.getTextString(GlobalData.SharedInstance()._totalScore);
    }
}
