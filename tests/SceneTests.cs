/*
 * Drives the example's scenes through Program.Run as a user would, then checks Engine.objects, the
 * draw list of the last frame, PlayerPrefs and the captured console output. The constructor
 * redirects Console into a writer, reloads Menu and runs 3 frames, so Menu's Awake, Start and
 * Update have run before any test body. PlayerPrefs, Time.timeScale and static script fields are
 * never reset between tests, so a test sets each value it depends on. Helpers give each step as a
 * command line, so a test reads like a command script.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scenes that the example builds and drives them as a user does. The
/// engine's state is static, so tests run one at a time; each starts in a started Menu.
/// </summary>
public class SceneTests {
	/// <summary>
	/// Holds every console line printed since this test's constructor; Printed counts lines in it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test.
	/// </summary>
	public SceneTests () {
		Console.SetOut(output);
		Program.Start();
		// On the first of these 3 frames each script gets Awake and then Start.
		Run("wait 0.1");
	}

	static void Run (params string[] lines) {
		foreach(string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// currentLevel is saved before the load, since the level scene reads it; 3 frames then let its
	/// Awake and Start run.
	/// </summary>
	static void Level (int level, string scene = "GamePlay1") {
		Run("pref currentLevel " + level, "load " + scene, "wait 0.1");
	}

	/// <summary>
	/// Sets the kill count to the target and waits 45 frames;
	/// MissionSuccessSavesProgressAndOffersNext shows the success screen appears later than 0.5 s
	/// and by 1.5 s.
	/// </summary>
	static void Win () {
		Run("set GUI_Controller.KilledAnimals " + GameController.enemiesShouldDie, "wait 1.5");
	}

	/// <summary>
	/// Searches inactive objects too, unlike GameObject.Find, and throws when none has the name.
	/// </summary>
	static GameObject Find (string name) {
		return Engine.objects.First(o => o.name == name);
	}

	static bool Active (string name) {
		return Find(name).activeSelf;
	}

	static MenuController1 Menu () {
		return Find("MenuController").GetComponent<MenuController1>();
	}

	static IEnumerable<string> Drawn () {
		return Engine.drawn.Select(d => d.Key);
	}

	/// <summary>
	/// Taps the centre of the rect the last frame recorded for that style: a button drawn at (10,
	/// 20, 100, 40) is tapped at (60, 40), and the frame run by "tap" lets its OnGUI see the tap.
	/// </summary>
	static void Press (string style) {
		Rect rect = Engine.drawn.First(d => d.Key == "button " + style).Value;
		Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	int Printed (string text) {
		return output.ToString().Split('\n').Count(line => line.Contains(text));
	}

	[Fact]
	public void LevelLoadAppliesSavedSettings () {
		// Reset first, since Screen.sleepTimeout is static and the level's setting must be seen to
		// change it.
		Screen.sleepTimeout = 0;
		Run("pref music 1", "pref minimap 2", "pref Quality 1", "pref gun1Unlock 1", "pref gun2Unlock 0");
		Level(1);
		Assert.True(Active("BgMusic") && Active("BgMusic2"));
		// Awake hid the minimap and Update leaves the saved setting in force.
		Assert.False(Active("Minimap"));
		Assert.Equal(0.6f, Find("Light").GetComponent<Light>().intensity);
		Assert.Equal(LightShadows.Soft, Find("Light").GetComponent<Light>().shadows);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(Active("ShopGun1"));
		Assert.False(Active("ShopGun2"));
		Assert.False(Active("PlayerUpper"));
		Run("wait 1");
		Assert.False(Active("Minimap"));
		// Any other setting: Update shows a hidden minimap again and says so.
		Run("pref minimap 0", "wait 0.1");
		// Counts the message Update prints when it shows the hidden minimap again; it appears
		// once.
		Assert.Equal(1, Printed("actieve"));
		Assert.True(Active("Minimap"));
		Assert.True(Active("PlayerUpper"));
		Assert.Equal(Find("PlayerBody").transform.position, Find("PlayerUpper").transform.position);
		Assert.Same(Find("PlayerUpper").transform, Find("MainCamera").transform.parent);
		Assert.Same(Find("PlayerUpper").transform, Find("Weapon").transform.parent);
	}

	[Fact]
	public void LevelStartSetsTargetWaveAndPlayerPosition () {
		Level(3);
		Assert.Equal(10, GameController.enemiesShouldDie);
		// Level 3 brings 8 cloned enemies and level 1 brings 6, with Spawn3 and Spawn1 as the
		// player's position.
		Assert.Equal(8, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
		Assert.Equal(Find("Spawn3").transform.position, Find("Player").transform.position);
		Run("wait 5");
		// After five seconds every spawn object has left the scene.
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Spawn"));
	}

	[Fact]
	public void TargetWaveAndMarkerFollowTheLevel () {
		Level(1);
		Assert.Equal(6, GameController.enemiesShouldDie);
		Assert.Equal(6, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
		Assert.Equal(Find("Spawn1").transform.position, Find("Player").transform.position);
		// Level 11 uses Spawn11, but level 12 uses Spawn2 with a target of 19.
		Level(11);
		Assert.Equal(Find("Spawn11").transform.position, Find("Player").transform.position);
		Level(12);
		Assert.Equal(19, GameController.enemiesShouldDie);
		Assert.Equal(Find("Spawn2").transform.position, Find("Player").transform.position);
	}

	[Fact]
	public void HudShowsKillsHealthAmmoAndPause () {
		Level(1);
		Run("set GUI_Controller.KilledAnimals 2", "set GUI_Controller.health 75", "set GUI_Controller.magzenebullets 12", "set GUI_Controller.totalbullets 90", "wait 0.1");
		Assert.Contains("label \"2\"", Drawn());
		Assert.Contains("label \" / 6\"", Drawn());
		Assert.Contains("label \"100 / 75\"", Drawn());
		Assert.Contains("label \"12 / 90\"", Drawn());
		Assert.Contains("button pausebtnstyle", Drawn());
	}

	[Fact]
	public void HudShowsNoNegativeHealthAndNoPauseAfterFailure () {
		Level(1);
		Run("set GUI_Controller.health -5", "wait 0.1");
		Assert.Contains("label \"100 / 0\"", Drawn());
		Run("set GUI_Controller.missionfailed true", "wait 0.1");
		Assert.Contains("label \" / 6\"", Drawn());
		Assert.DoesNotContain("button pausebtnstyle", Drawn());
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeRetryHome () {
		Level(1);
		Press("pausebtnstyle");
		Run("wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("label \"Game Paused\"", Drawn());
		// The pause screen draws exactly two labels, one being "Game Paused".
		Assert.Equal(2, Drawn().Count(d => d.StartsWith("label")));
		Press("resumestyle");
		Run("wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("button pausebtnstyle", Drawn());

		GameObject gui = Find("GUI");
		Press("pausebtnstyle");
		// Retry runs one frame; the load it queues happens at that frame's end, so the old GUI
		// object is gone and time runs again.
		Press("retrystyle");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("GamePlay1", Application.loadedLevelName);
		Assert.DoesNotContain(gui, Engine.objects);

		Run("wait 0.1");
		// Made after the scene has loaded, so it belongs to the level and
		// DestroypreviousRadarPrefabs finds it by its tag.
		new GameObject("Blip").tag = "Radar";
		Run("send Player DestroypreviousRadarPrefabs");
		Assert.Null(GameObject.FindGameObjectWithTag("Radar"));
		Press("pausebtnstyle");
		Press("homestyle");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSuccessSavesProgressAndOffersNext () {
		Run("pref campaign2Completed 1");
		Level(1, "GamePlay2");
		Run("set GUI_Controller.KilledAnimals 6", "wait 0.5");
		// Not after 0.5 s, but shown once another second has passed.
		Assert.DoesNotContain("label \"Mission Success\"", Drawn());
		Run("wait 1");
		Assert.Contains("label \"Mission Success\"", Drawn());
		Assert.Equal(2, PlayerPrefs.GetInt("campaign2Completed"));
		// Success requests one ad.
		Assert.Equal(1, Printed("AdsManager: ad requested"));
		Press("nextstyle");
		Run("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("GamePlay2", Application.loadedLevelName);
		Assert.Equal(9, GameController.enemiesShouldDie);
	}

	[Fact]
	public void SuccessAtTheLastLevelKeepsProgressAndOffersRetryHome () {
		Run("pref campaign1Completed 5");
		Level(20);
		Win();
		Assert.Contains("label \"Mission Success\"", Drawn());
		Assert.Equal(5, PlayerPrefs.GetInt("campaign1Completed"));
		// At level 20 the saved progress stays 5 and no Next button is drawn.
		Assert.DoesNotContain("button nextstyle", Drawn());
		GameObject gui = Find("GUI");
		Press("retrystyle");
		Assert.DoesNotContain(gui, Engine.objects);
		Assert.Equal(20, PlayerPrefs.GetInt("currentLevel"));
		Run("wait 0.1");
		Win();
		Press("homestyle");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MissionFailedShowsGameOverAndOffersRetryHome () {
		Level(1);
		Run("set GUI_Controller.missionfailed true", "set GUI_Controller.resume false", "wait 0.1");
		Assert.Contains("label \"Game Over\"", Drawn());
		Assert.Equal(1, Printed("AdsManager: ad requested"));
		GameObject gui = Find("GUI");
		Press("retrystyle");
		Assert.DoesNotContain(gui, Engine.objects);
		Run("wait 0.1", "set GUI_Controller.missionfailed true", "set GUI_Controller.resume false", "wait 0.1");
		Press("homestyle");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuStartRemovesFadeInAndUnlocksGuns () {
		// The constructor's Menu load has already printed; clearing keeps only this load's
		// messages.
		output.GetStringBuilder().Clear();
		Run("pref gun3Unlock 0", "load Menu", "wait 0.1");
		Assert.Null(GameObject.FindGameObjectWithTag("fadein"));
		Assert.Equal(1, Printed("AdsManager: interstitial ad requested"));
		Assert.Equal(1, PlayerPrefs.GetInt("gun3Unlock"));
	}

	[Fact]
	public void ButtonSendsItsFunctionAfterItsDelay () {
		// OnMouseDown makes the button send NextFunction 0.2 s later: after 3 frames (0.1 s) Gun1
		// is still shown, after 6 more (0.3 s) Gun2 is.
		Run("send NextButton OnMouseDown", "wait 0.1");
		Assert.True(Active("Gun1"));
		Run("wait 0.2");
		Assert.False(Active("Gun1"));
		Assert.True(Active("Gun2"));
	}

	[Fact]
	public void NextAndBackBrowseWeapons () {
		// Messages sent with send run with no frame, so their results can be checked at once.
		Run("pref soundfx 1", "pref gun2Unlock 0", "send MenuController NextFunction");
		Assert.False(Active("Gun1"));
		Assert.True(Active("Gun2"));
		Assert.Equal(1, Printed("PlayOneShot click"));
		Assert.True(Active("WatchGun") && Active("LockGun"));
		Assert.False(Active("SelectGun"));
		Run("send MenuController BackFunction");
		Assert.True(Active("Gun1"));
		Assert.False(Active("Gun2"));
		Assert.True(Active("SelectGun"));
	}

	[Fact]
	public void BrowsingStopsAtTheEndsAndIsSilentWithoutSound () {
		Run("pref soundfx 0", "send MenuController BackFunction");
		Assert.Equal(0, Menu().gunIndex);
		Run("send MenuController NextFunction", "send MenuController NextFunction", "send MenuController NextFunction", "send MenuController NextFunction");
		Assert.Equal(3, Menu().gunIndex);
		Assert.True(Active("Gun4"));
		Assert.Equal(0, Printed("PlayOneShot"));
		// Engine.Call prints exceptions thrown by scripts rather than passing them on, so a count
		// of "Exception" in the output shows that none occurred at the ends.
		Assert.Equal(0, Printed("Exception"));
	}

	[Fact]
	public void GunChoiceAndUnlocks () {
		Run("pref gun2Unlock 0", "send MenuController NextFunction", "send MenuController unlockGunshere");
		Assert.Equal(1, Printed("buy this item2"));
		Assert.Equal(0, PlayerPrefs.GetInt("gun2Unlock"));
		Run("send MenuController ReleaseGunonADD");
		Assert.Equal(1, PlayerPrefs.GetInt("gun2Unlock"));
		Assert.False(Active("LockGun"));
		Assert.True(Active("SelectGun"));
		Run("send MenuController SelectedGun");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedGun"));
		Run("pref gun4Unlock 0", "send MenuController unlockGun4");
		Assert.Equal(1, PlayerPrefs.GetInt("gun4Unlock"));
	}

	[Fact]
	public void MapsOneAndTwoUnlockOthersAreAlwaysSelectable () {
		// The map index is set straight on the component, with no button.
		Menu().mapIndex = 2;
		Run("pref level3Unlock 0", "send MenuController UnlockMaps");
		Assert.True(Active("MapWatch") && Active("MapLock"));
		Assert.False(Active("MapSelect"));
		Menu().mapIndex = 0;
		Run("send MenuController UnlockMaps");
		Assert.True(Active("MapSelect"));
		Assert.False(Active("MapLock"));
		Menu().mapIndex = 1;
		Run("pref level2Unlock 0", "send MenuController UnlokMapReward");
		Assert.Equal(1, PlayerPrefs.GetInt("level2Unlock"));
		Assert.True(Active("MapSelect"));
		Menu().mapIndex = 2;
		Run("send MenuController UnlokMapReward");
		Assert.Equal(1, PlayerPrefs.GetInt("level3Unlock"));
	}

	[Fact]
	public void PlayOpensTheLevelPanel () {
		// texturestate is static and kept between tests, so each test sets it.
		TextureController.texturestate = 0;
		Run("pref currentMap 5", "send MenuController ShowGamePlay");
		Assert.False(Active("Settings") || Active("MainGui"));
		Assert.False(Find("Settings").GetComponent<Animation>().isPlaying);
		Assert.True(Active("LevelGui") && Active("Level1"));
		Assert.Equal(0, PlayerPrefs.GetInt("currentMap"));
	}

	[Fact]
	public void PlayLeavesTheSettingsAnimationWhenTexturestateIs1 () {
		TextureController.texturestate = 1;
		Run("send MenuController ShowGamePlay");
		Assert.True(Find("Settings").GetComponent<Animation>().isPlaying);
	}

	[Fact]
	public void WeaponsScreenLoadsAndReturns () {
		Run("send MenuController showWeapons", "wait 0.1");
		Assert.Equal("Menu 1", Application.loadedLevelName);
		Run("send MenuController hideWeapons", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RateAndMoreOpenTheStore () {
		Run("send MenuController Rate", "send MenuController More");
		// The Rate and More commands each print one store link through the OpenURL stub.
		Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.shootergame"));
		Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
	}

	[Fact]
	public void RateIconSwapsOnHoverAndShowsTheImage () {
		GUITexture icon = Find("RateIcon").GetComponent<GUITexture>();
		// send calls the mouse handlers directly, as no pointer exists here.
		Run("send RateIcon OnMouseEnter");
		Assert.Equal("rateHover", icon.texture.name);
		Run("send RateIcon OnMouseExit");
		Assert.Equal("rateNormal", icon.texture.name);
		Run("send RateIcon OnMouseDown");
		Assert.True(Active("RateImage"));
	}
}
