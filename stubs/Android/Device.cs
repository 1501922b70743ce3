// Stand-in for the phone's side of the ad networks, billing and sign-in: what they report reaches the game
// on a later frame, as it does from the SDKs' own threads. Tests and the example set its switches.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives as an object of the engine, so Engine.Reset ends it and with it the switches and the SDKs' state.
/// </summary>
public class Device : MonoBehaviour
{
    /// <summary>
    /// While set, every ad load fails.
    /// </summary>
    public static bool FailLoads;

    /// <summary>
    /// While set, a purchase is paid; billing answers unpaid otherwise.
    /// </summary>
    public static bool Paid;

    /// <summary>
    /// While set, the viewer closes a video before its end.
    /// </summary>
    public static bool SkipVideos;

    /// <summary>
    /// While set, sign-in fails, as when the player cancels it.
    /// </summary>
    public static bool FailLogins;

    /// <summary>
    /// The one local account that sign-in logs in.
    /// </summary>
    public const string AccountName = "Player";
    public const string AccountUid = "10001";

    static Device current;
    List<Action> reports = new List<Action>();

    /// <summary>
    /// Queues a report for the game's next frames.
    /// </summary>
    public static void Post(Action report)
    {
        if (!current)
        {
            current = new GameObject("Device").AddComponent<Device>();
            DontDestroyOnLoad(current.gameObject);
        }
        current.reports.Add(report);
    }

    /// <summary>
    /// A load that fails while FailLoads is set; done gets whether it filled.
    /// </summary>
    public static void Load(Action<bool> done)
    {
        Post(() => done(!FailLoads));
    }

    void Update()
    {
        List<Action> due = reports;
        reports = new List<Action>();
        due.ForEach(report => report());
    }

    void OnDestroy()
    {
        FailLoads = false;
        Paid = false;
        SkipVideos = false;
        FailLogins = false;
        GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
        ChartboostSDK.Chartboost.Reset();
        UnityEngine.Advertisements.Advertisement.Reset();
    }
}
