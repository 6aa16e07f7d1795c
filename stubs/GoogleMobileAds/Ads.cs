// Stand-in for the mobile-ads plugin's ad classes: no network, it prints what a user would see.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("Banner");
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		private string name;

		private AdSize(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public class AdRequest
	{
		private List<string> testDevices = new List<string>();

		public class Builder
		{
			private AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() { return request; }
		}
	}

	public class BannerView
	{
		private string adUnitId;
		private AdSize adSize;
		private AdPosition position;
		private bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			shown = true;
			Console.WriteLine("banner " + adUnitId + " shown: " + adSize + " at " + position);
		}

		public void Hide()
		{
			if (shown) {
				Console.WriteLine("banner " + adUnitId + " hidden");
			}
			shown = false;
		}

		public void Destroy()
		{
			shown = false;
			Console.WriteLine("banner " + adUnitId + " destroyed");
		}
	}

	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		/// <summary>
		/// Loaded at once here, so IsLoaded is true right after LoadAd, where the plugin loads
		/// asynchronously and reports it only once the load finishes.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded() { return loaded; }

		// The stand-in's user closes the ad at once.
		public void Show()
		{
			Console.WriteLine("interstitial " + adUnitId + " shown");
			Console.WriteLine("interstitial " + adUnitId + " closed");
			if (AdClosed != null) {
				AdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("interstitial " + adUnitId + " destroyed");
		}
	}
}
