/*
 * Checks the rules and branches under the jobs directly: DataManager defaults and ranges, slider
 * rounding, launcher placement and speed-up, the destroyer and lives thresholds, the high-score
 * comparison, screen layouts and ExitGame. Each test sets fields or prefs by hand, calls a method
 * or runs a frame, and compares the result. Related cases are given as tuples and walked in a
 * loop.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, related cases grouped.
/// </summary>
public class RuleTests {

	[Fact]
	public void DataManagerGivesDefaultsAndKeepsValuesInRange () {
		Game.Load("Menu");
		// Points prefs at a new, unused file name, so every getter starts from its default.
		PlayerPrefs.Load(Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs"));
		DataManager data = Game.Get<DataManager>("Data Manager");
		Assert.Equal(1, data.getTS());
		Assert.Equal(0, data.getHighScore());
		Assert.Equal(0.5f, data.getMusicVolume());
		Assert.Equal(0.5f, data.getEffectsVolume());
		Assert.False(data.isMuted());
		// Reading Mute with no value also writes 0 back.
		Assert.Equal(0, PlayerPrefs.GetInt("Mute", -1));

		// setTS(0) writes nothing, 1.7 is stored truncated to 1, and a stored 0 reads back as 1.
		data.setTS(0);
		Assert.Equal(-1, PlayerPrefs.GetInt("TS", -1));
		data.setTS(1.7f);
		Assert.Equal(1, PlayerPrefs.GetInt("TS", -1));
		PlayerPrefs.SetInt("TS", 0);
		Assert.Equal(1, data.getTS());

		// A negative high score comes back as 0 both ways: through setHighScore(−5) and when −3 is
		// stored directly.
		data.setHighScore(-5);
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore", -1));
		PlayerPrefs.SetInt("HighScore", -3);
		Assert.Equal(0, data.getHighScore());

		// A Mute of 5 reads as not muted and is reset to 0.
		PlayerPrefs.SetInt("Mute", 5);
		Assert.False(data.isMuted());
		Assert.Equal(0, PlayerPrefs.GetInt("Mute", -1));

		// The setters ignore out-of-range volumes and keep 0.3, while the same values stored
		// directly read back as 0.5.
		foreach (float wrong in new[] { 1.5f, -0.1f }) {
			data.setMusicVolume(0.3f);
			data.setEffectsVolume(0.3f);
			data.setMusicVolume(wrong);
			data.setEffectsVolume(wrong);
			Assert.Equal(0.3f, data.getMusicVolume());
			Assert.Equal(0.3f, data.getEffectsVolume());
			PlayerPrefs.SetFloat("MusicVolume", wrong);
			PlayerPrefs.SetFloat("EffectsVolume", wrong);
			Assert.Equal(0.5f, data.getMusicVolume());
			Assert.Equal(0.5f, data.getEffectsVolume());
		}
	}

	[Fact]
	public void SlidersRoundUpToTheNextStepOfTen () {
		Game.Load("Menu");
		Game.Run("tap Volume Levels Option");
		SoundSliders sliders = Game.Get<SoundSliders>("Sound Panel");
		HideSoundPanel ok = Game.Get<HideSoundPanel>("OK");
		// The sliders' correctVolume rounds a percent up to the next ten: 0.5 gives 10, 10.1 gives
		// 20, 90.1 gives 100, and NaN gives 50.
		foreach ((float volume, int percent) in new[] { (0f, 0), (0.5f, 10), (10f, 10), (10.1f, 20), (90f, 90), (90.1f, 100), (float.NaN, 50) }) {
			Assert.Equal(percent, sliders.correctVolume(volume));
		}
		// The OK button's version does the same in tenths: 0.05 gives 0.1, 0.11 gives 0.2, and
		// 0.95 gives 1.
		foreach ((float volume, float step) in new[] { (0f, 0f), (0.05f, 0.1f), (0.1f, 0.1f), (0.11f, 0.2f), (0.9f, 0.9f), (0.95f, 1f) }) {
			Assert.Equal(step, ok.correctVolume(volume));
		}
	}

	[Fact]
	public void LauncherXIsAWholeNumberWithinItsTruncatedBoundsAndSpeedsRiseOnlyOnALaunch () {
		Game.Play();
		Weapon weapon = Game.Get<Weapon>("Firering Weapon");
		// The bounds 26.9 and 30.5 truncate to 26 and 30, and 300 moves must hit every whole x
		// from 26 to 30.
		weapon.minPosition = 26.9f;
		weapon.maxPosition = 30.5f;
		HashSet<float> xs = new HashSet<float>();
		for (int i = 0; i < 300; i++) {
			weapon.changeWeaponPosition();
			xs.Add(weapon.transform.position.x);
		}
		Assert.Equal(new HashSet<float> { 26, 27, 28, 29, 30 }, xs);

		List<Bullet> items = Engine.Objects.Select(go => go.GetComponent<Bullet>()).Where(bullet => bullet != null).ToList();
		// With every item alive, 50 shots launch nothing and appleSpeed stays at 3.5.
		items.ForEach(item => item.dead = false);
		for (int i = 0; i < 50; i++) {
			weapon.getRandomBullet();
			weapon.Shoot();
		}
		Assert.Equal(3.5f, weapon.appleSpeed);
		items.ForEach(item => item.dead = true);
		// With every item dead, a shot that revives one adds 0.025 and any other shot adds
		// nothing.
		for (int i = 0; i < 30; i++) {
			float speed = weapon.appleSpeed;
			int dead = items.Count(item => item.dead);
			weapon.getRandomBullet();
			weapon.Shoot();
			Assert.Equal(speed + (items.Count(item => item.dead) < dead ? 0.025f : 0), weapon.appleSpeed, 4);
		}
		Assert.True(items.Count(item => !item.dead) is > 0 and < 30);
	}

	[Fact]
	public void DestroyerShowsTheChargeLevelByItsThresholds () {
		Game.Play();
		ChangeHUD hud = Game.Get<ChangeHUD>("HUD");
		(int, string)[] cases = { (10, "Low"), (20, "Medium"), (30, "High"), (45, "High"), (49, "Full"), (9, "Empty"),
			(19, "Low"), (29, "Medium"), (39, "High"), (0, "High") };
		foreach ((int charge, string level) in cases) {
			hud.collectedDestroyerPower = charge;
			Engine.Frame();
			Assert.Equal("Destroyer " + level, Game.Material("Destroyer"));
		}
	}

	[Fact]
	public void LivesShowFromThreeToNoneAndTheFourthLossEndsTheGame () {
		Game.Play();
		DeadCounter counter = Game.Get<DeadCounter>("Dead Zone");
		// Losses 0 to 3 each pick a lives material; the fourth loss keeps No Lifes and also sets
		// timeScale to 0.
		foreach ((int lost, string lives, float timeScale) in new[] { (0, "Three Lifes", 1f), (1, "Two Lifes", 1f), (2, "One Life", 1f), (3, "No Lifes", 1f), (4, "No Lifes", 0f) }) {
			counter.falled = lost;
			Engine.Frame();
			Assert.Equal(lives, Game.Material("Lifes"));
			Assert.Equal(timeScale, Time.timeScale);
		}
	}

	[Fact]
	public void OnlyAStrictlyHigherScoreBecomesTheHighScore () {
		// With 5 stored, a score of 6 is saved, blanks HighScore Text and shows the High Score
		// Panel; a tying 5 keeps 5 and shows it on the Score Panel.
		foreach ((int score, string shown, string panel) in new[] { (6, "", "High Score Panel"), (5, "5", "Score Panel") }) {
			Game.Play();
			PlayerPrefs.SetInt("HighScore", 5);
			Game.Get<ChangeHUD>("HUD").collectedApples = score;
			Game.Get<DeadCounter>("Dead Zone").falled = 4;
			Engine.Frame();
			Assert.Equal(shown, Game.Get<TextMesh>("HighScore Text").text);
			Assert.Equal(panel, Game.Material("Dead Panel"));
			Assert.Equal(score, PlayerPrefs.GetInt("HighScore", -1));
		}
	}

	[Fact]
	public void SetPrefsMovesTheControlsForEachKindOfScreen () {
		Game.Load("Level", 1280, 720);
		// 1280x720 and 1360x720 share the 24.5/39.5 pair, 1440x720 moves every point, and the Menu
		// at 1440x720 puts the side options at ±3.4.
		Game.AssertLayout(25, 39, 24.5f, 39.5f, 26, 38);
		Game.Load("Level", 1360, 720);
		Game.AssertLayout(24.7f, 39.3f, 24.5f, 39.5f, 25.7f, 38.3f);
		Game.Load("Level", 1440, 720);
		Game.AssertLayout(25.9f, 38.1f, 25.4f, 38.6f, 26.9f, 37.1f);
		Game.Load("Menu", 1440, 720);
		Assert.Equal(-3.4f, GameObject.Find("Exit Option").transform.position.x, 3);
		Assert.Equal(3.4f, GameObject.Find("Volume Levels Option").transform.position.x, 3);
	}

	[Fact]
	public void ExitGameGoesToTheMenuOrWithNeitherOptionQuitsAtOnce () {
		Game.Play();
		Game.Run("tap Pause", "tap Menu");
		Assert.Equal("Menu", Engine.scene);
		GameObject quit = new GameObject("Quit");
		quit.AddComponent<Collider>();
		quit.AddComponent<ExitGame>();
		quit.transform.position = new Vector3(0, -4, 0);
		// An empty frame runs before the touch, so the new Quit object is set up before it is
		// touched at (0, −4).
		Engine.Frame();
		Engine.Frame(KeyCode.None, new Touch(new Vector2(0, -4), TouchPhase.Began));
		Assert.True(Engine.quit);
	}
}
