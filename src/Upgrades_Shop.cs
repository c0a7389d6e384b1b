/*
 * Runs an upgrade shop for four skills, kept by index in every UI array: 0 damage, 1 football, 2
 * big boom, 3 Sayia. Awake reads each level and the gold from PlayerPrefs, fills labels and next
 * costs from per-skill tables, then unlocks the affordable buttons. A purchase subtracts the cost,
 * raises the level, refreshes that skill's row, locks buttons now out of reach and enables Save.
 * Nothing reaches PlayerPrefs until SaveGame writes all five values.
 */
using UnityEngine;
using UnityEngine.UI;
public class Upgrades_Shop : MonoBehaviour {
	//Declare
	//======================
	public Image[] increase_Skill_Image;
	/// <summary>
	/// Button i buys skill i. Its enabled state, set by the Check methods, is the only thing
	/// keeping a purchase from paying a cost above the balance.
	/// </summary>
	public Button[] increase_Skill_Button;
	public Sprite lockSprite;
	public Sprite unLockSprite;

	public Text[] increase_Skill_Text;

	public Text[] next_Skill_text;
	public Text[] need_Gold_Text;
	/// <summary>
	/// Cost of the next level per skill. 999999 marks a maxed skill, and 0 is left for a skill
	/// whose level matches no case.
	/// </summary>
	int[] need_Gold_Value;


	public Text[] current_Level_Text;
	/// <summary>
	/// Levels as read from PlayerPrefs and raised by purchases; a missing key reads as 0.
	/// </summary>
	int current_Damage_Level;
	int current_FootBall_Level;
	int current_BigBoom_Level;
	int current_Sayia_Level;

	public Text totalGold;
	int totalGold_Value;

	public Button saveGameButton;
	public Image saveGameImage;
	public Sprite lockSave;
	public Sprite unLockSave;

    /// <summary>
    /// Must be on the same GameObject, since SaveGame plays it without a null check.
    /// </summary>
    AudioSource audi;
	//Main Functions
	//*****************************************************+
	void Awake(){
		
		// Allocated before the AddLevel calls, which write into it.
		need_Gold_Value = new int[4];		

			current_Damage_Level = PlayerPrefs.GetInt("DAMAGE");
			current_FootBall_Level = PlayerPrefs.GetInt("FOOTBALL_SKILL");
			current_BigBoom_Level = PlayerPrefs.GetInt("BIGBOOM_SKILL");
			current_Sayia_Level= PlayerPrefs.GetInt("SAIYA_SKILL");

			// These must run before the unlock check, which compares the gold with the costs they
			// set.
			AddLevel_Damage();
			AddLevel_FootBall();
			AddLevel_BigBoom();
			AddLevel_Sayia();

			// Shares the TOTALGOLD key with the video-ad reward code.
			totalGold_Value = PlayerPrefs.GetInt("TOTALGOLD");
			totalGold.text = string.Empty + totalGold_Value;

			// Only unlocks: a button whose cost is above the gold keeps the enabled state and
			// sprite it had in the scene.
			Check_UnLockButton_TotalGold();

            audi = GetComponent<AudioSource>();
	}

