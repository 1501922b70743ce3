/*
 * Java class names used to find Unity's activity, build the plugin object and implement its
 * listener.
 */
namespace BelvoNia
{
	internal class MzGameCenterUtils
	{
		public const string MzGameCenterClassName  = "com.alvalor.gamecenter.untiy.sdk.MzGameCenter";
        public const string MzGameCenterUnityListenerClassName = "com.alvalor.gamecenter.untiy.sdk.MzGameCenterUnityListener";
		public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
	}
}
