/*
 * Java class names that the ad clients pass to AndroidJavaClass, AndroidJavaObject and the
 * AndroidJavaProxy base constructors. There is one ad object class and one listener interface per
 * format, plus Unity's player class for reaching the current activity. A wrong name fails only at
 * runtime, when the Java class cannot be found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace CyteRex.Common
{
	internal class MzUtils
	{
		public const string AdListenerClassName  = "com.shenqi.video.AdBannerListener";
		/// <summary>
		/// Each ad class is constructed with the activity and a listener proxy, so its Java
		/// constructor must accept those two arguments.
		/// </summary>
		public const string BannerViewClassName  = "com.alvalor.unity.ads.MzBannerAd";
		public const string InterstitialClassName = "com.alvalor.unity.ads.MzInterstitialAd";
		public const string RewardedVideoClassName = "com.alvalor.unity.ads.MzRewardedVideoAd";
		public const string FullScreenClassName = "com.alvalor.unity.ads.MzFullScreenAd";
		/// <summary>
		/// The listener names must match the Java interfaces each proxy implements, or Java's
		/// callbacks cannot reach the C# methods.
		/// </summary>
		public const string AlvalorBannerAdListenerClassName = "com.alvalor.unity.ads.MzBannerAdListener";
		public const string AlvalorInterstitialAdListenerClassName = "com.alvalor.unity.ads.MzInterstitialAdListener";
		public const string AlvalorRewardedVideoAdListenerClassName = "com.alvalor.unity.ads.MzRewardedVideoAdListener";
		public const string AlvalorFullScreenAdListenerClassName = "com.alvalor.unity.ads.MzFullScreenAdListener";
		/// <summary>
		/// Its static currentActivity field supplies the activity that every ad object is built
		/// with.
		/// </summary>
		public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
	    public const string BundleClassName        = "android.os.Bundle";
	    public const string DateClassName          = "java.util.Date";
	}
}
