/*
 * Gives each ad adapter its inspector settings, the flags that AdsMediation and the subclasses
 * read and write, and a guarded Initialize that starts the first request.
 */
using UnityEngine;

/// <summary>
/// Base adapter: the flags hold the adapter's own init and load state, and the virtual methods
/// default to "not ready" and do nothing.
/// </summary>
[System.Serializable]
public class AdsBase : MonoBehaviour
{
    [Tooltip("Adapter名称:如(Admob, UnityAds, ChartBoost等")]
    [SerializeField]
    public string AdapterName;

    [Tooltip("Ads位置:如(Default, Game Over等")]
    [SerializeField]
    public string AdsLocation = "Default";

    [Tooltip("权重")]
    [SerializeField]
    public int Weight;
    
    [SerializeField]
    [HideInInspector]
    public bool isInitialize = false;
    
    [SerializeField]
    [HideInInspector]
    public bool isLoadedAd = false;
    
    [HideInInspector]
    [SerializeField]
    public bool isLoadingAd = false;

    /// <summary>
    /// AdsMediation sets this before a rewarded video is shown; of the adapters here, only the
    /// rewarded one reads it.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    public RewardedVideoCallback videoCallBack;

    void Start()
    {

    }
    public AdsBase()
    {

    }

    public virtual void Destroy()
    {

    }
    public virtual bool IsInitialize()
    {
        return this.isInitialize;
    }
    public virtual Vector2 GetBannerSize()
    {
        return Vector2.zero;
    }

    public virtual void Initialize()
    {
        // Repeat calls return at once, so RequestAd runs only on the first Initialize. Because
        // isInitialize is set before RequestAd, a re-entrant call also returns.
        if(this.isInitialize)
        {
            return;
        }
        this.isInitialize = true;
        this.isLoadedAd = false;
        this.RequestAd();
    }
    public virtual bool IsAdReady()
    {
        return false;
    }
    public virtual void RequestAd()
    {
    }
    public virtual void HideAd()
    {

    }
    public virtual void ShowAd()
    {

    }
}
