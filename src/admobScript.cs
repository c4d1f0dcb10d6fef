/*
 * Wraps one Google Mobile Ads banner and one interstitial. crear builds both, attaches logging
 * handlers to their events, and starts loading each one with the same targeted request, and
 * Destruir releases both. The menu scripts create it with new, call crear in their Start and call
 * Destruir in their OnDestroy, so the ads live for as long as each menu screen. Every event
 * handler only prints a message, and none changes state or requests a new ad.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Holds one top banner and one interstitial. crear must run before Destruir, ShowBanner,
/// HideBanner or ShowInterstitial, since they use the ads without a null check.
/// </summary>
public class admobScript : MonoBehaviour
{
	public GameObject puntaje;
	/// <summary>
	/// Set by RequestBanner and read by Destruir, ShowBanner and HideBanner.
	/// </summary>
	private BannerView bannerView;
	/// <summary>
	/// Set by RequestInterstitial and read by Destruir and ShowInterstitial.
	/// </summary>
	private InterstitialAd interstitial;
	
	public void crear()
	{
		//PARA PUBLICACION
		RequestBanner(); 
		RequestInterstitial();
		
	}
	
	public void Destruir()
	{
		// Both objects are destroyed together, because crear always creates them together.
		bannerView.Destroy();
		interstitial.Destroy();
	}
	// Use this for initialization
	void Start() {}
	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// A failed load is only logged, so the banner stays empty and nothing here requests it
		// again.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		// The interstitial uses its own ad unit, separate from the banner's.
		string adUnitId1 = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId1);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// As with the banner, a failed load is only printed and is not retried.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
		
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Builds a fresh request for each call, with a keyword, gender and birthday targeting, a
		// child-directed flag set to false and one extra key-value pair.
		return new AdRequest.Builder()
			.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	public void ShowInterstitial()
	{
		// IsLoaded stays false until the interstitial has finished loading, and a call made
		// earlier only logs a message and does not queue the show.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else {
			print("Interstitial is not ready yet.");
		}
	}
	
	public void ShowBanner()
	{
		// This toggles whether the already loaded banner is visible, without requesting a new ad.
		bannerView.Show();
	}
	
	public void HideBanner()
	{
		bannerView.Hide();
	}
	
	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		
		print("HandleAdLoaded event received.");
		
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		
		// The message carries the reason the load failed, as reported by the ads SDK.
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
		
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		
		print("HandleAdClosed event received");
		
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
