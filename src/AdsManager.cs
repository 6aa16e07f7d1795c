/*
 * Keeps one persistent AdMob object that owns two banner views and reloads them on request. Awake
 * lets only the first instance survive scene loads. Start creates both banners, and the Show and
 * Hide methods use the fields it sets. Each Show call destroys the current banner, creates a
 * replacement with the same size and position, and loads a new request tagged with test devices;
 * each Hide call only hides the current banner.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type) {}
}

public class AdsManager : MonoBehaviour 
{
	/// <summary>
	/// Set by the first instance to wake; later copies destroy themselves, so this points at the
	/// surviving object.
	/// </summary>
	public static AdsManager manager;

	private BannerView bannerViewM;
	private BannerView bannerViewP;
	private BannerView bannerViewC;
	/// <summary>
	/// Shared by both Show methods; each call overwrites it with a newly built request.
	/// </summary>
	private AdRequest request;



	void Awake(){
		if (manager == null) {               
			DontDestroyOnLoad (gameObject);
			manager = this;  
		} else if (manager != this) {
			Destroy (gameObject);
		}
	}



	// Use this for initialization
	void Start () 
	{
		bannerViewM = new BannerView("YOUR_MAIN_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
		bannerViewP = new BannerView("YOUR_PLAY_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.BottomLeft);
	}

	public void ShowMBanner(){
		// Destroy is wrapped so a failure there never stops the fresh banner below from being
		// created.
		try {
			bannerViewM.Destroy();
		} catch {}
		bannerViewM = new BannerView("YOUR_MAIN_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
		request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice ("YOUR_TEST_DEVICE_ID")
				.Build(); 
		bannerViewM.LoadAd(request);
	}
	public void HideMBanner(){
		bannerViewM.Hide ();
	}


	/// <summary>
	/// Same destroy, recreate and load steps as ShowMBanner, applied to the smaller banner at the
	/// lower left.
	/// </summary>
	public void ShowPBanner(){
		try {
			bannerViewP.Destroy();
		} catch {}
		bannerViewP = new BannerView("YOUR_PLAY_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.BottomLeft);
		request = new AdRequest.Builder()
				.AddTestDevice("SIMULATOR")
				.AddTestDevice ("YOUR_TEST_DEVICE_ID")
				.Build();    
		bannerViewP.LoadAd(request);
	}
	public void HidePBanner(){
		bannerViewP.Hide ();
	}
}
