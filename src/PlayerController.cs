/*
 * Drives the player's attacks and transformation. Awake turns the upgrade levels saved in
 * PlayerPrefs into damage and per-skill values through lookup switches and exposes them in public
 * static fields. Each skill method checks GameController's end-of-round latch, the isSkill lock
 * that allows one action at a time, and that skill's cooldown. It then places skill anchors and
 * fires an animator trigger, while follow-up methods such as BeginFootBall, AddBigBoom and
 * EndSkill are called from outside. level_SuperSaiyan (0 to 3) selects each skill's variant and
 * raises damage, advancing through SuperSaiyan once SuperSaiyan_Incre_Value has filled the power
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour {
	public GameObject[] Ball_BigBoom;
	// CREATE POSITIONS AND POSITIONS SKILLS
	public Transform[] posSkill;
	public bool isSkill;
	public Vector3[] posTranform;
	private Vector3[] posSkill_Kame;
	private Vector3[] posSkill_BigBoom;
	private Vector3[] posSkill_FootBall;
	// CREATE COLOR FOR SPRIE_RENDERER
	public SpriteRenderer footBall_Sprit;
	// CREATE INT TO 2 BIG_BOOM BALLS_SS4
	private int spawnBigBoom_Value;
	// CREATE ANIMATION NON_STOP_SKILLS HERE
	public Animator nonStop_Skill;
	// CREATE COMPONENTS ANIMATION
	private Animator ani;
	public Animator superSaiya;
	public SpriteRenderer superSaiyan_Sprite;
	// CREATE COMPONENT GAMECONTROLLER
	private GameObject gameCon;
	private GameController gameControll;
	// CREATE DAMAGE TEXT
	public Text damageText;
	// CREATE LEVEL DAMAGE and SKILLS
	private int level_Damage;
	private int level_FootBall;
	private int level_BigBoom;
	private int level_Kame;
	/// <summary>
	/// Public static so other scripts can read the current damage without a reference; it holds the
	/// form-adjusted value, not the base startDamage.
	/// </summary>
	public static int damage_Player;
	public static int footBall_Skill;
	public static int bigBoom_Skill;
	public static int kame_Skill;
	/// <summary>
	/// Base damage from the DAMAGE upgrade level; the form multipliers in SuperSaiyan are always
	/// applied to this value, never compounded.
	/// </summary>
	private int startDamage;
	// CREATE IMAGE FOR SKILLS
	public Image footBall_Skill_Image;
	public Image bigBoom_Skill_Image;
	public Image kame_Skill_Image;
	// CREATE TIMER FOR SKILLS
	private bool isTime_FootBall;
	private bool isTime_BigBoom;
	private bool isTime_Kame;
	private float time_FootBall_Skill;
	private float time_BigBoom_Skill;
	private float time_Kame_Skill;
	// CREATE LEVEL SUPERSAIYAN
	public static int level_SuperSaiyan;
	private bool isSuperSaiyan_Power;
	/// <summary>
	/// Damage needed to fill the power bar in the current form: 10000, then 50000, then 150000.
	/// </summary>
	private float saiyanPower_Value;
	public Image power_Image;
	private bool isMaxSuperSaiyan;
	//GET 2 COMPONENT BOSS
	private GameObject bossObject;
	private BossController bossCon;
	//ADD SOUND WHIN PLAYER USE SKILL
	public AudioSource footBall_SS3_Audi;
	public AudioSource kame_Audi;
	public AudioSource punch_Sound;

	void Awake(){
		//GET 2 COMPONENT GAMECONTROLLER HERE			
		gameCon = GameObject.FindGameObjectWithTag("GameController");
		gameControll = gameCon.GetComponent<GameController>();
		// GET ANIMATION COMPONENTS HERE
		ani = GetComponent<Animator>();
		// CHECK SKILLS BEGIN 
		isSkill = false;isTime_FootBall = false;isTime_BigBoom = false;isTime_Kame = false;
		// CHECK TIME SKILL HERE
		time_FootBall_Skill = 6f;time_BigBoom_Skill = 20f;time_Kame_Skill = 13f;
		// LEVEL SUPERSAIYAN BEGIN
		level_SuperSaiyan = 0;isSuperSaiyan_Power = false;isMaxSuperSaiyan = false;saiyanPower_Value = 10000f;
		//CHECK SPAWN BIG_BOOM ARROUND ZERO							
		spawnBigBoom_Value = 0;
		//CALL GET ABILITY PLAYER-UPGRAGE
		Get_Ability_Player();damage_Player = startDamage;
		damageText.text = "" + damage_Player;
		// CALL ADD POSITIONS SKILLS 
		AddPos_Skill();	
	}
	// Use this for initialization
	void Start () {
		//GET 2 COMPONENT BOSSCONTROLLER
		bossObject = GameObject.FindGameObjectWithTag("Boss");			
		// The boss is spawned during GameController's Awake, so it is looked up in Start, which
		// runs only after every Awake has finished.
		bossCon = bossObject.GetComponent<BossController>();						
	}		
	/// <summary>
	/// Maps DAMAGE levels 1–20 to base damage, e.g. level 7 gives 100; a level outside that range
	/// leaves startDamage at 0.
	/// </summary>
	private void Check_Level_Damage(){
		switch(level_Damage){
		case 1:
			startDamage = 40;
		break;
		case 2:
			startDamage = 45;
		break;
		case 3:
			startDamage = 52;
		break;
		case 4:
			startDamage = 61;
		break;
		case 5:
			startDamage = 72;
		break;
		case 6:
			startDamage = 85;
		break;
		case 7:
			startDamage = 100;
		break;
		case 8:
			startDamage = 120;
		break;
		case 9:
			startDamage = 145;
		break;
		case 10:
			startDamage = 175;
		break;
		case 11:
			startDamage = 210;
		break;
		case 12:
			startDamage = 250;
		break;
		case 13:
			startDamage = 295;
		break;
		case 14:
			startDamage = 345;
		break;
		case 15:
			startDamage = 400;
		break;
		case 16:
			startDamage = 460;
		break;
		case 17:
			startDamage = 530;
		break;
		case 18:
			startDamage = 610;
		break;
		case 19:
			startDamage = 700;
		break;
		case 20:
			startDamage = 800;
		break;
		}
	}
	/// <summary>
	/// The three skill tables cover levels 1–5 only, e.g. FOOTBALL_SKILL 5 gives 8, BIGBOOM_SKILL 4
	/// gives 15 and SAIYA_SKILL 3 gives 7.
	/// </summary>
	private void Check_Level_FootBall(){
		switch(level_FootBall){
		case 1:
			footBall_Skill = 3;
		break;
		case 2:
			footBall_Skill = 4;
		break;
		case 3:
			footBall_Skill = 5;
		break;
		case 4:
			footBall_Skill = 6;
		break;
		case 5:
			footBall_Skill = 8;
		break;
		}
	}
	private void Check_Level_BigBoom(){
		switch(level_BigBoom){
		case 1:
			bigBoom_Skill = 8;
		break;
		case 2:
			bigBoom_Skill = 10;
		break;
		case 3:
			bigBoom_Skill = 12;
		break;
		case 4:
			bigBoom_Skill = 15;
		break;
		case 5:
			bigBoom_Skill = 20;
		break;
		}
	}
	private void Check_Level_Kame(){
		switch(level_Kame){
		case 1:
			kame_Skill = 4;
		break;
		case 2:
			kame_Skill = 5;
		break;
		case 3:
			kame_Skill = 7;
		break;
		case 4:
			kame_Skill = 9;
		break;
		case 5:
			kame_Skill = 12;
		break;
		}
	}
	private void Get_Ability_Player(){
		// Get Level_Damage In PlayerPrefs
		level_Damage = PlayerPrefs.GetInt("DAMAGE");
		// Check Damge 
		Check_Level_Damage();
		// Get Level_FootBall In PlayerPrefs
		level_FootBall = PlayerPrefs.GetInt("FOOTBALL_SKILL");
		// Check FootBall_Skill 
		Check_Level_FootBall();
		// Get Level_BigBoom In PlayerPrefs
		level_BigBoom = PlayerPrefs.GetInt("BIGBOOM_SKILL");
		// Check BigBoom 
		Check_Level_BigBoom();
		// Get Level_Kame In PlayerPrefs
		level_Kame = PlayerPrefs.GetInt("SAIYA_SKILL");
		//Check Kame
		Check_Level_Kame();
	}
	// Update is called once per frame
	void Update () {
		// A full bar only arms isSuperSaiyan_Power; the form changes only when SuperSaiyan is
		// called.
		if(power_Image.fillAmount == 1 && !isSuperSaiyan_Power && !isMaxSuperSaiyan){
			isSuperSaiyan_Power = true;
		}
		// Each cooldown refills its image by deltaTime over the cooldown length, so the 6-second
		// football cooldown gains about 1/6 per second. Image.fillAmount is clamped at 1, which
		// lets the equality test end the cooldown.
		if(isTime_FootBall){footBall_Skill_Image.fillAmount += 1/time_FootBall_Skill * Time.deltaTime;
			if(footBall_Skill_Image.fillAmount == 1){
				isTime_FootBall = false;
			}
		}
		if(isTime_BigBoom){
			bigBoom_Skill_Image.fillAmount += 1/time_BigBoom_Skill * Time.deltaTime;
			if(bigBoom_Skill_Image.fillAmount == 1){
				isTime_BigBoom = false;
			}
		}
		if(isTime_Kame){
			kame_Skill_Image.fillAmount += 1/time_Kame_Skill * Time.deltaTime;
			if(kame_Skill_Image.fillAmount == 1){
				isTime_Kame = false;
			}
		}
	}	
	//Incre value SuperSaiyan Image
	public void SuperSaiyan_Incre_Value(int damage){
		if(!isMaxSuperSaiyan){
			// Fills the bar in proportion to damage: in form 0 a 500-damage hit adds 500/10000 =
			// 0.05. After the last form nothing is added.
			power_Image.fillAmount += damage/saiyanPower_Value;
		}		
	}
	//TAP TO OPEN SKILLS_CAMEHAME_SHOOTING_SHOW
	public void BeginShooting(){
		// isSkill stays set until EndSkill is called, so every other action is refused until then.
		if(gameControll.isLost_Win){return;}
		if(isSkill){return;}
		isSkill = true;
		ani.SetTrigger("Tap_Skill");
		nonStop_Skill.SetTrigger("Shoot");
	}
	//USE SKILL FOOTBALL-ACTIVATE
	public void FootBall_Skill(){
		if(gameControll.isLost_Win){return;}
		if(isSkill){return;}
		// Pressing during cooldown does nothing; the fill image resets to 0 only when the skill
		// actually starts.
		if(isTime_FootBall){return;}
		isSkill = true;isTime_FootBall = true;
		footBall_Skill_Image.fillAmount = 0;
		// Form 0 moves the player to posTranform[1]; higher forms move the posSkill[0] anchor that
		// BeginFootBall reads later, and form 3 also tints the ball red.
		switch(level_SuperSaiyan){
		case 0:
			transform.position = posTranform[1];		
			ani.SetTrigger("FootBall_SS1");	
			break;			
		case 1:
			posSkill[0].position = posSkill_FootBall[0];
			ani.SetTrigger("FootBall_SS2");
		break;
		case 2:		
			posSkill[0].position = posSkill_FootBall[2];
			ani.SetTrigger("FootBall_SS3");
		break;
		case 3:
			posSkill[0].position = posSkill_FootBall[3];
			footBall_Sprit.color = new Color(1,0,0,1);
			ani.SetTrigger("FootBall_SS4");
		break;
		}
	}
	/// <summary>
	/// Forms 0 and 1 launch Ball_BigBoom[0] from the posSkill[0] anchor, form 1 at triple scale
	/// after moving the anchor. Forms 2 and 3 pass the form number to the boss's FootBall_SS3_SS4
	/// instead of activating a ball.
	/// </summary>
	public void BeginFootBall(){
		switch(level_SuperSaiyan){
		case 0:
			Ball_BigBoom[0].transform.position = posSkill[0].transform.position;
			Ball_BigBoom[0].SetActive(true);
			break;		
		case 1:
			transform.position = posTranform[2];
			Ball_BigBoom[0].transform.localScale = new Vector3(3f,3f,3f);
			posSkill[0].position = posSkill_FootBall[1];
			Ball_BigBoom[0].transform.position = posSkill[0].transform.position;
			Ball_BigBoom[0].SetActive(true);			
		break; 		
		case 2:		
			posSkill[0].position = posSkill_FootBall[4];
			bossCon.FootBall_SS3_SS4(2);
		break;
		case 3:
			posSkill[0].position = posSkill_FootBall[4];
			bossCon.FootBall_SS3_SS4(3);
		break;
		}
	}
	//USE SKILL BIGBOOM-ACTIVATE
	public void BigBoom_Skill(){
		if(gameControll.isLost_Win){return;}
		if(isSkill){return;}
		if(isTime_BigBoom){return;}
		isSkill = true;isTime_BigBoom = true;
		bigBoom_Skill_Image.fillAmount = 0;
		// Forms 0 and 1 share one variant; form 2 calls the boss's BigBoom_SS3 before its
		// animation starts.
		switch(level_SuperSaiyan){
		case 0:
			transform.position = posTranform[1];
			ani.SetTrigger("BigBoom_SS1");
		break;
		case 1:
			transform.position = posTranform[1];
			ani.SetTrigger("BigBoom_SS1");
		break;		
		case 2:
			transform.position = posTranform[3];
			posSkill[1].position = posSkill_BigBoom[3];
			bossCon.BigBoom_SS3();
			ani.SetTrigger("BigBoom_SS3");
		break;
		case 3:
			transform.position = posTranform[4];
			posSkill[1].position = posSkill_BigBoom[0];
			ani.SetTrigger("BigBoom_SS4");
		break;
		}
	}
	//USE SKILL KAME-ACTIVATE
	public void Kame_Skill(){
		if(gameControll.isLost_Win){return;}
		if(isSkill){return;}
		if(isTime_Kame){return;}
		isSkill = true;isTime_Kame = true;
		kame_Skill_Image.fillAmount = 0;
		// Forms 0–1 start from posSkill_Kame[0]. Forms 2–3 move the player to posTranform[1] and
		// start from posSkill_Kame[3], and form 3 uses the Kame_SS4 trigger.
		switch(level_SuperSaiyan){
		case 0:
			posSkill[2].position = posSkill_Kame[0];
			ani.SetTrigger("Kame_SS1");
		break;
		case 1:
			posSkill[2].position = posSkill_Kame[0];
			ani.SetTrigger("Kame_SS1");
		break;		
		case 2:
			transform.position = posTranform[1];
			posSkill[2].position = posSkill_Kame[3];
			ani.SetTrigger("Kame_SS2");
		break;
		case 3:
			transform.position = posTranform[1];
			posSkill[2].position = posSkill_Kame[3];
			ani.SetTrigger("Kame_SS4");
		break;
		}
	}
	public void EndFootBall(){
		// Returns the player to the rest position posTranform[0] before releasing the isSkill
		// lock.
		transform.position = posTranform[0];EndSkill();
	}
	public void EndBigBoom(){transform.position = posTranform[0];EndSkill();}
	/// <summary>
	/// Forms 0–1 fire level from posSkill_Kame[1]; forms 2–3 fire from posSkill_Kame[2], rotated
	/// -15 degrees about z.
	/// </summary>
	public void KameTranform_Position(){
		switch(level_SuperSaiyan){
		case 0:
			posSkill[2].position = posSkill_Kame[1];
			posSkill[2].eulerAngles = Vector3.zero;
		break;
		case 1:
			posSkill[2].position = posSkill_Kame[1];
			posSkill[2].eulerAngles = Vector3.zero;
		break;
		case 2:
			posSkill[2].position = posSkill_Kame[2];
			posSkill[2].eulerAngles = new Vector3(0,0,-15);
		break;
		case 3:
			posSkill[2].position = posSkill_Kame[2];
			posSkill[2].eulerAngles = new Vector3(0,0,-15);
		break;
		}
	}
	//TRANSITION SUPERSAIYAN FORM
	public void SuperSaiyan(){
		if(isMaxSuperSaiyan){return;}
		if(isSkill){return;}
		if(isSuperSaiyan_Power){
			switch(level_SuperSaiyan){
			case 0:				
				// Multipliers always apply to startDamage, so with a base of 100 the forms give
				// 200, 300 and 400. Each step empties the bar and raises the threshold, and form 3
				// sets isMaxSuperSaiyan, which stops further filling and transitions.
				damage_Player = startDamage * 2;
				damageText.text = "" + damage_Player + "  SS1";
				superSaiya.SetTrigger("Begin");
				level_SuperSaiyan = 1;
				power_Image.fillAmount = 0;
				saiyanPower_Value = 50000f;
			break;
			case 1:
				damage_Player = startDamage * 3;
				damageText.text = "" + damage_Player + "  SS2";
				superSaiyan_Sprite.color = new Color(1,1,0,0.8f);
				level_SuperSaiyan = 2;
				power_Image.fillAmount = 0;
				saiyanPower_Value = 150000f;
			break;
			case 2:
				damage_Player = startDamage * 4;
				damageText.text = "" + damage_Player + "  SS3";
				superSaiyan_Sprite.color = new Color(1,0,0,0.8f);
				isMaxSuperSaiyan = true;
				level_SuperSaiyan = 3;	
				power_Image.fillAmount = 0;
			break;
			}			
			isSuperSaiyan_Power = false;
		}
	}
	// Add positions skills
	private void AddPos_Skill(){
		// World-space anchor positions; the indices used by the skill methods must stay within
		// these sizes of 4, 4 and 5.
		posSkill_Kame = new Vector3[4];
		posSkill_Kame[0] = new Vector3(-8.2f,-2.3f,0);
		posSkill_Kame[1] = new Vector3(-6.3f,-2.4f,0);
		posSkill_Kame[2] = new Vector3(-6.2f,1.45f,0);
		posSkill_Kame[3] = new Vector3(-7.7f,1.9f,0);
		posSkill_BigBoom = new Vector3[4];
		posSkill_BigBoom[0] = new Vector3(-7.7f,2.4f,0);
		posSkill_BigBoom[1] = new Vector3(-6.2f,2f,0);
		posSkill_BigBoom[2] = new Vector3(-6.4f,1.9f,0);
		posSkill_BigBoom[3] = new Vector3(5.9f,-0.6f,0);
		posSkill_FootBall = new Vector3[5];
		posSkill_FootBall[0] = new Vector3(-8f,-2.35f,0);
		posSkill_FootBall[1] = new Vector3(6.2f,-2.25f,0);
		posSkill_FootBall[2] = new Vector3(-7.4f,-0.7f,0);
		posSkill_FootBall[3] = new Vector3(-7.6f,-2.5f,0);
		posSkill_FootBall[4] = new Vector3(7f,-4.1f,0);
	}
	//TRANFORM BIGBOOM-BALL-ACTIVE
	public void AddBigBoom(){
		Ball_BigBoom[1].transform.position = posSkill[1].transform.position;
		Ball_BigBoom[1].SetActive(true);
	}
	//TRANSFORM TWO BIG_BOOM_BALLS
	public void Add_DoubleBigBoom_SS4(){
		// Alternates across calls. The first call launches Ball_BigBoom[0], retagged Big_Boom and
		// scaled to 3, at posSkill_BigBoom[1]; the second launches Ball_BigBoom[1] at
		// posSkill_BigBoom[2] and resets the counter. Element 0 is also the football, so its new
		// tag and scale remain for later football uses.
		switch(spawnBigBoom_Value){
		case 0:
			Ball_BigBoom[0].gameObject.tag = "Big_Boom";
			Ball_BigBoom[0].transform.localScale = new Vector3(3f,3f,3f);
			posSkill[1].position = posSkill_BigBoom[1];
			Ball_BigBoom[0].transform.position = posSkill[1].position;
			Ball_BigBoom[0].SetActive(true);
			spawnBigBoom_Value ++;
		break;
		case 1:
			posSkill[1].position = posSkill_BigBoom[2];
			Ball_BigBoom[1].transform.position = posSkill[1].position;
			Ball_BigBoom[1].SetActive(true);
			spawnBigBoom_Value = 0;
		break;
		}
	}
	/// <summary>
	/// This is where isSkill is released, so every skill and BeginShooting depend on it being
	/// called once the action ends.
	/// </summary>
	public void EndSkill(){ani.SetTrigger("Idle");isSkill = false;}
	// METHOD FOR SOUND IN KAME SKILL
	public void AddKame_Sound(){kame_Audi.Play();}
	public void AddFootBall_SS3_SS4_Sound(){footBall_SS3_Audi.Play();}
	public void AddPunch_Sound(){punch_Sound.Play();}
}
