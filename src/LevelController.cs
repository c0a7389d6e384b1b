/*
 * Shows a level-select button as unlocked or locked from the saved "LEVELS" progress. A click
 * stores the level in a static field, which outlives the scene change, and loads "Play"
 * asynchronously behind a loading object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class LevelController : MonoBehaviour {
	//Gui
	public static int this_Level;

	public int level;
	public Button thisButton;
	public Sprite unLockSprite;
	public Sprite lockSprite;
	public GameObject levelLoadScene;

	Image thisImage;


	//Main Functions
	//====================
	void Awake(){

		thisImage = GetComponent<Image>();
		int currentLevels = PlayerPrefs.GetInt("LEVELS");
		
			// With no saved key, GetInt gives 0. At LEVELS 3, levels 1 to 3 unlock and level 4
			// locks.
			if(currentLevels>=level){
				thisImage.sprite = unLockSprite;
				thisButton.enabled = true;
			}
				if(currentLevels<level){
					thisImage.sprite = lockSprite;
					thisButton.enabled = false;
				}
	}
	//Functions
	//===================
	public void OnClickButton(){
		this_Level = level;

		StartCoroutine (LevelLoad());
	}
	
	IEnumerator LevelLoad(){
		levelLoadScene.SetActive(true);
		AsyncOperation operation = Application.LoadLevelAsync ("Play");
		while(!operation.isDone){
			yield return null;
		}
	}
}
