/*
 * Declares the interstitial client operations: create, load, check readiness, show and destroy. A
 * listener interface carries in-app purchase results and SKU checks back from the client.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

		void SetInAppPurchaseParams (IInAppPurchaseListener listener, string androidPublicKey);
    }

	internal interface IInAppPurchaseListener
	{
		void FireOnInAppPurchaseFinished (IInAppPurchaseResult result);
		bool FireIsValidPurchase (string sku);
	}
}
