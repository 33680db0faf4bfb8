using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Starts the ad networks and shows their ads; made in the Splash scene and kept across scene loads.
/// </summary>
public class AdManager : MonoBehaviour {

	public static AdManager instence;

	InterstitialAd interstitial;

	void Awake()
	{
		instence = this;
		DontDestroyOnLoad(gameObject);
	}

	public void InitialAds()
	{
		MobileAds.Initialize();
		interstitial = new InterstitialAd();
		Advertisement.Initialize();
		Chartboost.Initialize();
	}

	public void ShowInterstitial()
	{
		interstitial.Show();
	}

	public void ShowUnityAd()
	{
		Advertisement.Show();
	}

	public void ShowChartBoost()
	{
		Chartboost.ShowInterstitial();
	}
}
