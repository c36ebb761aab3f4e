using System;
using UnityEngine;

using GoogleMobileAds.Api;

/// <summary>
/// Shows a top banner as soon as this object starts; HideBanner is the only way the menu takes it
/// down.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	
	private BannerView bannerView;

	// Use this for initialization
	void Start () {
		string ad_unit_id = "YOUR_AD_UNIT_ID";
		bannerView = new BannerView (ad_unit_id, AdSize.Banner, AdPosition.Top);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// Handlers are attached before LoadAd below, so the load result events are not missed.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Test ad request with test devices.
		RequestBanner ();
		ShowBanner ();
	}

	private void RequestBanner() {
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1989, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
		bannerView.LoadAd(request);
	}



	private void ShowBanner() {
		bannerView.Show();
	}

	/// <summary>
	/// Private, but reached by name through SendMessage from the main menu's play button, so
	/// renaming it breaks that call without a compile error.
	/// </summary>
	private void HideBanner() {
		bannerView.Hide();
	}

	// Releases this visit's native banner when the scene is left.
	void OnDestroy () {
		bannerView.Destroy ();
	}

	// Handler for the AdLoaded event.
	public void HandleAdLoaded() {
		print("HandleAdLoaded event received.");
	}
	
	// Handler for the AdFailedToLoad event.
	public void HandleAdFailedToLoad(string message) {
		print("HandleFailedToReceiveAd event received with message: "
		          + message);
	}
	
	// Handler for the AdOpened event.
	public void HandleAdOpened() {
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing () {
		print("HandleAdClosing event received");
	}
	
	// Handler for the AdClosed event.
	public void HandleAdClosed() {
		print("HandleAdClosed event received");
	}
	
	// Handler for the AdLeftApplication event.
	public void HandleAdLeftApplication() {
		print("HandleAdLeftApplication event received");
	}


}
