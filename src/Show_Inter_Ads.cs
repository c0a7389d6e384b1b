/*
 * Builds an interstitial ad with the Google Mobile Ads API and loads it once. Its lifecycle events
 * go to handlers that only print, and the request carries the same targeting as the banner script.
 * Other code decides when to call ShowInterstitial and Destroy_In_Ads. Both dereference the field
 * assigned in Start, so Start must have run before either is called.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Requests one interstitial at Start. ShowInterstitial shows it only once it has loaded, and
/// Destroy_In_Ads releases it.
/// </summary>
public class Show_Inter_Ads : MonoBehaviour {

	/// <summary>
	/// Holds the one interstitial requested in Start; nothing here reloads it after it is shown or
	/// destroyed.
	/// </summary>
	private InterstitialAd interstitial;//show ads
	//Main function
	//=====================================
	void Start () {
		RequestInterstitial ();//Show Ads
	}
	//=======================================
	private void RequestInterstitial(){
	
		
		
		string adUnitInter = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		interstitial = new InterstitialAd(adUnitInter);
		
		// The events are hooked up before LoadAd so the load outcome reaches
		// HandleInterstitialLoaded or HandleInterstitialFailedToLoad.
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(createAdRequest());
	}
	
	//==============================================
	AdRequest createAdRequest(){
		
		
		// Registers the simulator as a test device and adds the game keyword, a gender, a
		// child-directed flag of false and a background color extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
				.Build();
	}
			
	//==================================================
	public void ShowInterstitial(){
		// Calling this before the load finishes does nothing and does not queue a later show.
		if(interstitial.IsLoaded()){
			interstitial.Show();
		}
	}
	//============================================
	public void Destroy_In_Ads(){
		interstitial.Destroy();
	}
	#region Interstitial callback handlers
    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }
		//===================================================================
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's reason for the failure.
        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }
//=======================================================================
    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }
		//====================================================
    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }
//================================================
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }
		//==================================================================
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion
}
