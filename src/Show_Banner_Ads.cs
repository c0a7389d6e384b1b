/*
 * Creates a smart-sized banner at the top of the screen when the object starts, wires its load,
 * failure, open, close and leave events to handlers that only print to the log, and requests an ad
 * with fixed targeting. Hide_Banner hides it again, but bannerView is assigned only in
 * RequestBanner, so Start must have run first.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Show_Banner_Ads : MonoBehaviour {

	BannerView bannerView;
	//Main Function
	//============================================
	void Start(){
		RequestBanner();
		// Show follows LoadAd straight away, without waiting for the OnAdLoaded handler.
		bannerView.Show();
	}
	//Functions
	//=============================================
	void RequestBanner(){
		string adUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		bannerView = new BannerView(adUnit,
		                            AdSize.SmartBanner,
		                            AdPosition.Top);
		
		// Handlers are subscribed before LoadAd, so events raised by the load reach them.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		
		bannerView.LoadAd(createAdRequest());
	}
	//==============================================
	AdRequest createAdRequest(){
		
		
		
		// Each request registers the simulator as a test device and adds a keyword, a gender, a
		// child-directed flag set to false and a background color extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
				.Build();
	}
			
				
			//================================================
      public void Hide_Banner(){
        bannerView.Hide();
      }
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
}