	//===================================================
	void AddLevel_Damage(){

		// Level n shows the current stat, the next step's gain and the price of level n+1; at 20
		// the labels read Max. Any other level, including 0 from a fresh save, hits default and
		// leaves the texts and cost untouched. The cost then stays 0, so the next purchase is free
		// and lands on level 1.
		switch (current_Damage_Level) {
		case 1:
			increase_Skill_Text[0].text = "40";
			next_Skill_text[0].text = "+ 5";
			need_Gold_Text[0].text = "50";
			need_Gold_Value[0] = 50;
			current_Level_Text[0].text = "Lvl +1";
			break;

		case 2:
			increase_Skill_Text[0].text = "45";
			next_Skill_text[0].text = "+ 7";
			need_Gold_Text[0].text = "100";	
			need_Gold_Value[0] = 100;
			current_Level_Text[0].text = "Lvl +2";
			break;

		case 3:
			increase_Skill_Text[0].text = "52";
			next_Skill_text[0].text = "+ 9";
			need_Gold_Text[0].text = "150";	
			need_Gold_Value[0] = 150;
			current_Level_Text[0].text = "Lvl +3";
			break;

		case 4:
			increase_Skill_Text[0].text = "61";
			next_Skill_text[0].text = "+ 11";
			need_Gold_Text[0].text = "200";	
			need_Gold_Value[0] = 200;
			current_Level_Text[0].text = "Lvl +4";
			break;

		case 5:
			increase_Skill_Text[0].text = "72";
			next_Skill_text[0].text = "+ 13";
			need_Gold_Text[0].text = "300";	
			need_Gold_Value[0] = 300;
			current_Level_Text[0].text = "Lvl +5";
			break;

		case 6:
			increase_Skill_Text[0].text = "85";
			next_Skill_text[0].text = "+ 15";
			need_Gold_Text[0].text = "400";		
			need_Gold_Value[0] = 400;
			current_Level_Text[0].text = "Lvl +6";
			break;

		case 7:
			increase_Skill_Text[0].text = "100";
			next_Skill_text[0].text = "+ 20";
			need_Gold_Text[0].text = "500";	
			need_Gold_Value[0] = 500;
			current_Level_Text[0].text = "Lvl +7";
			break;

		case 8:
			increase_Skill_Text[0].text = "120";
			next_Skill_text[0].text = "+ 25";
			need_Gold_Text[0].text = "600";	
			need_Gold_Value[0] = 600;
			current_Level_Text[0].text = "Lvl +8";
			break;

		case 9:
			increase_Skill_Text[0].text = "145";
			next_Skill_text[0].text = "+ 30";
			need_Gold_Text[0].text = "700";	
			need_Gold_Value[0] = 700;
			current_Level_Text[0].text = "Lvl +9";
			break;

		case 10:
			increase_Skill_Text[0].text = "175";
			next_Skill_text[0].text = "+ 35";
			need_Gold_Text[0].text = "900";			
			need_Gold_Value[0] = 900;
			current_Level_Text[0].text = "Lvl +10";
			break;
		case 11:
			increase_Skill_Text[0].text = "210";
			next_Skill_text[0].text = "+ 40";
			need_Gold_Text[0].text = "1100";	
			need_Gold_Value[0] = 1100;
			current_Level_Text[0].text = "Lvl +11";
			break;

		case 12:
			increase_Skill_Text[0].text = "250";
			next_Skill_text[0].text = "+ 45";
			need_Gold_Text[0].text = "1300";	
			need_Gold_Value[0] = 1300;
			current_Level_Text[0].text = "Lvl +12";
			break;

		case 13:
			increase_Skill_Text[0].text = "295";
			next_Skill_text[0].text = "+ 50";
			need_Gold_Text[0].text = "1500";	
			need_Gold_Value[0] = 1500;
			current_Level_Text[0].text = "Lvl +13";
			break;

		case 14:
			increase_Skill_Text[0].text = "345";
			next_Skill_text[0].text = "+ 55";
			need_Gold_Text[0].text = "1700";	
			need_Gold_Value[0] = 1700;
			current_Level_Text[0].text = "Lvl +14";
			break;

		case 15:
			increase_Skill_Text[0].text = "400";
			next_Skill_text[0].text = "+ 60";
			need_Gold_Text[0].text = "2100";		
			need_Gold_Value[0] = 2100;
			current_Level_Text[0].text = "Lvl +15";
			break;

		case 16:
			increase_Skill_Text[0].text = "460";
			next_Skill_text[0].text = "+ 70";
			need_Gold_Text[0].text = "2500";	
			need_Gold_Value[0] = 2500;
			current_Level_Text[0].text = "Lvl +16";
			break;

		case 17:
			increase_Skill_Text[0].text = "530";
			next_Skill_text[0].text = "+ 80";
			need_Gold_Text[0].text = "2900";	
			need_Gold_Value[0] = 2900;
			current_Level_Text[0].text = "Lvl +17";
			break;

		case 18:
			increase_Skill_Text[0].text = "610";
			next_Skill_text[0].text = "+ 90";
			need_Gold_Text[0].text = "3400";	
			need_Gold_Value[0] = 3400;
			current_Level_Text[0].text = "Lvl +18";
			break;

		case 19:
			increase_Skill_Text[0].text = "700";
			next_Skill_text[0].text = "+ 100";
			need_Gold_Text[0].text = "4000";			
			need_Gold_Value[0] = 4000;
			current_Level_Text[0].text = "Lvl +19";
			break;

		case 20:
			increase_Skill_Text[0].text = "800";
			next_Skill_text[0].text = "Max";
			need_Gold_Text[0].text = "Max";			
			// Far above every other cost here, so the lock check disables the button unless the
			// balance reaches 999999.
			need_Gold_Value[0] = 999999;
			current_Level_Text[0].text = "Lvl +20";
			break;

		default:
			break;
		}

	}
	//==================================================+
	void AddLevel_FootBall(){
		
		// Same table shape as damage but with only five levels and multiplier labels; level 5 is
		// the cap.
		switch (current_FootBall_Level) {
		case 1:
			increase_Skill_Text[1].text = "X 3";
			next_Skill_text[1].text = "X 4";
			need_Gold_Text[1].text = "700";
			need_Gold_Value[1] = 700;
			current_Level_Text[1].text = "Lvl +1";
			break;

		case 2:
			increase_Skill_Text[1].text = "X 4";
			next_Skill_text[1].text = "X 5";
			need_Gold_Text[1].text = "1500";		
			need_Gold_Value[1] = 1500;
			current_Level_Text[1].text = "Lvl +2";
			break;

		case 3:
			increase_Skill_Text[1].text = "X 5";
			next_Skill_text[1].text = "X 6";
			need_Gold_Text[1].text = "2500";		
			need_Gold_Value[1] = 2500;
			current_Level_Text[1].text = "Lvl +3";
			break;

		case 4:
			increase_Skill_Text[1].text = "X 6";
			next_Skill_text[1].text = "X 8";
			need_Gold_Text[1].text = "4000";			
			need_Gold_Value[1] = 4000;
			current_Level_Text[1].text = "Lvl +4";
			break;

		case 5:
			increase_Skill_Text[1].text = "X 8";
			next_Skill_text[1].text = "Max";
			need_Gold_Text[1].text = "Max";		
			need_Gold_Value[1] = 999999;
			current_Level_Text[1].text = "Lvl +5";
			break;
			
		default:
			break;
		}
		
	}
	//===============================================
	void AddLevel_BigBoom(){
		
		// Five levels like the football table, with higher prices: 3000 for level 2 up to 15000
		// for level 5.
		switch (current_BigBoom_Level) {
		case 1:
			increase_Skill_Text[2].text = "X 8";
			next_Skill_text[2].text = "X 10";
			need_Gold_Text[2].text = "3000";
			need_Gold_Value[2] = 3000;
			current_Level_Text[2].text = "Lvl +1";
			break;
			
		case 2:
			increase_Skill_Text[2].text = "X 10";
			next_Skill_text[2].text = "X 12";
			need_Gold_Text[2].text = "5000";	
			need_Gold_Value[2] = 5000;
			current_Level_Text[2].text = "Lvl +2";
			break;
			
		case 3:
			increase_Skill_Text[2].text = "X 12";
			next_Skill_text[2].text = "X 15";
			need_Gold_Text[2].text = "9000";			
			need_Gold_Value[2] = 9000;
			current_Level_Text[2].text = "Lvl +3";
			break;
			
		case 4:
			increase_Skill_Text[2].text = "X 15";
			next_Skill_text[2].text = "X 20";
			need_Gold_Text[2].text = "15000";		
			need_Gold_Value[2] = 15000;
			current_Level_Text[2].text = "Lvl +4";
			break;
			
		case 5:
			increase_Skill_Text[2].text = "X 20";
			next_Skill_text[2].text = "Max";
			need_Gold_Text[2].text = "Max";			
			need_Gold_Value[2] = 999999;
			current_Level_Text[2].text = "Lvl +5";
			break;
			
		default:
			break;
		}
		
	}
	//===============================================
	void AddLevel_Sayia()
    {
		
		// Five levels; prices run 1500, 3000, 5000, 8000, then the cap at level 5.
		switch (current_Sayia_Level) {
		case 1:
            increase_Skill_Text[3].text = "X 4";
            next_Skill_text[3].text = "X 5";
			need_Gold_Text[3].text = "1500";
			need_Gold_Value[3] = 1500;
			current_Level_Text[3].text = "Lvl +1";
			break;
			
		case 2:
            increase_Skill_Text[3].text = "X 5";
            next_Skill_text[3].text = "X 7";
			need_Gold_Text[3].text = "3000";		
			need_Gold_Value[3] = 3000;
			current_Level_Text[3].text = "Lvl +2";
			break;
			
		case 3:
            increase_Skill_Text[3].text = "X 7";
            next_Skill_text[3].text = "X 9";
			need_Gold_Text[3].text = "5000";	
			need_Gold_Value[3] = 5000;
			current_Level_Text[3].text = "Lvl +3";
			break;
			
		case 4:
            increase_Skill_Text[3].text = "X 9";
            next_Skill_text[3].text = "X 12";
			need_Gold_Text[3].text = "8000";		
			need_Gold_Value[3] = 8000;
			current_Level_Text[3].text = "Lvl +4";
			break;
			
		case 5:
            increase_Skill_Text[3].text = "X 12";
			next_Skill_text[3].text = "Max";
			need_Gold_Text[3].text = "Max";		
			need_Gold_Value[3] = 999999;
			current_Level_Text[3].text = "Lvl +5";
			break;
			
		default:
			break;
		}
        
	}
	//Add Skills
	//***********************************************
	public void Damage(){
		// There is no balance check here; this relies on the button having been locked when the
		// cost exceeds the gold. With 1000 gold at level 3, the cost of 150 leaves 850, the level
		// becomes 4 and the next cost shows 200.
		totalGold_Value = totalGold_Value - need_Gold_Value[0];
		totalGold.text = string.Empty + totalGold_Value;
		current_Damage_Level = current_Damage_Level + 1;
		// Refreshing the row first puts the new cost in need_Gold_Value, so the lock check below
		// sees it.
		AddLevel_Damage();

			// Gold only falls in this shop, so only locking is needed. At 850 gold, a football
			// cost of 700 stays open and a big boom cost of 3000 gets locked.
			Check_LockButton_TotalGold();
		AddSaveGame();
	}
	//============================================
	public void FootBall_Skill (){
		
		// Same steps as Damage, for index 1.
		totalGold_Value = totalGold_Value - need_Gold_Value[1];
		totalGold.text = string.Empty + totalGold_Value;
		current_FootBall_Level = current_FootBall_Level + 1;
		AddLevel_FootBall();

		Check_LockButton_TotalGold();
		AddSaveGame();
	}
	//=============================================
	public void BigBoom_Skill (){
		// Same steps, for index 2.
		totalGold_Value = totalGold_Value - 		need_Gold_Value[2];
		totalGold.text = string.Empty + totalGold_Value;
		current_BigBoom_Level = current_BigBoom_Level + 1;
		AddLevel_BigBoom();

		Check_LockButton_TotalGold();
		AddSaveGame();
	}
	//=================================================
	public void Sayia_Skill (){
		// Same steps, for index 3.
		totalGold_Value = totalGold_Value - need_Gold_Value[3];
		totalGold.text = string.Empty + totalGold_Value;
		current_Sayia_Level = current_Sayia_Level + 1;
		AddLevel_Sayia();
		Check_LockButton_TotalGold();
		AddSaveGame();
	}
	//Save Game
	//*****************************************************
	//Save Game
	void AddSaveGame(){
		// Marks unsaved changes: the save button is enabled only after a purchase and disabled
		// again by SaveGame.
		saveGameButton.enabled = true;
		saveGameImage.sprite = unLockSave;
	}
	public void SaveGame(){
		
		// The button stays locked until the next purchase calls AddSaveGame.
		saveGameButton.enabled = false;
		saveGameImage.sprite = lockSave;
		
		// Writes all four levels and the gold together. Leaving the scene without this drops every
		// purchase made since Awake, because Awake reloads from these keys.
		PlayerPrefs.SetInt("DAMAGE" , current_Damage_Level);
		PlayerPrefs.SetInt("FOOTBALL_SKILL" , current_FootBall_Level);
		PlayerPrefs.SetInt("BIGBOOM_SKILL" , current_BigBoom_Level);
		PlayerPrefs.SetInt("SAIYA_SKILL" , current_Sayia_Level);
		PlayerPrefs.SetInt("TOTALGOLD" , totalGold_Value);
		// Save flushes PlayerPrefs to disk now rather than waiting for the application to quit.
		PlayerPrefs.Save ();

        audi.Play();
	}
	
	//Check Gold To Unlock - Lock
	//********************************************
	//Lock
	void Check_LockButton_TotalGold(){
		// Loops over exactly four skills, matching need_Gold_Value; each array needs at least four
		// entries.
		for(int i = 0; i < 4; i ++){
			// Strictly less: with 700 gold and a 700 cost, the button stays as it was.
			if(totalGold_Value < need_Gold_Value[i]){
				increase_Skill_Button[i].enabled = false;
				increase_Skill_Image[i].sprite = lockSprite;
			}
		}
	}
	//UnLock
	void Check_UnLockButton_TotalGold(){
		for(int i = 0; i < 4; i ++){
			// Greater or equal, the mirror of the lock test, so a balance equal to the cost
			// unlocks. A 0 cost from an unmatched level unlocks whenever the gold is at least 0.
			if(totalGold_Value >= need_Gold_Value[i]){
				increase_Skill_Button[i].enabled = true;
				increase_Skill_Image[i].sprite = unLockSprite;
			}
		}
	}
		
}
