/*
 * Runs one play session: it owns the continue and result panels and the store, listens for game
 * notifications, and drives the enemy and explosion managers and the pooled hero. Start registers
 * the handlers and then calls InitGame. On a hero death, enemies pause and the game either offers
 * a continue, gated by a counter and a ready ad, or ends the round through OnTimeCountOver. That
 * method banks the score and shows a rating prompt or the result panel. Replay, a successful ad
 * continue and StartGame all lead into GameContinue, which resets the managers, hides every panel
 * and respawns the hero.
 */
using UnityEngine;
using Omen;

public class GameLogic : MonoBehaviour , IGamePlay
{
    public GameObject UIContinue;
    public GameObject UIGameResult;
    public UIStore UIStoreObj;

    private PopupRate popupRate;

    private EnemyManager enemyManger;   //敌人工厂
    private ExploseManager exploseManager;   //爆炸工厂

    /// <summary>
    /// Continues left, tested with a pre-decrement on each death. Starting at 2, the first death
    /// leaves 1 and may offer a continue, and the second leaves 0 and ends the round.
    /// </summary>
    int _curContinueCount;
    bool _isPriority = true;
    void Awake()
    {
        enemyManger = GetComponent<EnemyManager>();
        exploseManager = GetComponent<ExploseManager>();
        popupRate = GetComponent<PopupRate>();

        // Pausing and resuming the app stops and restarts Omen.Timer.timeScale for everything that
        // reads it.
        DeviceListener.PauseEvent += () => {
            OnAppPause();
        };

        DeviceListener.ResumeEvent += () => {
            OnAppResume();
        };
    }

    void Start()
    {
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnGameReplay", OnGameReplay);
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnHeroDead", OnHeroDead);
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnTimeCountOver", OnTimeCountOver);
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnLookAdContinue", OnLookAdContinue);
        NotificationDelegateCenter.DefaultCenter.addEventListener("OnUIRateClose", OnUIRateClose);
        
        NotificationDelegateCenter.DefaultCenter.addEventListener("DoOpenStore", this.doOpenStore);
        
        InitGame();
    }

    void InitGame()
    {
        GlobalData.SharedInstance().levelInit();

        if(UIContinue)
        {
            UIContinue.SetActive(false);
        }

        if(UIGameResult)
        {
            UIGameResult.SetActive(false);
        }
        _curContinueCount = 2;
        
        initHero();
    }

    public void StartGame()
    {
        GlobalData.SharedInstance().levelInit();

        UtilityHelper.updateScore(0);

        // Zero means the first death after StartGame goes to -1 and offers no continue; OnHeroDead
        // then sets the count back to 2.
        _curContinueCount = 0;
        GameContinue();
    }

    void OnDestroy()
    {
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnGameReplay", OnGameReplay);
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnHeroDead", OnHeroDead);
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnTimeCountOver", OnTimeCountOver);
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnLookAdContinue", OnLookAdContinue);
        NotificationDelegateCenter.DefaultCenter.removeEventListener("OnUIRateClose", OnUIRateClose);
        
        NotificationDelegateCenter.DefaultCenter.removeEventListener("DoOpenStore", this.doOpenStore);

        DeviceListener.PauseEvent = null;
        DeviceListener.ResumeEvent = null;
    }
    
    //-----------------------------
    
    private void onRewardedVideoFinished()
    {
        // Adds the round score to the saved total and asks the UI to redraw through the
        // OnUIReflash notification.
        GlobalData.SharedInstance().updateTotalScore((int)GlobalData.SharedInstance()._currentScore);
        GlobalData.SharedInstance().saveData(VariableKey.TotalScore, true);
        NotificationDelegateCenter.DefaultCenter.dispatchEvent("OnUIReflash", (Notification)null);
    }

    //-----------------------------

    void OnAppPause()
    {
        Omen.Timer.timeScale = 0;
    }

    void OnAppResume()
    {
        Omen.Timer.timeScale = 1;
    }
    
