/*
 * Upgrade panel that shows the coin total, round score, both weapon levels and the next upgrade
 * prices from GlobalData, and lets the player buy upgrades. Enabling it refreshes the labels,
 * starts the popup animation and shows the double-score button only when a rewarded video is
 * ready. The buttons are found by name only after the popup ends. While enabled it redraws on
 * OnUIReflash, subscribed in OnEnable and dropped in OnDisable, and an upgrade it cannot afford
 * broadcasts DoOpenStore.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Omen;


public class UIUpgrade : MonoBehaviour
{
    public TextMeshProUGUI TotalScore;
    public TextMeshProUGUI CurrentScore;

    public TextMeshProUGUI RateOfFireLevel;
    public TextMeshProUGUI PowerOfFireLevel;

    public TextMeshProUGUI RateOfFireScore;
    public TextMeshProUGUI PowerOfFireScore;

    public Button PowerOfFireBtn;
    public Button RateOfFireBtn;

    public Button WatchDoubleScoreVideo;

    public List<TextMeshProUGUI> LanguageTextList = new List<TextMeshProUGUI>();

    void Start()
    {

    }

    void OnEnable()
    {
        attachStaticText();

        // The popup's oncomplete calls onWindowPopupComplete on this object, which then attaches
        // the button handlers.
        UIPopupAnimation.WindowPopup(this.gameObject, "onWindowPopupComplete");

        if (this.WatchDoubleScoreVideo)
        {
            // This is checked on each enable, so the button reflects the ad state at the moment
            // the panel opens.
            if(AdsMediationBundle.Instance.IsRewardedVideoReady("Default"))
            {
                WatchDoubleScoreVideo.gameObject.SetActive(true);
            }
            else
            {
                WatchDoubleScoreVideo.gameObject.SetActive(false);
            }
        }

        // Subscribing here and removing in OnDisable keeps the handler live only while the panel
        // is shown.
        NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.OnUIReflash, OnUIReflash);

        LanguageUtils.Instance.UpdateLanauage(LanguageTextList);

    }

    void OnDisable()
    {
        NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.OnUIReflash, OnUIReflash);
    }

    void OnUIReflash(Notification data)
    {
        attachStaticText();
    }

    private void onWindowPopupComplete()
    {
        // Handlers are set each time the popup finishes; onClick is assigned rather than added to,
        // so repeated openings do not stack handlers.
        attachListenerBtn();
    }

    private void attachListenerBtn()
    {
        List<string> btnList = new List<string>();
        btnList.Add("RateOfFireUpgradeBtn");
        btnList.Add("PowerOfFireUpgradeBtn");
        btnList.Add("GSRateBtn");
        btnList.Add("GSReplayBtn");
        btnList.Add("GSHomeBtn");
        btnList.Add("CloseBtn");
        btnList.Add("UIDoubleScore");


        foreach (string name in btnList)
        {
            GameObject btn = GameObject.Find(name);
            // Names that are absent or inactive in the scene are skipped, since the panel may lack
            // some of these buttons.
            if (btn)
            {
                EventTriggerListener.Get(btn.gameObject).onClick = OnClick;
            }
        }
    }

    public void OnClick(GameObject sender)
    {
        UtilityHelper.PlaySound("click", 1);
        switch (sender.name)
        {
            case "PowerOfFireUpgradeBtn":
                PowerOfFireUpdate();
                break;
            case "RateOfFireUpgradeBtn":
                RateOfFireUpdate();
                break;
            case "GSRateBtn":
                UtilityHelper.Rate();
                break;
            case "GSReplayBtn":
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.OnGameReplay);
                break;
            case "CloseBtn":
                this.gameObject.SetActive(false);
                break;
            case "UIDoubleScore":
                // The button hides before the video starts, so it cannot be pressed twice, and the
                // result goes to GameSystem.OnRewardedVideoFinished.
                WatchDoubleScoreVideo.gameObject.SetActive(false);
                AdsMediationBundle.Instance.ShowRewardedVideo("Default", GameSystem.Instance.OnRewardedVideoFinished);
                break;
            default:
                // GSHomeBtn and any other name recycle every pooled object before returning to the
                // menu.
                PoolManager.SharedInstance.RecycleAll();
                Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoEnterMenu);
                break;
        }
    }

    private void attachStaticText()
    {
        // Each label is optional and unassigned ones are skipped, so the panel can show a subset.
        if (this.TotalScore)
        {
            this.TotalScore.text = UtilityHelper.getTextString(GlobalData.SharedInstance()._totalScore);
        }

        if (this.CurrentScore)
        {
            // The round score is cast to int and prefixed with a plus, e.g. 45 shows as +45.
            this.CurrentScore.text = "+" + UtilityHelper.getTextString((int)GlobalData.SharedInstance()._currentScore);
        }
        if (this.RateOfFireLevel)
        {
            this.RateOfFireLevel.text = "Lv." + UtilityHelper.getTextString(GlobalData.SharedInstance()._shotRateLevel);
        }

        if (this.PowerOfFireLevel)
        {
            this.PowerOfFireLevel.text = "Lv." + UtilityHelper.getTextString(GlobalData.SharedInstance()._shotDamageLevel);
        }

        if (this.PowerOfFireScore)
        {
            this.PowerOfFireScore.text = UtilityHelper.getTextString(UtilityHelper.getPowerOfFireUpdateScore());
        }

        if (this.RateOfFireScore)
        {
            this.RateOfFireScore.text = UtilityHelper.getTextString(UtilityHelper.getRateOfFireUpdateScore());
        }
    }

    private void PowerOfFireUpdate()
    {
        int powerOfFireUpdateScore = UtilityHelper.getPowerOfFireUpdateScore();
        // Same spend-and-save flow as in UIGameResult, e.g. a total of 300 with a price of 300
        // passes, leaving 0 and raising the damage level by one.
        if (GlobalData.SharedInstance()._totalScore >= powerOfFireUpdateScore)
        {
            GlobalData.SharedInstance()._totalScore -= powerOfFireUpdateScore;
            GlobalData.SharedInstance()._shotDamageLevel++;
            GlobalData.SharedInstance().saveData(VariableKey.ShotDamageLevel, false);
            GlobalData.SharedInstance().saveData(VariableKey.TotalScore, true);

            attachStaticText();
        }
        else
        {
            NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoOpenStore);
        }
    }

    private void RateOfFireUpdate()
    {
        // The rate upgrade follows the same steps on the shot rate level and its saved key.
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

    /// <summary>
    /// Redraws only the total label, and skips it when the label is unassigned.
    /// </summary>
    void doUpdateCoin(Omen.Notification data)
    {
        if (this.TotalScore)
        {
            this.TotalScore.text = UtilityHelper.getTextString(GlobalData.SharedInstance()._totalScore);
        }
    }
}
