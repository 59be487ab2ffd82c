/*
 * Starts the Heyzap SDK, finds the AdMob banner and interstitial components on named scene
 * objects, and hides the banner at startup; private methods then show either ad type or toggle the
 * banner.
 */
using UnityEngine;

public class OurAdController : MonoBehaviour {

	AdmobVNTIS banner;
	AdmobVNTIS_Interstitial AdmobInter;


	void Start() {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        // Find returns null when no active object has this name, so that object must be in the
        // scene before Start runs.
        banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
		AdmobInter = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");

		banner.hideBanner ();
	}

	private void ShowHeyZap(){
		HZInterstitialAd.show ("default");
	}

	private void HideAdmobBanner(){
		banner.hideBanner ();
	}

	private void ShowAdmobBanner(){
		banner.showBanner ();
	}

	private void ShowAdmobInter(){
		AdmobInter.showInterstitial ();
	}
	
}
