// Stand-in for the ad networks (Chartboost, AdMob, Unity Ads, HeyZap): on the object named
// AdsController, tagged AddController. Each request is logged; no ad network is called.
using UnityEngine;

public class AdsController : MonoBehaviour
{
	void Ask (string ad) { Debug.Log("Ads: " + ad); }
	public void ShowChartboost () { Ask("ShowChartboost"); }
	public void ShowAdmobeBanner () { Ask("ShowAdmobeBanner"); }
	public void ShowAdmobeIntertistial () { Ask("ShowAdmobeIntertistial"); }
	public void ShowUnity () { Ask("ShowUnity"); }
	public void ShowHeyZap () { Ask("ShowHeyZap"); }
	public void HideAdmobBanner () { Ask("HideAdmobBanner"); }
}
