// Stand-ins for the Heyzap and AdmobVNTIS ad plug-ins (ad services, not rebuilt): each call prints
// what the ad would do on the host's output. No network.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Host.Output("ad Heyzap started"); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Host.Output("ad Heyzap interstitial shown"); }
}

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner() { Host.Output("ad Admob banner shown"); }
	public void hideBanner() { Host.Output("ad Admob banner hidden"); }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial() { Host.Output("ad Admob interstitial shown"); }
}
