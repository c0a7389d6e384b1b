/*
 * Runs one timed boss fight. Awake spawns the boss for the selected level, and Update mirrors the
 * boss's static health into the UI while counting a 60-second timer down. The round ends either on
 * timeout, which shows the game-over screen 2 seconds later, or when boss health reaches zero,
 * which calls the boss's WinGame; CheckWin is public, is not called here, and shows the win
 * screen. Gold from hits builds up over the round and is added to the saved TOTALGOLD at either
 * end. isLost_Win latches the outcome and is also read by PlayerController to block input.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameController : MonoBehaviour {
	public Canvas uiCanvas;
	public Canvas pauseConvas;
	public Canvas gameoverCanvas;
	public Canvas levelCompoleteCanvas;
	public Text timerText;
	private int timer;
	private float Redu_Time;
	private GameObject bossObject;
	private BossController bossCon;
	// HEATLH BOSS TEXT HERE
	public Text textHealth;
	public Slider slider_BossHealth;
	private int currentBossHealth;
	// GET 2 TEXT FOR TOTALGOLD SCORE & GET AWARDS IN WIN GAME HERE
	public Text[] earnGold;
	public Text[] totalGoldText;
	private int currentGold;
	private int totalGold;
	// GET 3 STARS HERE
	public Image[] stars;
	public Text goldStarts_Text;
	private int scoreStars;
	private int goldAwards;
	/// <summary>
	/// Set once the round is decided; from then on Update returns early and PauseGame does nothing.
	/// </summary>
	public bool isLost_Win;
	private int currentLevel;
	// CREATE AUDIOSOURCE 
	private AudioSource audi;
	public AudioClip[] audioClips;
	public SpriteRenderer thisBackGround;
	public Sprite[] backGround;
	// CREATE OBJECT ADS INTER & VIDEO
	private int random_Show_Ads;
	public GameObject[] bossGameObject;
	public Transform posSpawnBoss;
	// CREATE INTERVIDEO
	private Show_Inter_Ads inter_Ads;
	void Awake(){
		Camera.main.aspect = 1.6666666f;
		// Both end screens and the pause screen set timeScale to 0, and that global value outlives
		// a scene reload.
		Time.timeScale = 1;
		//GET INTER_VID SCRIPT HERE
		audi = GetComponent<AudioSource>();
		inter_Ads = GetComponent<Show_Inter_Ads>();
		// AddBoss_Level runs first so bossCon is set before any Update; the round starts at 60
		// seconds with one star.
		AddBoss_Level ();scoreStars = 1;goldAwards = 0;currentGold = 0;totalGold = 0;timer = 60;Redu_Time = 0f;isLost_Win = false;timerText.text = "" + timer;random_Show_Ads = 0;				
	}
	// Use this for initialization
	void Start () { slider_BossHealth.maxValue = BossController.bossHealth; }	
	public void Add_Gold_Per_Hit(int a){
		audi.clip = audioClips[0];audi.Play();currentGold = currentGold + a;
	}	
	// Update is called once per frame
	void Update () {
		if(isLost_Win){return;}
		currentBossHealth = BossController.bossHealth;
		if(currentBossHealth <= 0){currentBossHealth = 0;}
		textHealth.text = "" + currentBossHealth;slider_BossHealth.value = currentBossHealth;
		// Ticks the timer once per full second of scaled time and discards the remainder on reset;
		// while timeScale is 0 nothing builds up, so pausing stops the clock.
		Redu_Time += Time.deltaTime;
		if(Redu_Time >= 1){
			timer = timer - 1;Redu_Time = 0;
			if(timer > 0){timerText.text = "" + timer;}
			if(timer <= 0){timerText.text = "0";}
		}
		earnGold[0].text = "" + currentGold;
		// Timeout is tested before the win, so if both happen in the same frame the latch is
		// already set and the round counts as lost; CheckLost then waits 2 seconds of scaled time.
		if(timer <= 0 && !isLost_Win){
			isLost_Win = true;Invoke("CheckLost", 2f);
		}
		if(currentBossHealth <= 0 && !isLost_Win && timer >= 0){
			audi.clip = audioClips[1];audi.Play();
			bossCon.WinGame();isLost_Win = true;
		}
	}			
	private void CheckLost(){
		// Banks the round's gold with no star multiplier, e.g. 120 collected onto 300 saved gives
		// 420. It also sets random_Show_Ads to 2 so that Destroy_Ads will release this
		// interstitial.
		uiCanvas.enabled = false;gameoverCanvas.enabled = true;Time.timeScale = 0;
		totalGold = PlayerPrefs.GetInt("TOTALGOLD");totalGold = totalGold + currentGold;
		PlayerPrefs.SetInt("TOTALGOLD", totalGold);earnGold[1].text = "" + currentGold;
		totalGoldText[0].text = "" + totalGold;random_Show_Ads = 2;Add_Show_Ads();
	}
	public void CheckWin(){
		uiCanvas.enabled = false;levelCompoleteCanvas.enabled = true;Time.timeScale = 0;
		Check_Stars_Game();
		// Boss gold is added before the multiplier: 150 from hits plus 50 boss gold with 2 stars
		// banks 400, while earnGold[2] shows the unmultiplied 200. Stars must be scored first.
		currentGold = currentGold + BossController.bossGold;goldAwards = currentGold * scoreStars;goldStarts_Text.text = "" + goldAwards;
		totalGold = PlayerPrefs.GetInt("TOTALGOLD");totalGold = totalGold + goldAwards;
		PlayerPrefs.SetInt("TOTALGOLD", totalGold);
		earnGold[2].text = "" + currentGold;
		totalGoldText[1].text = "" + totalGold;
		int level = PlayerPrefs.GetInt("LEVELS");
		// Unlocks the next level only when the one just won is the highest unlocked: winning level
		// 5 with LEVELS 5 stores 6, while replaying level 3 changes nothing.
		if(currentLevel >= level){currentLevel = currentLevel + 1;PlayerPrefs.SetInt("LEVELS",currentLevel);}
		PlayerPrefs.Save();
		// Add Ads Here.
		random_Show_Ads = Random.Range(1,4);
		if(random_Show_Ads == 2){Add_Show_Ads();}
	}
	private void Check_Stars_Game(){
		// 25 or more seconds left gives 3 stars, 15 to 24 gives 2 and 1 to 14 gives 1. At exactly
		// 0 no branch matches, so scoreStars keeps its earlier value and the images stay as they
		// were.
		if(timer >= 25){scoreStars = 3;stars[0].enabled = true;stars[1].enabled = true;stars[2].enabled = true;}
		if(timer >= 15 && timer < 25){scoreStars = 2;stars[0].enabled = true;stars[1].enabled = true;stars[2].enabled = false;}
		if(timer > 0 && timer < 15){scoreStars = 1;stars[0].enabled = true;stars[1].enabled = false;stars[2].enabled = false;}
	}
	// CHECK BUTTON_PAUSE_IN_GAME && BUTTON_RESUME IN PAUSEGAME.
	public void PauseGame(){if(isLost_Win){return;}uiCanvas.enabled = false;pauseConvas.enabled = true;Time.timeScale = 0;}
	public void ResumeGame(){uiCanvas.enabled = true;pauseConvas.enabled = false;Time.timeScale = 1;}
	/// <summary>
	/// Levels 1–20 spawn bossGameObject[level - 1] and levels 21–40 reuse the same twenty, so level
	/// 23 spawns bossGameObject[2]. The array needs at least 20 entries, and any other level spawns
	/// nothing.
	/// </summary>
	private void AddBoss_Level(){
		currentLevel = LevelController.this_Level;
		switch(currentLevel){
		case 1:
			Instantiate(bossGameObject[0],posSpawnBoss.position,Quaternion.identity);
		break;
		case 2:
			Instantiate(bossGameObject[1],posSpawnBoss.position,Quaternion.identity);
		break;
		case 3:
			Instantiate(bossGameObject[2],posSpawnBoss.position,Quaternion.identity);
		break;
		case 4:
			Instantiate(bossGameObject[3],posSpawnBoss.position,Quaternion.identity);
		break;
		case 5:
			Instantiate(bossGameObject[4],posSpawnBoss.position,Quaternion.identity);
		break;
		case 6:
			Instantiate(bossGameObject[5],posSpawnBoss.position,Quaternion.identity);
		break;
		case 7:
			Instantiate(bossGameObject[6],posSpawnBoss.position,Quaternion.identity);
		break;
		case 8:
			Instantiate(bossGameObject[7],posSpawnBoss.position,Quaternion.identity);
		break;
		case 9:
			Instantiate(bossGameObject[8],posSpawnBoss.position,Quaternion.identity);
		break;
		case 10:
			Instantiate(bossGameObject[9],posSpawnBoss.position,Quaternion.identity);
		break;
		case 11:
			Instantiate(bossGameObject[10],posSpawnBoss.position,Quaternion.identity);
		break;
		case 12:
			Instantiate(bossGameObject[11],posSpawnBoss.position,Quaternion.identity);
		break;
		case 13:
			Instantiate(bossGameObject[12],posSpawnBoss.position,Quaternion.identity);
		break;
		case 14:
			Instantiate(bossGameObject[13],posSpawnBoss.position,Quaternion.identity);
		break;
		case 15:
			Instantiate(bossGameObject[14],posSpawnBoss.position,Quaternion.identity);
		break;
		case 16:
			Instantiate(bossGameObject[15],posSpawnBoss.position,Quaternion.identity);
		break;
		case 17:
			Instantiate(bossGameObject[16],posSpawnBoss.position,Quaternion.identity);
		break;
		case 18:
			Instantiate(bossGameObject[17],posSpawnBoss.position,Quaternion.identity);
		break;
		case 19:
			Instantiate(bossGameObject[18],posSpawnBoss.position,Quaternion.identity);
		break;
		case 20:
			Instantiate(bossGameObject[19],posSpawnBoss.position,Quaternion.identity);
		break;
		case 21:
			Instantiate(bossGameObject[0],posSpawnBoss.position,Quaternion.identity);
		break;
		case 22:
			Instantiate(bossGameObject[1],posSpawnBoss.position,Quaternion.identity);
		break;
		case 23:
			Instantiate(bossGameObject[2],posSpawnBoss.position,Quaternion.identity);
		break;
		case 24:
			Instantiate(bossGameObject[3],posSpawnBoss.position,Quaternion.identity);
		break;
		case 25:
			Instantiate(bossGameObject[4],posSpawnBoss.position,Quaternion.identity);
		break;
		case 26:
			Instantiate(bossGameObject[5],posSpawnBoss.position,Quaternion.identity);
		break;
		case 27:
			Instantiate(bossGameObject[6],posSpawnBoss.position,Quaternion.identity);
		break;
		case 28:
			Instantiate(bossGameObject[7],posSpawnBoss.position,Quaternion.identity);
		break;
		case 29:
			Instantiate(bossGameObject[8],posSpawnBoss.position,Quaternion.identity);
		break;
		case 30:
			Instantiate(bossGameObject[9],posSpawnBoss.position,Quaternion.identity);
		break;
		case 31:
			Instantiate(bossGameObject[10],posSpawnBoss.position,Quaternion.identity);
		break;
		case 32:
			Instantiate(bossGameObject[11],posSpawnBoss.position,Quaternion.identity);
		break;
		case 33:
			Instantiate(bossGameObject[12],posSpawnBoss.position,Quaternion.identity);
		break;
		case 34:
			Instantiate(bossGameObject[13],posSpawnBoss.position,Quaternion.identity);
		break;
		case 35:
			Instantiate(bossGameObject[14],posSpawnBoss.position,Quaternion.identity);
		break;
		case 36:
			Instantiate(bossGameObject[15],posSpawnBoss.position,Quaternion.identity);
		break;
		case 37:
			Instantiate(bossGameObject[16],posSpawnBoss.position,Quaternion.identity);
		break;
		case 38:
			Instantiate(bossGameObject[17],posSpawnBoss.position,Quaternion.identity);
		break;
		case 39:
			Instantiate(bossGameObject[18],posSpawnBoss.position,Quaternion.identity);
		break;
		case 40:
			Instantiate(bossGameObject[19],posSpawnBoss.position,Quaternion.identity);
		break;
		}
		// Instantiate creates the boss at once, so this lookup finds it as long as the prefab
		// carries the Boss tag.
		bossObject = GameObject.FindGameObjectWithTag("Boss");
		bossCon = bossObject.GetComponent<BossController>();
		thisBackGround.sprite = backGround[Random.Range(0,backGround.Length)];
	}
	// Add to Show_InterVideo_Ads
	private void Add_Show_Ads(){inter_Ads.ShowInterstitial();}	
	/// <summary>
	/// Only acts when random_Show_Ads is 2, the value set whenever an interstitial was shown.
	/// </summary>
	public void Destroy_Ads(){if(random_Show_Ads == 2){inter_Ads.Destroy_In_Ads();}	}	
}
