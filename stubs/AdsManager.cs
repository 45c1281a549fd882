// Stand-in for the ad service: it shows no ad, and says in the player log what was asked.
using UnityEngine;

public static class AdsManager
{
	public static void ShowBanner () => Debug.Log ("AdsManager.ShowBanner");
	public static void ShowAdmobInterstitial () => Debug.Log ("AdsManager.ShowAdmobInterstitial");
}
