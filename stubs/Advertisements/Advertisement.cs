// Stand-in for Unity Ads (UnityEngine.Advertisements), so the Unity Ads adapters run without the service:
// initializing fills every placement on a later frame through Device, unless Device.FailLoads is set.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>
    /// A placement being shown is not ready; it is ready again once the viewer has finished it.
    /// </summary>
    public static class Advertisement
    {
        static bool filled;
        static readonly HashSet<string> showing = new HashSet<string>();

        public static bool isInitialized { get; private set; }

        internal static void Reset()
        {
            isInitialized = false;
            filled = false;
            showing.Clear();
        }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Device.Load(done => filled = done);
        }

        public static bool IsReady(string placementId)
        {
            return filled && !showing.Contains(placementId);
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady(placementId))
            {
                return;
            }
            showing.Add(placementId);
            Device.Post(() =>
            {
                showing.Remove(placementId);
                showOptions?.resultCallback?.Invoke(ShowResult.Finished);
            });
        }
    }
}
