// Stand-in for the Google Mobile Ads SDK; there is no ad network here. A load succeeds at once for any ad
// unit id that is not empty, and showing, hiding or destroying an ad prints what it does.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public readonly List<string> testDevices = new List<string>();
		public readonly List<string> keywords = new List<string>();
		public readonly Dictionary<string, string> extras = new Dictionary<string, string>();
		public Gender? gender;
		public bool? childDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.gender = gender; return this; }
			public Builder TagForChildDirectedTreatment(bool childDirected) { request.childDirected = childDirected; return this; }
			public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
			public AdRequest Build() => request;
		}
	}

	// What a banner and an interstitial share: the ad unit, the events the scripts attach, and the load.
	public class Ad
	{
		protected readonly string adUnitId;
		protected bool loaded;
#pragma warning disable CS0067 // no one opens, closes or leaves an ad here
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
#pragma warning restore CS0067
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
		public void Show() => Console.WriteLine("Banner ad shown: " + adUnitId);
		public void Hide() => Console.WriteLine("Banner ad hidden: " + adUnitId);
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		public bool IsLoaded() => loaded;
		public void Show() => Console.WriteLine("Interstitial ad shown: " + adUnitId);

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("Interstitial ad destroyed: " + adUnitId);
		}
	}
}
