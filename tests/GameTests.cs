/*
 * Plays the game end to end through Host, inside this process. In-process tests first call Launch
 * to clear PlayerPrefs, start the host and seed saved progress. They then click named buttons,
 * advance game time with Host.Wait, and assert on the text Host.Show returns or on the console log
 * captured in printed. Fight, Tap and WaitFor move play along, and Skill and Hit check how far the
 * Health value read from the screen drops. RunHost instead starts the host as its own process, so
 * progress persists to a file between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does and plays it with the host's click, wait and show.
public class GameTests
{
	/// <summary>
	/// Collects all console output, including the logged URL and ad messages, so tests can assert
	/// on the log. xUnit makes a new instance for each test, so each test gets a fresh writer.
	/// </summary>
	readonly StringWriter printed = new StringWriter();

	public GameTests() => Console.SetOut(printed);

	// A first launch, then the saved progress of a player who got that far.
	static void Launch(params (string key, int value)[] saved)
	{
		// Clearing first makes every Launch a first launch. The seeded values are written after
		// Host.Start so the starting progress written at launch doesn't replace them.
		PlayerPrefs.DeleteAll();
		Host.Start();
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
	}

	static void Click(params string[] names)
	{
		// Host.Click returns false for a missing or refused button, and the failure message names
		// the button.
		foreach (string name in names) Assert.True(Host.Click(name), name);
	}

	static string Screen => Host.Show();

	/// <summary>
	/// Reads the number from a line such as Health "960". int.Parse throws when the screen shows no
	/// Health line.
	/// </summary>
	static int Health => int.Parse(Regex.Match(Screen, "Health \"(\\d+)\"").Groups[1].Value);

	// From the menu or the level map into the fight of that level.
	static void Fight(int level)
	{
		if (Screen.StartsWith("Scene Menu")) Click("Play");
		// Levels above 20 are on the second park page, reached with Next.
		if (level > 20) Click("Next");
		Click("Level" + level);
		// Clicking a level first shows a Loading screen, and 0.04 s of game time brings up the
		// fight.
		Host.Wait(0.04f);
	}

	static void Tap(int times)
	{
		for (int tap = 0; tap < times; tap++)
		{
			Click("Tap");
			// Each tap is followed by 0.3 s of game time, so Tap(25) advances 7.5 s.
			Host.Wait(0.3f);
		}
	}

	// Game seconds until the screen shows that text.
	static float WaitFor(string shown)
	{
		float seconds = 0;
		// Steps in 0.02 s increments and returns the total, so a result of 2.0 means 100 steps. It
		// returns 0 if the text is already shown. The 100 s cap fails the test instead of looping
		// forever.
		for (; !Screen.Contains(shown); seconds += 0.02f)
		{
			Assert.True(seconds < 100, shown);
			Host.Wait(0.02f);
		}
		return seconds;
	}

	static string RunHost(string prefs, params string[] commands)
	{
		// Runs the built host assembly with dotnet, so between runs PlayerPrefs really pass
		// through the file named in PLAYERPREFS_FILE.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS_FILE"] = prefs;
		using Process host = Process.Start(start);
		// Every run ends with quit, so the process exits and ReadToEnd returns.
		host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output;
	}

	[Fact]
	public void FirstLaunchWritesTheStartingProgressOnce()
	{
		// A new temp file name means no saved prefs exist, so the first run is a first launch.
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		RunHost(prefs);
		Assert.Equal(new[] { "LEVELS=1", "DAMAGE=1", "FOOTBALL_SKILL=1", "BIGBOOM_SKILL=1", "SAIYA_SKILL=1", "TOTALGOLD=50", "FIRST_LOG_GAME=1" }, File.ReadAllLines(prefs));
		// Buying Damage for the 50 starting gold and saving persists the purchase, and the third
		// run reads it back.
		RunHost(prefs, "click Shop", "click Damage", "click Save");
		string later = RunHost(prefs, "click Shop", "show");
		File.Delete(prefs);
		Assert.Contains("Damage_Level \"Lvl +2\"", later);
		Assert.Contains("TotalGold \"0\"", later);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenesAtNormalSpeed()
	{
		// At DAMAGE 20 a tap deals 800, so two taps beat level 1's 1000 health.
		Launch(("DAMAGE", 20));
		Click("Play");
		Assert.StartsWith("Scene Level", Screen);
		Click("Home", "Shop");
		Assert.StartsWith("Scene Shop", Screen);
		Click("Home");
		Fight(1);
		Click("Pause", "Home");
		Assert.StartsWith("Scene Menu", Screen);
		// Pause stops time, so going Home from it must put Time.timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
		Fight(1);
		Tap(2);
		WaitFor("LevelComplete");
		Click("Levels");
		Assert.StartsWith("Scene Level", Screen);
		Fight(1);
		// With no taps the timer runs out and the fight ends in GameOver.
		WaitFor("GameOver");
		Click("Retry");
		Host.Wait(1.1f);
		// Retry restarts the 60 s timer, which reads 59 after 1.1 s.
		Assert.Contains("Timer \"59\"", Screen);
	}

	[Fact]
	public void GoogleAndFacebookOpenTheirPages()
	{
		Launch();
		Click("Google", "Facebook");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio\nOpenURL https://www.facebook.com\n", printed.ToString());
	}

	[Fact]
	public void LevelMapOpensOnlyUnlockedLevelsWithTheirBoss()
	{
		Launch(("LEVELS", 3));
		Click("Play");
		// LEVELS 3 unlocks levels 1 to 3 only. Level 4 is refused and no loading starts.
		Assert.Contains("  Level3 [Unlock] <button>\n  Level4 [Lock] <button off>\n", Screen);
		Assert.False(Host.Click("Level4"));
		Assert.DoesNotContain("Loading", Screen);
		Click("Level2");
		Assert.Contains("Loading [Loading]", Screen);
		Host.Wait(0.04f);
		Assert.Contains("Health \"4000\"", Screen);
	}

	[Fact]
	public void NextAndBackSwitchTheParkPages()
	{
		Launch(("LEVELS", 40));
		Click("Play", "Next");
		Assert.Contains("Park2\n  Level21 [Unlock] <button>", Screen);
		Assert.DoesNotContain("Park1", Screen);
		Click("Back");
		Assert.Contains("Park1\n  Level1 [Unlock] <button>", Screen);
		Assert.DoesNotContain("Park2", Screen);
	}

	[Fact]
	public void WonFightPaysTheAwardAndUnlocksTheNextLevelOnce()
	{
		Launch();
		Fight(1);
		Tap(1);
		// At DAMAGE 1 a tap takes 40 health, the shop's Damage_Value, and pays 1 gold.
		Assert.Contains("Health \"960\"\n  BossHealth 960/1000\n  Gold \"1\"", Screen);
		Tap(24);
		// Twenty-five taps of 40 clear the 1000 health. The complete screen comes about two
		// seconds after the last tap.
		Assert.InRange(WaitFor("LevelComplete"), 1.8f, 2);
		// WonTotal 425 is the starting 50 gold plus the 375 award.
		Assert.Contains("Star3 [Star]\n  Award \"375\"\n  WonGold \"125\"\n  WonTotal \"425\"", Screen);
		Assert.Equal(2, PlayerPrefs.GetInt("LEVELS"));
		Assert.Equal(425, PlayerPrefs.GetInt("TOTALGOLD"));
		Click("Levels");
		Fight(1);
		Tap(25);
		WaitFor("LevelComplete");
		// Beating an already won level again leaves LEVELS at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LEVELS"));
	}

	[Fact]
	public void LostFightSavesTheHitGoldTwoSecondsAfterTheTimer()
	{
		Launch();
		Fight(1);
		Tap(1);
		// The 60 s timer reads 0 after 59 to 61 s, and GameOver follows about 2 s later.
		Assert.InRange(WaitFor("Timer \"0\""), 59, 61);
		Assert.InRange(WaitFor("GameOver"), 1.9f, 2.1f);
		Assert.Contains("GameOver\n  LostGold \"1\"\n  LostTotal \"51\"", Screen);
		Assert.Equal(51, PlayerPrefs.GetInt("TOTALGOLD"));
	}

	[Fact]
	public void PauseStopsTimerClipsAndAttacksUntilResume()
	{
		Launch(("DAMAGE", 20));
		Fight(1);
		Click("Tap", "Pause");
		Host.Wait(5);
		Assert.False(Host.Click("Tap"));
		Click("Resume");
		// While paused, the tap already clicked has not landed. It takes its 800 only after
		// Resume.
		Assert.Contains("Timer \"60\"\n  Health \"1000\"", Screen);
		Host.Wait(1);
		Assert.Contains("Timer \"59\"\n  Health \"200\"", Screen);
		Tap(1);
		Click("Pause");
		// Right after a tap, the Pause click is accepted but the pause panel doesn't appear.
		Assert.DoesNotContain("Pause\n", Screen);
	}

	// Each skill hits once for damage_Player x its level's value, while Tap is refused, then refills.
	static void Skill(string name, int damage, float cooldown)
	{
		int health = Health;
		Click(name, "Tap");
		// Right after use, the skill button shows a fill starting at 0. The Tap click is accepted,
		// but the health check below shows it adds no damage.
		Assert.Matches(name + " \\[" + name + " 0[.\\]]", Screen);
		Host.Wait(1.5f);
		Assert.Equal(health - damage, Health);
		// A second click during cooldown deals nothing more.
		Click(name);
		Host.Wait(1.5f);
		Assert.Equal(health - damage, Health);
		// Adding 3.04 to the wait gives the full cooldown, so FootBall's 6 s means WaitFor returns
		// about 2.96.
		Assert.InRange(WaitFor(name + " [" + name + "] <button>") + 3.04f, cooldown - 0.05f, cooldown + 0.05f);
	}

	[Fact]
	public void AttacksDealTheUpgradedDamageAndSkillsCoolDown()
	{
		Launch(("LEVELS", 20), ("DAMAGE", 20), ("FOOTBALL_SKILL", 5), ("BIGBOOM_SKILL", 5), ("SAIYA_SKILL", 5));
		Fight(20);
		Tap(1);
		// Level 20's boss starts at 400000, so one tap of 800 leaves 399200. At skill level 5 the
		// multipliers are 8, 20 and 12.
		Assert.Equal(399200, Health);
		Skill("FootBall", 800 * 8, 6);
		Skill("BigBoom", 800 * 20, 20);
		Skill("Kame", 800 * 12, 13);
	}

	static void Hit(string attack, int damage, string power)
	{
		int health = Health;
		Click(attack);
		Host.Wait(1.3f);
		Assert.Equal(health - damage, Health);
		// The text after "image" in the Power line is the bar's fill, and it is empty once the bar
		// is full.
		Assert.Contains("Power [image" + power + "]\n", Screen);
	}

	static void TapUntilFull()
	{
		while (!Screen.Contains("Power [image]\n")) Tap(1);
	}

	[Fact]
	public void PowerFormsMultiplyDamageUpToTheLastForm()
	{
		Launch(("LEVELS", 20), ("DAMAGE", 20));
		Fight(20);
		Hit("BigBoom", 800 * 8, " 0.64");
		Click("SuperSaiyan");
		// Clicking before the bar is full leaves damage at 800.
		Assert.Contains("Damage \"800\"", Screen);
		TapUntilFull();
		Click("SuperSaiyan");
		// Each form adds the base 800, giving 1600, 2400 and 3200, and the skill multipliers apply
		// to that.
		Assert.Contains("Damage \"1600  SS1\"", Screen);
		Hit("FootBall", 1600 * 3, " 0.096");
		TapUntilFull();
		Click("SuperSaiyan");
		Assert.Contains("Damage \"2400  SS2\"", Screen);
		Hit("FootBall", 2400 * 3, " 0.048");
		WaitFor("BigBoom [BigBoom] <button>");
		Hit("BigBoom", 2400 * 8, " 0.176");
		TapUntilFull();
		Click("SuperSaiyan");
		Assert.Contains("Damage \"3200  SS3\"", Screen);
		WaitFor("BigBoom [BigBoom] <button>");
		// In the last form BigBoom doubles again, 2 x 3200 x 8 = 51200, and the bar empties to 0.
		Hit("BigBoom", 2 * 3200 * 8, " 0");
		Click("SuperSaiyan");
		// There is no form after SS3.
		Assert.Contains("Damage \"3200  SS3\"", Screen);
	}

	[Fact]
	public void ShopSellsWhatTheGoldPaysAndSaveWritesIt()
	{
		Launch();
		Click("Shop");
		// With 50 gold only Damage, priced 50, can be bought. The other upgrades and Save show
		// locked.
		Assert.Contains("  Damage [Unlock] <button>\n  Damage_Value \"40\"\n  Damage_Next \"+ 5\"\n  Damage_Price \"50\"\n  Damage_Level \"Lvl +1\"\n"
			+ "  FootBall [Lock] <button off>\n  FootBall_Value \"X 3\"\n  FootBall_Next \"X 4\"\n  FootBall_Price \"700\"\n  FootBall_Level \"Lvl +1\"\n"
			+ "  BigBoom [Lock] <button off>\n  BigBoom_Value \"X 8\"\n  BigBoom_Next \"X 10\"\n  BigBoom_Price \"3000\"\n  BigBoom_Level \"Lvl +1\"\n"
			+ "  Sayia [Lock] <button off>\n  Sayia_Value \"X 4\"\n  Sayia_Next \"X 5\"\n  Sayia_Price \"1500\"\n  Sayia_Level \"Lvl +1\"\n"
			+ "  TotalGold \"50\"\n  Save [LockSave] <button off>\n", Screen);
		Click("Damage");
		// At level 2 the price rises to 100. Spending all the gold locks Damage and enables Save.
		Assert.Contains("  Damage [Lock] <button off>\n  Damage_Value \"45\"\n  Damage_Next \"+ 7\"\n  Damage_Price \"100\"\n  Damage_Level \"Lvl +2\"\n", Screen);
		Assert.Contains("  TotalGold \"0\"\n  Save [Save] <button>\n", Screen);
		Assert.False(Host.Click("Damage"));
		Click("Save", "Home", "Shop");
		Assert.Contains("Damage_Level \"Lvl +2\"", Screen);
		Assert.Contains("TotalGold \"0\"", Screen);
		Assert.Equal(2, PlayerPrefs.GetInt("DAMAGE"));
	}

	[Fact]
	public void FreeGoldAddsAWatchedVideosGoldOnce()
	{
		Launch();
		Click("Shop");
		// No video is ready yet: nothing plays and the button stays for a later try.
		UnityEngine.Advertisements.Advertisement.Initialize("");
		Click("FreeGold");
		Assert.Contains("TotalGold \"50\"", Screen);
		// The video adds to the gold left after a saved purchase.
		Click("Damage", "Save");
		UnityEngine.Advertisements.Advertisement.Initialize("1000001");
		Click("FreeGold");
		// The saved purchase left 0 gold, so all 300 gold comes from the video. It is saved at
		// once.
		Assert.Contains("TotalGold \"300\"", Screen);
		Assert.Equal(300, PlayerPrefs.GetInt("TOTALGOLD"));
		// After one reward the FreeGold button is refused.
		Assert.False(Host.Click("FreeGold"));
	}

	[Fact]
	public void BannerShowsInTheMenuAndHidesOnLeavingIt()
	{
		Launch();
		Assert.EndsWith("HandleAdLoaded event received.\nBanner ad shown: ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX\n", printed.ToString());
		Click("Play", "Home", "Shop");
		// Leaving the menu twice, to the level map and to the shop, hides the banner each time.
		Assert.Equal(2, Regex.Matches(printed.ToString(), "Banner ad hidden").Count);
	}

	[Fact]
	public void InterstitialIsShownAfterALossAndDestroyedOnLeaving()
	{
		Launch();
		Fight(1);
		// The interstitial loads when the fight starts, is shown once the fight is lost, and is
		// destroyed on Home.
		Assert.EndsWith("HandleInterstitialLoaded event received.\n", printed.ToString());
		WaitFor("GameOver");
		Assert.EndsWith("Interstitial ad shown: ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX\n", printed.ToString());
		Click("Home");
		Assert.EndsWith("Interstitial ad destroyed: ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX\n", printed.ToString());
	}

	[Theory]
	[InlineData(25, 3)]
	[InlineData(24, 2)]
	[InlineData(15, 2)]
	[InlineData(14, 1)]
	public void StarsFollowTheSecondsLeft(int secondsLeft, int stars)
	{
		Launch(("DAMAGE", 20));
		Fight(1);
		Tap(1);
		// After one tap of 800, the winning tap waits until the timer reads secondsLeft. At 25 s
		// this gives three stars, at 24 and 15 two, and at 14 one, with 102 gold per star.
		WaitFor("Timer \"" + secondsLeft + "\"");
		Tap(1);
		WaitFor("LevelComplete");
		Assert.Equal(stars, Regex.Matches(Screen, "Star\\d \\[Star\\]").Count);
		Assert.Contains("Award \"" + 102 * stars + "\"", Screen);
	}

	[Theory]
	[InlineData(21, 1000)]
	[InlineData(40, 400000)]
	public void LevelsAbove20FightTheSameBossesAgain(int level, int health)
	{
		Launch(("LEVELS", 40));
		Fight(level);
		// Level 21 has level 1's 1000 health, and level 40 has level 20's 400000.
		Assert.Equal(health, Health);
	}
}
