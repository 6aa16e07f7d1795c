using System;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to handle the checkout process for a purchase.
	/// </summary>
	public interface IInAppPurchaseHandler
	{
		/// <summary>
		/// This will be fired any time a purchase completes.
		/// </summary>
		/// <param name="result">Object containing information about the completed transaction.</param>
		void OnInAppPurchaseFinished (IInAppPurchaseResult result);

		/// <summary>
		/// This is to give the user an opportunity to either accept or decline a certain product to be purchased.
		/// </summary>
		bool IsValidPurchase (string sku);

		/// <summary>
		/// Retrieves the Google Android public key.
		/// </summary>
		string AndroidPublicKey { get; }
	}

	/// <summary>
	/// This exposes methods to check the state of a transaction.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Tell Google Play that the transaction was successful.
		/// </summary>
		void FinishPurchase ();
	
		/// <summary>
		/// Retrieves the product ID/SKU of the result.
		/// </summary>
		string ProductId { get; }
	}
}
