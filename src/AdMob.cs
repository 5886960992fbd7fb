/*
 * Keeps one interstitial ad loading in the background: Start registers this component in Global
 * and loads the first ad, and each Show requests a replacement straight away.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour
{
	public static string admobId = "ca-app-pub-0000000000000000/0000000000";
	private static InterstitialAd interstitial;

	void Start ()
	{
		Global.admob = this;
		Reset ();
	}

	public void Show ()
	{
		interstitial.Show ();
		Reset ();
	}

	public void Reset ()
	{
		interstitial = new InterstitialAd (admobId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}
}
