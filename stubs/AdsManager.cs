// Stands in for the ad service, which can't be had here: it shows no ad and prints a line for
// each request.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();

	public void ShowInterstitail() {
		Debug.Log("AdsManager: interstitial ad requested (no ad shown)");
	}

	public void showUnityApplovinAdmob() {
		Debug.Log("AdsManager: ad requested (no ad shown)");
	}
}
