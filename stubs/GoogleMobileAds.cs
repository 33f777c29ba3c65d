// Stand-in for the Google Mobile Ads plug-in: no ad service is reached; each ad shown or hidden
// prints a line, and an interstitial shows only once loaded.
using System;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { }

		public void Show() => Console.WriteLine("ad: banner shown");

		public void Hide() => Console.WriteLine("ad: banner hidden");
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) => loaded = true;

		public void Show() {
			if (loaded) Console.WriteLine("ad: AdMob interstitial shown");
		}
	}
}
