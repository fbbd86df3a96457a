// Stand-in for the AdMob ad plug-in (an ad service, not rebuilt): it fetches no ad, it only keeps
// whether the banner shows and prints a line when it is shown or hidden.
using UnityEngine;

public static class AdMobPlugin {
	public enum AdSize { SmartBanner }

	public static bool bannerShown;

	public static void CreateBannerView(string publisherId, AdSize adSize, bool positionAtTop){
	}
	public static void RequestBannerAd(bool isTesting){
	}
	public static void ShowBannerView(){
		bannerShown = true;
		Debug.Log("AdMob stand-in: banner shown");
	}
	public static void HideBannerView(){
		bannerShown = false;
		Debug.Log("AdMob stand-in: banner hidden");
	}
}
