// Plain stand-in for Google Mobile Ads: an interstitial loads at once; Show writes a line and
// counts one ad shown when one is loaded, which is then used up. No ad network is reached.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		public static int shown;
		private string adUnitId;
		private bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public void Show ()
		{
			if (!loaded) {
				return;
			}
			loaded = false;
			shown++;
			Host.Log ("Ad shown: " + adUnitId);
		}
	}
}
