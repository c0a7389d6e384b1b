// The four scenes of the game, built in code the way the editor's scenes would hold them: objects, their
// scripts' fields, canvases, button listeners, the boss prefabs and the player's animation clips.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes in code; SceneManager runs one of these methods each time it loads
/// that scene, after clearing the previous objects, and then sends Awake to every active object.
/// Every GameObject made here joins the loaded scene as it is constructed, except the boss prefabs
/// from GameObject.Prefab, which GameController copies later with Instantiate. Canvases are
/// top-level objects, and each text, image or button is parented under one, so Host.Click and
/// Host.Show find it only while that canvas is enabled. Scripts receive their references through
/// public fields set here, in place of the editor's inspector.
/// </summary>
public static class Scenes
{
	public static void Menu()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<First_Log_Game>();
		UIButton ui = menu.AddComponent<UIButton>();
		Show_Banner_Ads banner = menu.AddComponent<Show_Banner_Ads>();
		Canvas canvas = MakeCanvas("Canvas", true);
		// Listeners are added in order, so the banner is hidden before the level-select scene is
		// requested.
		MakeButton(canvas, "Play", banner.Hide_Banner, ui.Load_Level_Game);
		MakeButton(canvas, "Shop", banner.Hide_Banner, ui.Shop_Game);
		MakeButton(canvas, "Google", ui.Google);
		MakeButton(canvas, "Facebook", ui.FaceBook);
	}

	public static void Level()
	{
		UIButton ui = Make("UIButton").AddComponent<UIButton>();
		Level_Park park = Make("Level_Park").AddComponent<Level_Park>();
		// Park2 starts disabled, so its twenty level buttons cannot be clicked or shown until its
		// canvas is enabled.
		park.park_1 = MakeCanvas("Park1", true);
		park.park_2 = MakeCanvas("Park2", false);
		Canvas canvas = MakeCanvas("Canvas", true);
		MakeButton(canvas, "Home", ui.ReturnHome);
		GameObject loading = Make("Loading", canvas.transform);
		MakeImage(loading, new Sprite("Loading"));
		// One inactive Loading object is shared by all forty LevelControllers.
		loading.SetActive(false);
		Sprite lockSprite = new Sprite("Lock"), unLockSprite = new Sprite("Unlock");
		for (int level = 1; level <= 40; level++)
		{
			// Levels 1 to 20 go on Park1 and 21 to 40 on Park2; for example, level 20 lands on
			// Park1 and level 21 on Park2.
			Button button = MakeButton(level <= 20 ? park.park_1 : park.park_2, "Level" + level);
			MakeImage(button.gameObject, lockSprite);
			LevelController controller = button.gameObject.AddComponent<LevelController>();
			controller.level = level;
			controller.thisButton = button;
			controller.lockSprite = lockSprite;
			controller.unLockSprite = unLockSprite;
			controller.levelLoadScene = loading;
			button.onClick.AddListener(controller.OnClickButton);
		}
		MakeButton(park.park_1, "Next", park.Next_Park);
		MakeButton(park.park_2, "Back", park.Back_Park);
	}

	public static void Play()
	{
		// The tag matters: BossController.Awake finds this object with FindGameObjectWithTag,
		// which returns the first active object carrying the tag.
		GameObject game = Make("GameController", null, "GameController");
		GameController controller = game.AddComponent<GameController>();
		game.AddComponent<AudioSource>();
		game.AddComponent<Show_Inter_Ads>();
		UIButton ui = game.AddComponent<UIButton>();
		controller.audioClips = new[] { new AudioClip("Gold"), new AudioClip("Win") };
		controller.bossGameObject = new GameObject[20];
		for (int n = 1; n <= 20; n++)
		{
			// Bosses are prefabs outside the scene; Instantiate copies their components member by
			// member, so these field values carry into the spawned boss. Boss 3, for example, gets
			// health 9000, gold 300 and 3 gold per hit; boss 20 gets health 400000.
			GameObject boss = GameObject.Prefab("Boss" + n);
			// The Boss tag is what every Contact event in the player's clips targets.
			boss.tag = "Boss";
			BossController bossController = boss.AddComponent<BossController>();
			bossController.health = 1000 * n * n;
			bossController.gold = 100 * n;
			bossController.gold_Per_Hit = n;
			// This Animator has no clips, so SetTrigger calls on the boss play nothing.
			boss.AddComponent<Animator>();
			controller.bossGameObject[n - 1] = boss;
		}
		controller.posSpawnBoss = Make("SpawnBoss").transform;
		controller.posSpawnBoss.position = new Vector3(6f, -2f, 0);
		controller.thisBackGround = Make("BackGround").AddComponent<SpriteRenderer>();
		controller.backGround = new[] { new Sprite("BackGround1"), new Sprite("BackGround2"), new Sprite("BackGround3") };

		GameObject playerObject = Make("Player", null, "Player");
		PlayerController player = playerObject.AddComponent<PlayerController>();
		Animator animator = playerObject.AddComponent<Animator>();
		player.posTranform = new[] { new Vector3(-6f, -2.3f, 0), new Vector3(-3f, -2.3f, 0), new Vector3(3f, -2.3f, 0), new Vector3(2f, 0.5f, 0), new Vector3(-6f, 1f, 0) };
		player.posSkill = new[] { Make("FootBall_Point").transform, Make("BigBoom_Point").transform, Make("Kame_Point").transform };
		// Ball0 carries the FootBall tag and Ball1 the Big_Boom tag, matching the cases in
		// BossController.OnTriggerEnter2D. Both start inactive, and a Contact event is dropped
		// while its collider's object is inactive.
		GameObject ball0 = Make("Ball0", null, "FootBall"), ball1 = Make("Ball1", null, "Big_Boom");
		Collider2D ballContact0 = ball0.AddComponent<Collider2D>(), ballContact1 = ball1.AddComponent<Collider2D>();
		player.footBall_Sprit = ball0.AddComponent<SpriteRenderer>();
		ball0.SetActive(false);
		ball1.SetActive(false);
		player.Ball_BigBoom = new[] { ball0, ball1 };
		Collider2D punch = Make("Punch", null, "Punch").AddComponent<Collider2D>();
		Collider2D kame = Make("Kame", null, "Kame").AddComponent<Collider2D>();
		player.nonStop_Skill = Make("Shoot").AddComponent<Animator>();
		GameObject aura = Make("Aura");
		player.superSaiya = aura.AddComponent<Animator>();
		player.superSaiyan_Sprite = aura.AddComponent<SpriteRenderer>();
		player.footBall_SS3_Audi = playerObject.AddComponent<AudioSource>();
		player.kame_Audi = playerObject.AddComponent<AudioSource>();
		player.punch_Sound = playerObject.AddComponent<AudioSource>();
		// Event times are scaled seconds after the trigger; at 0.02 s per frame, Tap_Skill's
		// EndSkill at 0.3 s fires on about the fifteenth frame. Send events reach the player's own
		// scripts, while Contact events reach the first active Boss-tagged object.
		animator.clips["Tap_Skill"] = new[] { Send(0.1f, "AddPunch_Sound"), Contact(0.2f, punch), Send(0.3f, "EndSkill") };
		animator.clips["FootBall_SS1"] = new[] { Send(0.3f, "BeginFootBall"), Contact(0.8f, ballContact0), Send(1.0f, "EndFootBall") };
		animator.clips["FootBall_SS2"] = new[] { Send(0.3f, "BeginFootBall"), Contact(0.5f, ballContact0), Send(0.8f, "EndFootBall") };
		// These clips have no Contact, so any damage they deal must come from another call, such
		// as BossController.FootBall_SS3_SS4.
		animator.clips["FootBall_SS3"] = animator.clips["FootBall_SS4"] =
			new[] { Send(0.2f, "AddFootBall_SS3_SS4_Sound"), Send(0.4f, "BeginFootBall"), Send(0.8f, "EndFootBall") };
		animator.clips["BigBoom_SS1"] = new[] { Send(0.4f, "AddBigBoom"), Contact(0.9f, ballContact1), Send(1.1f, "EndBigBoom") };
		animator.clips["BigBoom_SS3"] = new[] { Send(1.0f, "EndBigBoom") };
		// Form SS4 lands both balls, Ball0 at 0.8 s and Ball1 at 0.9 s, if each is active at its
		// moment.
		animator.clips["BigBoom_SS4"] = new[] { Send(0.3f, "Add_DoubleBigBoom_SS4"), Send(0.5f, "Add_DoubleBigBoom_SS4"),
			Contact(0.8f, ballContact0), Contact(0.9f, ballContact1), Send(1.2f, "EndBigBoom") };
		animator.clips["Kame_SS1"] = animator.clips["Kame_SS2"] = animator.clips["Kame_SS4"] =
			new[] { Send(0.2f, "AddKame_Sound"), Send(0.3f, "KameTranform_Position"), Contact(0.6f, kame), Send(1.0f, "EndSkill") };

		Canvas uiCanvas = controller.uiCanvas = MakeCanvas("UI", true);
		controller.timerText = MakeText(uiCanvas, "Timer");
		controller.textHealth = MakeText(uiCanvas, "Health");
		controller.slider_BossHealth = Make("BossHealth", uiCanvas.transform).AddComponent<Slider>();
		Text gold = MakeText(uiCanvas, "Gold");
		player.damageText = MakeText(uiCanvas, "Damage");
		player.power_Image = MakeImage(Make("Power", uiCanvas.transform), null);
		// Starting at 0 makes Show print the fill amount, since it prints it only below 1.
		player.power_Image.fillAmount = 0;
		MakeButton(uiCanvas, "Tap", player.BeginShooting);
		player.footBall_Skill_Image = MakeImage(MakeButton(uiCanvas, "FootBall", player.FootBall_Skill).gameObject, new Sprite("FootBall"));
		player.bigBoom_Skill_Image = MakeImage(MakeButton(uiCanvas, "BigBoom", player.BigBoom_Skill).gameObject, new Sprite("BigBoom"));
		player.kame_Skill_Image = MakeImage(MakeButton(uiCanvas, "Kame", player.Kame_Skill).gameObject, new Sprite("Kame"));
		MakeButton(uiCanvas, "SuperSaiyan", player.SuperSaiyan);
		MakeButton(uiCanvas, "Pause", controller.PauseGame);

		// The pause, game-over and level-complete canvases start disabled, so their buttons stay
		// unreachable until GameController enables them.
		Canvas pause = controller.pauseConvas = MakeCanvas("Pause", false);
		MakeButton(pause, "Resume", controller.ResumeGame);
		MakeButton(pause, "Home", ui.ReturnHome);

		Canvas gameOver = controller.gameoverCanvas = MakeCanvas("GameOver", false);
		Text lostGold = MakeText(gameOver, "LostGold"), lostTotal = MakeText(gameOver, "LostTotal");
		// Destroy_Ads is added before the scene change, so it runs first.
		MakeButton(gameOver, "Retry", controller.Destroy_Ads, ui.PlayAgain);
		MakeButton(gameOver, "Home", controller.Destroy_Ads, ui.ReturnHome);

		Canvas complete = controller.levelCompoleteCanvas = MakeCanvas("LevelComplete", false);
		controller.stars = new Image[3];
		for (int star = 0; star < 3; star++)
		{
			controller.stars[star] = MakeImage(Make("Star" + (star + 1), complete.transform), new Sprite("Star"));
			// Disabled star images are left out of Show until enabled.
			controller.stars[star].enabled = false;
		}
		controller.goldStarts_Text = MakeText(complete, "Award");
		Text wonGold = MakeText(complete, "WonGold"), wonTotal = MakeText(complete, "WonTotal");
		MakeButton(complete, "Levels", controller.Destroy_Ads, ui.Load_Level_Game);
		MakeButton(complete, "Home", controller.Destroy_Ads, ui.ReturnHome);
		// The order of these arrays fixes the index each text has in GameController.
		controller.earnGold = new[] { gold, lostGold, wonGold };
		controller.totalGoldText = new[] { lostTotal, wonTotal };
	}

	public static void Shop()
	{
		GameObject shopObject = Make("Upgrades_Shop");
		Upgrades_Shop shop = shopObject.AddComponent<Upgrades_Shop>();
		shopObject.AddComponent<AudioSource>();
		Show_Video_Ads video = Make("Show_Video_Ads").AddComponent<Show_Video_Ads>();
		video.gameID = "1000001";
		UIButton ui = Make("UIButton").AddComponent<UIButton>();
		Canvas canvas = MakeCanvas("Canvas", true);
		shop.lockSprite = new Sprite("Lock");
		shop.unLockSprite = new Sprite("Unlock");
		string[] skills = { "Damage", "FootBall", "BigBoom", "Sayia" };
		Action[] buy = { shop.Damage, shop.FootBall_Skill, shop.BigBoom_Skill, shop.Sayia_Skill };
		shop.increase_Skill_Button = new Button[4];
		shop.increase_Skill_Image = new Image[4];
		shop.increase_Skill_Text = new Text[4];
		shop.next_Skill_text = new Text[4];
		shop.need_Gold_Text = new Text[4];
		shop.current_Level_Text = new Text[4];
		// The six arrays and skills and buy are parallel: index i pairs each skill name with its
		// buy handler and its UI parts.
		for (int i = 0; i < 4; i++)
		{
			// Every skill starts locked: Upgrades_Shop only unlocks what the gold can pay.
			shop.increase_Skill_Button[i] = MakeButton(canvas, skills[i], buy[i]);
			shop.increase_Skill_Button[i].enabled = false;
			shop.increase_Skill_Image[i] = MakeImage(shop.increase_Skill_Button[i].gameObject, shop.lockSprite);
			shop.increase_Skill_Text[i] = MakeText(canvas, skills[i] + "_Value");
			shop.next_Skill_text[i] = MakeText(canvas, skills[i] + "_Next");
			shop.need_Gold_Text[i] = MakeText(canvas, skills[i] + "_Price");
			shop.current_Level_Text[i] = MakeText(canvas, skills[i] + "_Level");
		}
		// One Text object is shared, so the shop and the video reward both write the same total.
		shop.totalGold = video.totalGold_Text = MakeText(canvas, "TotalGold");
		shop.lockSave = new Sprite("LockSave");
		shop.unLockSave = new Sprite("Save");
		shop.saveGameButton = MakeButton(canvas, "Save", shop.SaveGame);
		// Like the skill buttons, Save starts locked.
		shop.saveGameButton.enabled = false;
		shop.saveGameImage = MakeImage(shop.saveGameButton.gameObject, shop.lockSave);
		video.freeGold_Button = MakeButton(canvas, "FreeGold", () => video.ShowAd(""));
		video.freeGold_Image = MakeImage(video.freeGold_Button.gameObject, new Sprite("FreeGold"));
		// The text goes onto the button's own object, so Show prints the +300 label, the image and
		// the button on one line.
		video.freeGold_Text = video.freeGold_Button.gameObject.AddComponent<Text>();
		video.freeGold_Text.text = "+300";
		MakeButton(canvas, "Home", ui.ReturnHome);
	}

	/// <summary>
	/// With no parent the object is top level; constructing it adds it to whatever scene is loaded.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// Disabling a canvas hides its children from Click and Show but leaves them active, so any
	/// scripts on them still receive Start and Update.
	/// </summary>
	static Canvas MakeCanvas(string name, bool enabled)
	{
		Canvas canvas = Make(name).AddComponent<Canvas>();
		canvas.enabled = enabled;
		return canvas;
	}

	static Text MakeText(Canvas canvas, string name) => Make(name, canvas.transform).AddComponent<Text>();

	static Image MakeImage(GameObject on, Sprite sprite)
	{
		Image image = on.AddComponent<Image>();
		image.sprite = sprite;
		return image;
	}

	/// <summary>
	/// Zero listeners is allowed; the level buttons get their listener afterwards.
	/// </summary>
	static Button MakeButton(Canvas canvas, string name, params Action[] listeners)
	{
		Button button = Make(name, canvas.transform).AddComponent<Button>();
		foreach (Action listener in listeners) button.onClick.AddListener(listener);
		return button;
	}

	/// <summary>
	/// The message is sent by name to every script on the animated object, private methods
	/// included.
	/// </summary>
	static AnimationEvent Send(float time, string functionName) => new AnimationEvent { time = time, functionName = functionName };

	/// <summary>
	/// The target is always the Boss tag, so a contact reaches whichever boss is active, if any.
	/// </summary>
	static AnimationEvent Contact(float time, Collider2D contact) => new AnimationEvent { time = time, contact = contact, target = "Boss" };
}
