/*
 * Scene-navigation and link-opening handlers for UI buttons, each loading a named scene, reloading
 * the current one or opening a web page.
 */
using UnityEngine;

public class UIButton : MonoBehaviour {

	//Functions
	//===================================
	void Awake(){
		// timeScale is global and survives scene loads, so a pause left at 0 by a previous scene
		// is cleared here.
		Time.timeScale = 1f;
	}
	//===================================
	public void PlayAgain () {
		Application.LoadLevel(Application.loadedLevel);
	}

	//==================================
	public void ReturnHome(){//Main Scenes Game
		Application.LoadLevel("Menu");
	}

	//=================================
	public void Shop_Game(){
		Application.LoadLevel ("Shop");
	}
	//==================================
	public void Google(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	//================================
	public void FaceBook(){//face book
		Application.OpenURL("https://www.facebook.com");
	}
	//=====================================
    public void Load_Level_Game(){
        Application.LoadLevel("Level");
    }
}
