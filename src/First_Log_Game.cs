/*
 * On the first run, while the FIRST_LOG_GAME flag is still zero or unset, seeds the saved level,
 * damage and skill levels at 1 and gold at 50, then sets the flag and saves.
 */
using UnityEngine;

public class First_Log_Game : MonoBehaviour {
	// Push Value to Checking FirstLogin Game.
	private int first_Login_Game;
	void Awake(){
		first_Login_Game = PlayerPrefs.GetInt("FIRST_LOG_GAME");
		if(first_Login_Game <= 0){
			// Add Value Numbers
			PlayerPrefs.SetInt("LEVELS", 1);
			PlayerPrefs.SetInt("DAMAGE", 1);
			PlayerPrefs.SetInt("FOOTBALL_SKILL", 1);
			PlayerPrefs.SetInt("BIGBOOM_SKILL", 1);
			PlayerPrefs.SetInt("SAIYA_SKILL", 1);
			PlayerPrefs.SetInt("TOTALGOLD", 50);
			first_Login_Game = 1;
			PlayerPrefs.SetInt("FIRST_LOG_GAME", first_Login_Game);
			PlayerPrefs.Save();
		}
	}
}
