using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Show_Video_Ads : MonoBehaviour {

	//Declare
	//============================
	public string gameID;

	public Button freeGold_Button;
	public Image freeGold_Image;
	public Text  freeGold_Text;

	int totalGold_Value;
	public Text totalGold_Text;

	//Main Functions
	//kiem tra va gan gia tri gold choi
	//=========================
	void Awake(){
		// Initialize has to run before IsReady and Show.
		Advertisement.Initialize (gameID);
		totalGold_Value = PlayerPrefs.GetInt ("TOTALGOLD");
	}
	//Functions

	//show ads video
	//================================
	public void ShowAd(string zone = ""){

		// An empty zone becomes null so Unity Ads uses its default placement.
		if (String.Equals (zone, string.Empty)) {
			zone = null;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;

		if (Advertisement.IsReady (zone)) {
			// The free-gold control is hidden so it cannot be pressed again while the ad plays.
			freeGold_Button.enabled = false;
			freeGold_Image.enabled = false;
			freeGold_Text.enabled = false;
			Advertisement.Show (zone, options);
		}


	}
	//================================
	void AdCallbackHandler(ShowResult result){

		switch (result) {
			
		case ShowResult.Finished :
			// Each finished video adds 300 to the saved gold, which the shop may have spent since
			// Awake, so 1200 becomes 1500, and the total is saved at once.
			totalGold_Value = PlayerPrefs.GetInt ("TOTALGOLD") + 300;
			totalGold_Text.text = string.Empty + totalGold_Value;

			PlayerPrefs.SetInt ("TOTALGOLD", totalGold_Value);
			PlayerPrefs.Save ();
			break;

		case ShowResult.Skipped:
			break;

		case ShowResult.Failed:
			freeGold_Button.enabled = false;
			freeGold_Image.enabled = false;
			freeGold_Text.enabled = false;
			break;
			
		}



	}
}
