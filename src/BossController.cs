using UnityEngine;
/// <summary>
/// Sits on each boss prefab (tag "Boss"). Awake hands its health and gold to GameController through
/// the statics; each hit of the player takes damage, pays gold and fills the player's power meter.
/// </summary>
public class BossController : MonoBehaviour {
	// SET PER BOSS PREFAB
	public int health;
	public int gold;
	public int gold_Per_Hit;
	// READ BY GAMECONTROLLER
	public static int bossHealth;
	public static int bossGold;
	private GameController gameControll;
	private PlayerController playerControll;
	private Animator ani;

	void Awake(){
		// Runs when GameController spawns the boss in its own Awake, so the statics are set
		// before GameController.Start reads them.
		bossHealth = health;bossGold = gold;
		gameControll = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		playerControll = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		ani = GetComponent<Animator>();
	}
	// HITS OF THE PLAYER'S COLLIDERS BY TAG
	void OnTriggerEnter2D(Collider2D other){
		switch(other.tag){
		case "Punch":
			Hit(PlayerController.damage_Player, "Hurt");
		break;
		case "FootBall":
			// The ball is switched off so the next skill can fire it again.
			other.gameObject.SetActive(false);
			Hit(PlayerController.damage_Player * PlayerController.footBall_Skill, "Hurt");
		break;
		case "Big_Boom":
			other.gameObject.SetActive(false);
			Hit(PlayerController.damage_Player * PlayerController.bigBoom_Skill, "Hurt");
		break;
		case "Kame":
			Hit(PlayerController.damage_Player * PlayerController.kame_Skill, "Hurt");
		break;
		}
	}
	// FOOTBALL OF FORM 2 (SS3) AND FORM 3 (SS4), NO BALL
	public void FootBall_SS3_SS4(int form){
		Hit(PlayerController.damage_Player * PlayerController.footBall_Skill, form == 2 ? "FootBall_SS3" : "FootBall_SS4");
	}
	// BIG BOOM OF FORM 2 (SS3), NO BALL
	public void BigBoom_SS3(){
		Hit(PlayerController.damage_Player * PlayerController.bigBoom_Skill, "BigBoom_SS3");
	}
	private void Hit(int damage, string trigger){
		bossHealth = bossHealth - damage;
		gameControll.Add_Gold_Per_Hit(gold_Per_Hit);
		playerControll.SuperSaiyan_Incre_Value(damage);
		ani.SetTrigger(trigger);
	}
	// CALLED BY GAMECONTROLLER WHEN HEALTH REACHES 0
	public void WinGame(){
		ani.SetTrigger("Die");
		Invoke("Call_CheckWin", 2f);
	}
	private void Call_CheckWin(){gameControll.CheckWin();}
}
