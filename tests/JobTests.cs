/*
 * Plays the example's Menu and Level scenes one job at a time through the Game and Engine helpers.
 * Each test loads a scene with Game.Load or Game.Play and sends taps, holds, keys and waits
 * through Game.Run or Engine.Frame. It then checks component fields, materials, played sounds,
 * Time.timeScale and saved prefs. Tests that check saving read the store back with
 * PlayerPrefs.Load(Game.prefs) after the code under test has saved. Several tests seed a score, a
 * loss count or a charge by hand, so that one more event crosses a threshold.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/JOBS.md, played through the example's scenes.
/// </summary>
public class JobTests {
	/// <summary>
	/// The tests expect a dead pooled item to be back at this position after a catch or a miss, and
	/// compare it with whole Vector3 equality.
	/// </summary>
	static readonly Vector3 parked = new Vector3(0, 0, 1);

	[Fact]
	public void MenuShowsItsOptionsAndPlayLoadsTheLevelBehindTheLoadingScreen () {
		// The one tap on Play must both show the loading screen and leave Engine.scene on Level by
		// the time Game.Run returns.
		Game.Load("Menu");
		Assert.NotNull(GameObject.Find("Exit Option"));
		Assert.NotNull(GameObject.Find("Volume Levels Option"));
		GoToScene play = Game.Get<GoToScene>("Play Option");
		Game.Run("tap Play Option");
		Assert.True(play.isLoadScreenShowed);
		Assert.Equal("Level", Engine.scene);
	}

	[Fact]
	public void HelpPanelHoldsTheLevelUntilTappedThenRestoresTheSavedTimeScale () {
		Game.Load("Level");
		Weapon weapon = Game.Get<Weapon>("Firering Weapon");
		// The Level opens frozen: timeScale is 0, the help panel is up, and the launcher and every
		// control are disabled until the panel is tapped.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("Help Panel"));
		Assert.False(weapon.activeStatus);
		Assert.All(Game.Controls(), Assert.False);
		// TS is seeded with 2 rather than 1, so the check after the tap proves the time scale
		// comes from the saved value.
		PlayerPrefs.SetInt("TS", 2);
		Game.Run("tap Help Panel");
		Assert.Equal(2, Time.timeScale);
		Assert.Null(GameObject.Find("Help Panel"));
		Assert.True(weapon.activeStatus);
		Assert.All(Game.Controls(), Assert.True);
	}

	[Fact]
	public void LauncherRevivesPooledItemsAtWholeXsAndEachLaunchRaisesTheSpeeds () {
		Game.Load("Level");
		Game.Run("key space");
		Weapon weapon = Game.Get<Weapon>("Firering Weapon");
		// The pooled bullets are gathered once after the space key, so each one can be followed by
		// index through every frame.
		List<Bullet> items = Engine.Objects.Select(go => go.GetComponent<Bullet>()).Where(bullet => bullet != null).ToList();
		int launches = 0;
		for (int frame = 0; frame < 200; frame++) {
			// Dead flags are snapshotted before each frame, and a bullet that goes from dead to
			// alive during that frame counts as one launch.
			List<bool> dead = items.Select(bullet => bullet.dead).ToList();
			Engine.Frame();
			for (int i = 0; i < items.Count; i++) {
				if (dead[i] && !items[i].dead) {
					launches++;
					Vector3 at = items[i].transform.position;
					// A launch must appear at the launcher's x, which must be a whole number in
					// 26..38.
					Assert.Equal(weapon.transform.position.x, at.x);
					Assert.Equal(System.Math.Round(at.x), at.x);
					Assert.InRange(at.x, 26, 38);
					// y must equal 10 less one frame's fall (speed × Engine.frameTime), so the
					// item starts at 10 and has moved once in its launch frame.
					Assert.Equal(10 - items[i].speed * Engine.frameTime, at.y, 3);
				}
			}
		}
		// The 200 frames must give one to four launches, and each adds 0.025 to appleSpeed from
		// 3.5, so three launches leave 3.575.
		Assert.InRange(launches, 1, 4);
		Assert.Equal(3.5f + 0.025f * launches, weapon.appleSpeed, 3);
	}

	[Fact]
	public void HoldingAControlMovesThePlayerUntilAWallStopsItThatWay () {
		Game.Play();
		Transform player = GameObject.Find("Player").transform;
		// A Began touch at (39, 1) turns the player to the Player Right material before any
		// movement is checked.
		Engine.Frame(KeyCode.None, new Touch(new Vector2(39, 1), TouchPhase.Began));
		Assert.Equal("Player Right", Game.Material("Player"));
		List<string> sounds = Game.Run("hold Right 20");
		// Expected x is 32 + 22 × 0.25 = 37.5, that is 22 steps of 0.25, and the material is back
		// to Player Not Moving afterwards.
		Assert.Equal(32 + 22 * 0.25f, player.position.x, 3);
		Assert.Contains("right", sounds);
		Assert.Equal("Player Not Moving", Game.Material("Player"));
		Game.Run("hold Right 10");
		// Ten more Right frames only reach 37.75, so the wall stops the player there. One Left
		// frame steps back to 37.25, and Right again stops at 37.75.
		Assert.Equal(37.75f, player.position.x, 3);
		Assert.Contains("left", Game.Run("hold Left 1"));
		Assert.Equal(37.25f, player.position.x, 3);
		Game.Run("hold Right 10");
		Assert.Equal(37.75f, player.position.x, 3);
		// A held control plays its loop once; a pause stops it, Resume lets it go on, the touch's end stops it.
		Engine.played.Clear();
		// The left control at (25, 1) stays held through five Stationary frames, yet only a single
		// "left" may be recorded.
		Touch held = new Touch(new Vector2(25, 1), TouchPhase.Stationary);
		for (int i = 0; i < 5; i++) {
			Engine.Frame(KeyCode.None, held);
		}
		Assert.Single(Engine.played, "left");
		// A second touch at (25, 9.5) opens the pause, which must stop audioLeft even though the
		// left touch is still held.
		Engine.Frame(KeyCode.None, held, new Touch(new Vector2(25, 9.5f), TouchPhase.Began));
		Assert.False(Game.Playing("audioLeft"));
		// The Resume tap at (32, 6) is followed by one more held frame before audioLeft is checked
		// as playing again.
		Engine.Frame(KeyCode.None, held, new Touch(new Vector2(32, 6), TouchPhase.Began));
		Engine.Frame(KeyCode.None, held);
		Assert.True(Game.Playing("audioLeft"));
		Engine.Frame(KeyCode.None, new Touch(new Vector2(25, 1), TouchPhase.Ended));
		Assert.False(Game.Playing("audioLeft"));
	}

	[Fact]
	public void CaughtGoodApplesScoreTheirNumberAndPlayTheirSound () {
		Game.Play();
		ChangeHUD hud = Game.Get<ChangeHUD>("HUD");
		int score = 0;
		// Each kind drops at (32, 4) and gets 40 frames. The score adds up across kinds, so both
		// counters read 1, then 3, then 8.
		foreach ((string kind, int number, string sound) in new[] { ("Apple", 1, "apple"), ("Big Apple", 2, "big apple"), ("Super Apple", 5, "super apple") }) {
			Bullet item = Game.Drop(kind, 32, 4);
			List<string> sounds = Game.Run("wait 40");
			score += number;
			Assert.Equal(score, hud.collectedApples);
			Assert.Equal(score, hud.collectedDestroyerPower);
			Assert.Equal(score.ToString(), hud.apples.text);
			Assert.Contains(sound, sounds);
			Assert.True(item.dead);
			Assert.Equal(parked, item.transform.position);
		}
	}

	[Fact]
	public void MissedGoodApplesAndCaughtBadOnesCostLivesWhileOtherMissesGoBackToThePool () {
		Game.Play();
		DeadCounter counter = Game.Get<DeadCounter>("Dead Zone");
		// Going by the assertions, a drop at x 27 is missed and one at x 32 is caught, so this
		// Apple falls through to the Dead Zone.
		Game.Drop("Apple", 27, 3);
		Assert.Contains("not getted apple", Game.Run("wait 60"));
		Assert.Equal(1, counter.falled);
		Assert.Equal("Two Lifes", Game.Material("Lifes"));
		// Missing any of these four kinds leaves falled at 1 and only returns the item to the
		// pool.
		foreach (string kind in new[] { "Infected Apple", "Killing Apple", "Magnet", "Bad Magnet" }) {
			Bullet item = Game.Drop(kind, 27, 3);
			Game.Run("wait 60");
			Assert.True(item.dead);
			Assert.Equal(parked, item.transform.position);
		}
		Assert.Equal(1, counter.falled);
		Game.Drop("Infected Apple", 32, 4);
		Assert.Contains("infected apple", Game.Run("wait 40"));
		Assert.Equal(2, counter.falled);
		Game.Drop("Killing Apple", 32, 4);
		Assert.Contains("killing apple", Game.Run("wait 40"));
		// Catching an Infected Apple costs one life and a Killing Apple costs two, taking falled
		// from 1 to 2 and then to 4.
		Assert.Equal(4, counter.falled);
	}

	[Fact]
	public void FourthLossEndsTheGameAndKeepsAHigherScoreAcrossARestart () {
		Game.Play();
		Game.Get<ChangeHUD>("HUD").collectedApples = 12;
		// With three losses seeded, the one missed Apple is the fourth loss, and the seeded 12
		// becomes the final score.
		Game.Get<DeadCounter>("Dead Zone").falled = 3;
		Game.Drop("Apple", 27, 3);
		Assert.Contains("dead", Game.Run("wait 60"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("12", Game.Get<TextMesh>("Score Text").text);
		Assert.Equal("High Score Panel", Game.Material("Dead Panel"));
		Assert.Equal("Player After Finish", Game.Material("Player"));
		Assert.All(Game.Controls(), Assert.False);
		PlayerPrefs.Load(Game.prefs);
		Assert.Equal(12, PlayerPrefs.GetInt("HighScore", -1));
	}

	[Fact]
	public void TouchingAKillingObjectEndsTheGameAndCanTakeThePlayersCollider () {
		Game.Play();
		GameObject spike = new GameObject("Spike");
		spike.AddComponent<Collider>();
		spike.AddComponent<KillIfCollide>().destroyPlayer = true;
		// The spike sits at (32, 1.5) while the left control is held, so the test can check that
		// the death also silences audioLeft.
		spike.transform.position = new Vector3(32, 1.5f, 0);
		Engine.Frame(KeyCode.None, new Touch(new Vector2(25, 1), TouchPhase.Stationary));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Playing("audioLeft"));
		Assert.NotNull(GameObject.Find("Dead Panel"));
		Assert.NotNull(GameObject.Find("Player"));
		// With destroyPlayer set, the Player object stays but loses its collider.
		Assert.Null(GameObject.Find("Player").collider);
	}

	[Fact]
	public void FullDestroyerClearsEveryBadAppleForAPointEach () {
		Game.Play();
		ChangeHUD hud = Game.Get<ChangeHUD>("HUD");
		// A charge of 48 plus the caught Apple's point reaches 49, which shows the Destroy button
		// and the Full material.
		hud.collectedDestroyerPower = 48;
		Game.Drop("Apple", 32, 4);
		Game.Run("wait 40");
		Assert.True(GameObject.Find("Destroy").renderer.enabled);
		Assert.Equal("Destroyer Full", Game.Material("Destroyer"));
		Game.Drop("Infected Apple", 29, 9);
		Game.Drop("Killing Apple", 35, 9);
		// The pool's parked items carry the tags too, so they are counted with those in play.
		List<Bullet> bad = GameObject.FindGameObjectsWithTag("Infected Apple").Concat(GameObject.FindGameObjectsWithTag("Killing Apple"))
			.Select(go => go.GetComponent<Bullet>()).ToList();
		Assert.Contains("destroyer", Game.Run("tap Destroy"));
		// The score is the caught Apple plus one point for each bad item, parked ones included.
		Assert.Equal(1 + bad.Count, hud.collectedApples);
		Assert.Equal(hud.collectedApples.ToString(), hud.apples.text);
		Assert.Equal(0, hud.collectedDestroyerPower);
		Assert.False(GameObject.Find("Destroy").renderer.enabled);
		Assert.Equal("Destroyer Empty", Game.Material("Destroyer"));
		Assert.All(bad, item => Assert.True(item.dead));
		// One Explosion is spawned per destroyed item and plays the explosion state; all of them
		// are gone 30 frames later.
		Assert.Equal(bad.Count, Engine.Objects.Count(go => go.name == "Explosion"));
		Assert.Equal("explosion", ((Animator)GameObject.Find("Explosion").GetComponentInChildren(typeof(Animator))).state);
		Game.Run("wait 30");
		Assert.Null(GameObject.Find("Explosion"));
	}

	[Fact]
	public void MagnetsFollowThePlayerAndPullTheirKindUntilTheirTimeRunsOut () {
		Game.Play();
		Transform player = GameObject.Find("Player").transform;
		// Magnet lasts 450 frames and pulls Apples, while Bad Magnet lasts 200 and pulls Infected
		// Apples; each is caught at x 31.
		foreach ((string kind, string pulled, int frames) in new[] { ("Magnet", "Apple", 450), ("Bad Magnet", "Infected Apple", 200) }) {
			Bullet magnet = Game.Drop(kind, 31, 4);
			Assert.Contains("magnet", Game.Run("wait 40"));
			// The offset is taken after the catch, so one Left frame shows that the magnet keeps
			// its distance from the moving player.
			float offset = player.position.x - magnet.transform.position.x;
			Game.Run("hold Left 1");
			Assert.Equal(player.position.x - offset, magnet.transform.position.x, 3);
			// The pulled item is dropped far off at (25, 9), yet it must be dead 20 frames later.
			Bullet item = Game.Drop(pulled, 25, 9);
			Game.Run("wait 20");
			Assert.True(item.dead);
			// The waits add up to 40 + 1 + 20 + (frames − 85) = frames − 24, so the magnet is
			// still alive just before its time; 80 more frames pass its end.
			Game.Run("wait " + (frames - 85));
			Assert.True(magnet);
			Game.Run("wait 80");
			Assert.False(magnet);
			Assert.False(Game.Playing("audioMagnet"));
		}
		// Only the pulled Apple scores, and only the pulled Infected Apple costs a life.
		Assert.Equal(1, Game.Get<ChangeHUD>("HUD").collectedApples);
		Assert.Equal(1, Game.Get<DeadCounter>("Dead Zone").falled);
	}

	[Fact]
	public void PauseStopsTimeBehindItsPanelAndResumeRestoresTheSavedOne () {
		Game.Play();
		// TS is seeded with 2, so the check after Resume proves the time scale is restored from
		// the saved value.
		PlayerPrefs.SetInt("TS", 2);
		Assert.Contains("pause", Game.Run("tap Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("Pause Panel"));
		Assert.All(Game.Controls(), Assert.False);
		Game.Run("tap Resume");
		Assert.Equal(2, Time.timeScale);
		Assert.Null(GameObject.Find("Pause Panel"));
		Assert.All(Game.Controls(), Assert.True);
		Assert.False(Game.Playing("audioPause"));
	}

	[Fact]
	public void SoundPanelStepsTheVolumesAndOkSavesAndAppliesThem () {
		Game.Load("Menu");
		// Music saved at 0.8 opens as 80%, next to the effects' 50%.
		PlayerPrefs.SetFloat("MusicVolume", 0.8f);
		Game.Run("tap Volume Levels Option");
		Assert.Equal("80%", Game.Get<TextMesh>("Music Slider").text);
		Assert.Equal("50%", Game.Get<TextMesh>("Effects Slider").text);
		Assert.False(Game.Get<GoToScene>("Play Option").activeStatus);
		// Three Music Up steps from 80% stop at 100%, and six Effects Down steps from 50% stop at
		// 0%.
		Game.Run("tap Music Up", "tap Music Up", "tap Music Up");
		for (int i = 0; i < 6; i++) {
			Game.Run("tap Effects Down");
		}
		Assert.Equal("100%", Game.Get<TextMesh>("Music Slider").text);
		Assert.Equal("0%", Game.Get<TextMesh>("Effects Slider").text);
		Game.Run("tap OK");
		Assert.Null(GameObject.Find("Sound Panel"));
		// OK applies the music volume to the menu camera's audio at once and re-enables all three
		// menu options.
		Assert.Equal(1, GameObject.Find("Menu Camera").audio.volume);
		Assert.True(Game.Get<GoToScene>("Play Option").activeStatus && Game.Get<ExitQuestion>("Exit Option").activeStatus
			&& Game.Get<VolumeLevels>("Volume Levels Option").activeStatus);
		PlayerPrefs.Load(Game.prefs);
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicVolume", -1));
		Assert.Equal(0, PlayerPrefs.GetFloat("EffectsVolume", -1));

		Game.Play();
		Game.Run("tap Pause", "tap Volume Levels Option");
		// Opened over the pause panel, the sound panel leaves Dim Background hidden.
		Assert.False(GameObject.Find("Dim Background").renderer.enabled);
		Game.Run("tap Music Down", "tap Music Down", "tap Effects Up", "tap OK");
		// secondVolume carries the music value and volume carries the effects value, as the
		// scene-start test also shows.
		Assert.Equal(0.3f, Game.Get<PlayAudio>("Audio").secondVolume);
		Assert.Equal(0.6f, Game.Get<PlayAudio>("Audio").volume);
		Assert.NotNull(GameObject.Find("Pause Panel"));
		// Saved tenths open as they are, not a step higher.
		Game.Run("tap Volume Levels Option");
		Assert.Equal("30%", Game.Get<TextMesh>("Music Slider").text);
		Assert.Equal("60%", Game.Get<TextMesh>("Effects Slider").text);
	}

	[Fact]
	public void ExitAsksFirstThenNoFreesTheMenuAndYesQuitsTwoSecondsLater () {
		Game.Load("Menu");
		Game.Run("tap Exit Option");
		// The question freezes time and disables Play until it is answered.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Get<GoToScene>("Play Option").activeStatus);
		Game.Run("tap No");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Exit Panel"));
		Assert.True(Game.Get<GoToScene>("Play Option").activeStatus && Game.Get<ExitQuestion>("Exit Option").activeStatus
			&& Game.Get<VolumeLevels>("Volume Levels Option").activeStatus);
		Game.Run("tap Exit Option", "tap Yes");
		Assert.NotNull(GameObject.Find("Quit Screen"));
		// Yes must not have quit after 90 frames and must have quit after 105.
		Game.Run("wait 90");
		Assert.False(Engine.quit);
		Game.Run("wait 15");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SetScoreSavesTheScoreOnlyWhenItBeatsTheHighScore () {
		// A stored 5 loses to the score of 7 and is replaced; a stored 9 beats it and stays.
		foreach ((int stored, int saved) in new[] { (5, 7), (9, 9) }) {
			Game.Play();
			PlayerPrefs.SetInt("HighScore", stored);
			PlayerPrefs.Save();
			Game.Get<ChangeHUD>("HUD").collectedApples = 7;
			Game.Run("tap Pause", "tap Menu");
			PlayerPrefs.Load(Game.prefs);
			Assert.Equal(saved, PlayerPrefs.GetInt("HighScore", -1));
		}
	}

	[Fact]
	public void SceneStartSavesTheTimeScaleAppliesTheVolumesAndFitsANarrowScreen () {
		// At 1024x768 the side menu options sit at ±4.7 and the menu music opens at 0.5.
		Game.Load("Menu", 1024, 768);
		Assert.Equal(-4.7f, GameObject.Find("Exit Option").transform.position.x, 3);
		Assert.Equal(4.7f, GameObject.Find("Volume Levels Option").transform.position.x, 3);
		Assert.Equal(0.5f, GameObject.Find("Menu Camera").audio.volume);
		PlayerPrefs.SetFloat("MusicVolume", 0.3f);
		PlayerPrefs.SetFloat("EffectsVolume", 0.7f);
		// A time scale of 2 is set before loading the Level, and the scene start must save it
		// under TS.
		Time.timeScale = 2;
		Engine.LoadLevel("Level");
		Engine.Frame();
		Assert.Equal(0.3f, Game.Get<PlayAudio>("Audio").secondVolume);
		Assert.Equal(0.7f, Game.Get<PlayAudio>("Audio").volume);
		Game.AssertLayout(27.2f, 36.8f, 26.7f, 37.3f, 28.2f, 35.8f);
		PlayerPrefs.Load(Game.prefs);
		Assert.Equal(2, PlayerPrefs.GetInt("TS", -1));
	}

	[Fact]
	public void DataManagerStoresEachSettingAndWritesThemToDisk () {
		Game.Load("Menu");
		DataManager data = Game.Get<DataManager>("Data Manager");
		// Every value is set and then written out before the store is reloaded, so each getter
		// reads back what was saved.
		data.setTS(3);
		data.setHighScore(40);
		data.setMute(1);
		data.setMusicVolume(0.2f);
		data.setEffectsVolume(0.9f);
		data.saveDataToDevice();
		PlayerPrefs.Load(Game.prefs);
		Assert.Equal(3, data.getTS());
		Assert.Equal(40, data.getHighScore());
		Assert.True(data.isMuted());
		Assert.Equal(0.2f, data.getMusicVolume());
		Assert.Equal(0.9f, data.getEffectsVolume());
	}

	[Fact]
	public void MoveObjectsBringsAnItemDownToFiveAndTurnsAnObject () {
		Game.Play();
		MoveObjects first = new GameObject("Mover").AddComponent<MoveObjects>();
		new GameObject("Second Mover").AddComponent<MoveObjects>();
		// The first MoveObjects created becomes MoveObjects.use, and a second one does not replace
		// it.
		Assert.Same(first, MoveObjects.use);
		GameObject item = new GameObject("Falling");
		item.AddComponent<Bullet>().speed = 3.5f;
		item.transform.position = new Vector3(30, 9, 0);
		GameObject wheel = new GameObject("Wheel");
		MoveObjects.use.StartCoroutine(MoveObjects.use.Translation(item.transform, new Vector3(0, -6, 0), 1, MoveType.Time));
		MoveObjects.use.StartCoroutine(MoveObjects.use.Rotation(wheel.transform, new Vector3(0, 90, 0), 0.5f));
		Game.Frames(2);
		// A pause holds the item where it is instead of hanging the frame.
		Time.timeScale = 0;
		float y = item.transform.position.y;
		// The frame runs on its own thread with a two-second join, so a frame that never returns
		// fails the test instead of blocking it.
		Thread frame = new Thread(() => Engine.Frame());
		frame.Start();
		bool returned = frame.Join(2000);
		if (!returned) {
			// Ends the hung loop, so the other tests can run.
			item.GetComponent<Bullet>().activeStatus = false;
			frame.Join();
		}
		Assert.True(returned);
		Assert.Equal(y, item.transform.position.y);
		Time.timeScale = 1;
		Game.Frames(8);
		Assert.Equal(5, item.transform.position.y, 3);
		// The half-second rotation is still under way after ten frames and has reached 90° about y
		// after twenty more; only the y and w components are compared.
		Assert.NotEqual(Quaternion.Euler(0, 90, 0), wheel.transform.rotation);
		Game.Frames(20);
		Assert.Equal(Quaternion.Euler(0, 90, 0).y, wheel.transform.rotation.y, 4);
		Assert.Equal(Quaternion.Euler(0, 90, 0).w, wheel.transform.rotation.w, 4);
	}

	[Fact]
	public void AnObjectWithDestroyerIsDestroyedOnceNoCameraShowsIt () {
		Game.Play();
		GameObject leaf = new GameObject("Leaf");
		// With a renderer to be seen by, the leaf survives at y 5 and is gone one frame after
		// being moved to y −20.
		leaf.AddComponent<Renderer>();
		leaf.AddComponent<Destroyer>();
		leaf.transform.position = new Vector3(32, 5, 0);
		Game.Frames(2);
		Assert.True(leaf);
		leaf.transform.position = new Vector3(32, -20, 0);
		Game.Frames(1);
		Assert.False(leaf);
	}
}
