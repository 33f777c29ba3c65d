/*
 * Wraps several ad networks behind one lazily created shared instance. InitializeAds caches a
 * Chartboost interstitial, then creates, loads and shows an AdMob top banner and loads an AdMob
 * interstitial; both AdMob steps read the ad unit fields, so those must be set first.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds
{
	static ShowAds instance;

	public int ShowAdCounter=0;

	public bool isFirstTime;

	public string lcAdmobBanner;
	public string lcAdmobIntstl;
	//FOR LEADBOLT ADS
	public string lcLbAlert;
	public string lcLbIntstl;

	/// <summary>
	/// Null until InitializeAdmobBanner runs, so VisibleAdmobBanner and HideAdmobBanner throw a
	/// NullReferenceException before that.
	/// </summary>
	BannerView banner;
	public InterstitialAd interstitial;

	private ShowAds() { }

	public static ShowAds Instance
	{
		get
		{
			if (instance == null)
				instance = new ShowAds();
			return instance;
		}
	}

	public void InitializeAds()
	{
		InitializeChartboost();
		InitializeAdmobBanner();
		InitializeAdmobInterstitial();
	}

	//UNITY VIDEO ADS
	public void ShowUnityAd()
	{
		// When no Unity ad is ready, nothing is shown and nothing retries.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}

	}

	//CHARTBOOST ADS
	public void InitializeChartboost()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public void ShowChartboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	//ADMOB ADS
	public void InitializeAdmobBanner()
	{
		banner = new BannerView(lcAdmobBanner, AdSize.SmartBanner, AdPosition.Top);

		AdRequest request = createAdRequest();
		banner.LoadAd(request);
		banner.Show();
	}

	public void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(lcAdmobIntstl);

		AdRequest request = createAdRequest();
		interstitial.LoadAd(request);
	}

	public void ShowAdmobInterstitial()
	{
		interstitial.Show();
	}

	AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	//BANNER
	public void VisibleAdmobBanner()
	{
		banner.Show();
	}

	public void HideAdmobBanner()
	{
		banner.Hide();
	}
	public void ShowLeadboltAlert()
	{
		// Both Leadbolt methods reuse the same static controller, reinitialising it with a
		// different section id before each load.
		AdController.initAdWithSectionId(lcLbAlert, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	public void ShowLeadboltInterstitial()
	{
		AdController.initAdWithSectionId(lcLbIntstl, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
}