    //------------
    void initHero()
    {
        // Passes this object to Recycle for the "Hero" pool before taking a hero out, then places
        // the new one under this object at the fixed origin with no rotation.
        PoolManager.SharedInstance.Recycle("Hero",gameObject);
        GameObject obj = PoolManager.SharedInstance.GetObject("Hero");

        if(obj)
        {
            obj.SetActive(true);
            obj.transform.parent = gameObject.transform;
            obj.transform.position = ConstData.HeroOriginPosition;
            obj.transform.rotation = Quaternion.identity;

            Shot shot = obj.GetComponent<Shot>();

            if(shot)
            {
                // GameObject.Find returns null when no object has this name, which leaves Shot
                // without a pool.
                shot.BulletePool = GameObject.Find("HeroBulletePool");

            }

        }
    }

    //------------


    #region 监听

    //----------------------
    public  void OnGameReplay(Notification data)
    {
        // Replay leaves _curContinueCount unchanged, so it gives back no continues by itself.
        GlobalData.SharedInstance().levelInit();
        UtilityHelper.updateScore(0);

        GameContinue();
    }

    public void OnHeroDead(Notification data)
    {
        if (enemyManger != null)
        {

            // Enemies stop before the decision and stay paused while the continue panel is up or
            // the round is ending.
            enemyManger.pause();

        }

        Debug.Log("OnHeroDead IsRewardedVideoReady:" + AdsMediationBundle.Instance.IsRewardedVideoReady("Default"));
        Debug.Log("OnHeroDead IsInterstitialReady:" + AdsMediationBundle.Instance.IsInterstitialReady("Default"));
        // A continue needs a remaining count and a ready rewarded video or interstitial on the
        // "Default" placement. Otherwise the count returns to 2 for the next round and the round
        // ends at once.
        if (--_curContinueCount > 0 && (AdsMediationBundle.Instance.IsRewardedVideoReady("Default") || AdsMediationBundle.Instance.IsInterstitialReady("Default")))
        {
            PopupUIContinue();

        } else 
        {
            _curContinueCount = 2;
            OnTimeCountOver(null);
        }
    }

    void OnTimeCountOver(Notification data)
    {
        if(UIContinue)
        {
            UIContinue.SetActive(false);
        }

        // The round score is added to the total and saved before either panel appears.
        GlobalData.SharedInstance().updateTotalScore((int)GlobalData.SharedInstance()._currentScore);
        GlobalData.SharedInstance().saveData(VariableKey.TotalScore, true);

        bool isPopupRate = false;
        if(popupRate)
        {
            // Rate returns true only when it has just shown the rating panel; the result panel
            // then waits for OnUIRateClose.
            isPopupRate = popupRate.Rate();

        }

        if(!isPopupRate && UIGameResult)
        {
            // The interstitial is shown only on the path that has no rating prompt.
            AdsMediationBundle.Instance.ShowInterstitial("Default");
            UIGameResult.SetActive(true);
        }

    }

    void OnUIRateClose(Notification data)
    {
        if (UIGameResult)
        {
            UIGameResult.SetActive(true);
        }
    }

    void OnLookAdContinue(Notification data)
    {
        bool succeeded = false;
        // Rewarded video is tried first and the interstitial is the fallback; with neither ready,
        // the game does not continue.
        if (AdsMediationBundle.Instance.IsRewardedVideoReady("Default"))
        {

            succeeded = AdsMediationBundle.Instance.ShowRewardedVideo("Default", null);
            succeeded = true;

        }
        else if (AdsMediationBundle.Instance.IsInterstitialReady("Default"))
        {
            succeeded = AdsMediationBundle.Instance.ShowInterstitial("Default");
        }

        if (succeeded)
        {
            this.GameContinue();
        }
    }


    void doOpenStore(Notification data)
    {
        this.UIStoreObj.gameObject.SetActive(true);
    }
    public void OnClickCloseStore()
    {
        this.UIStoreObj.gameObject.SetActive(false);
    }  
    //-------
    #endregion
    void GameContinue()
    {

        // Enemies and explosions are reset first, then all three panels are hidden, and the hero
        // is respawned last.
        if (enemyManger != null)
        {

            enemyManger.replay();

        }

        if (exploseManager != null)
        {

            exploseManager.replay();

        }

        if(UIContinue)
        {
            UIContinue.SetActive(false);
        }

        if(UIGameResult)
        {
            UIGameResult.SetActive(false);
        }

        if(this.UIStoreObj != null)
        {
            this.UIStoreObj.gameObject.SetActive(false);
        }

        initHero();
    }

    void PopupUIContinue()
    {
        if (UIContinue)
        {
            UIContinue.SetActive(true);
        }
    }
}
