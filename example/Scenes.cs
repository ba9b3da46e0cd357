/*
 * Register gives Engine a builder for each scene name, and each builder creates GameObjects
 * through Make, Button and Panel and wires scripts to them through their public fields. Objects
 * that appear only later, such as panels, the loading and quit screens and the explosion, are
 * built, passed to Engine.Prefab, and the result is stored in the field of the script that uses
 * it. Managers adds the same helper objects to both scenes. Touches hit whichever collider lies
 * nearest the camera, so the z of each object decides what takes a touch.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part that Unity's scene files would: builds the "Menu" and "Level" scenes and
/// their prefabs with the scripts attached and set. Materials and clips are blank, named for what
/// they stand for. The level spans x 24..40 and y 0..10, with the launcher at the top and the
/// player above the dead zone; panels and controls lie in front of it, toward the camera.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Level", Level);
	}

	static void Menu () {
		// The camera sits at z -25, and Camera.Sees needs a point's z to be greater than the
		// eye's, so everything built at z -5 or more is in front of it. With the default
		// orthographicSize of 5 at 1280x720, it sees y -5..5 and x -8.89..8.89.
		GameObject camera = Make("Menu Camera", 0, 0, -25, null);
		// Camera.main looks for this tag, and Show, among others, depends on it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = new AudioClip("music");
		music.loop = true;
		Managers();
		GoToScene play = Button("Play Option", 0, 1.5f, 0, null).AddComponent<GoToScene>();
		play.toScene = "Level";
		play.useLoadScreen = true;
		play.loadingScreen = Engine.Prefab(Panel("Loading Screen", null));
		ExitQuestion exit = Button("Exit Option", -2.5f, -2, 0, null).AddComponent<ExitQuestion>();
		exit.exitPanel = ExitPanel();
		VolumeLevels volume = Button("Volume Levels Option", 2.5f, -2, 0, null).AddComponent<VolumeLevels>();
		volume.soundPanel = SoundPanel();
	}

	static void Level () {
		GameObject camera = Make("Level Camera", 32, 5, -25, null);
		camera.tag = "MainCamera";
		// From (32, 5) with size 5.5 at 1280x720, the view is y -0.5..10.5 and x 32 ± 9.78, that
		// is 22.2..41.8, which covers the level's 24..40.
		camera.AddComponent<Camera>().orthographicSize = 5.5f;
		Managers();
		PlayAudio audio = Make("Audio", 0, 0, 0, null).AddComponent<PlayAudio>();
		audio.rightSound = new AudioClip("right");
		audio.leftSound = new AudioClip("left");
		audio.bulletSound = new AudioClip("bullet");
		audio.deadSound = new AudioClip("dead");
		audio.pauseSound = new AudioClip("pause");
		audio.getAppleSound = new AudioClip("apple");
		audio.getBigAppleSound = new AudioClip("big apple");
		audio.getSuperAppleSound = new AudioClip("super apple");
		audio.getInfectedAppleSound = new AudioClip("infected apple");
		audio.getKillingAppleSound = new AudioClip("killing apple");
		audio.notGettedAppleSound = new AudioClip("not getted apple");
		audio.destroyBadApplesSound = new AudioClip("destroyer");
		audio.magnetSound = new AudioClip("magnet");
		GameObject hud = Make("HUD", 32, 10, -5, null);
		// The HUD's ChangeHUD writes into a TextMesh on its own object, set at z -5 in front of
		// the level.
		hud.AddComponent<ChangeHUD>().apples = hud.AddComponent<TextMesh>();

		Material notMoving = new Material("Player Not Moving");
		GameObject player = Button("Player", 32, 1.5f, 0, null);
		player.tag = "Player";
		// The same Material object is given to both move controls below as notMovingMaterial, so
		// all three refer to one material.
		player.renderer.material = notMoving;
		// Widened to 3 by 1 so the player is three units wide for overlaps.
		player.collider.size = new Vector3(3, 1, 1);
		player.AddComponent<PlayerController>().speed = 0.25f;
		Dead dead = player.AddComponent<Dead>();
		dead.playerAfterFinishMaterial = new Material("Player After Finish");
		dead.scorePanelMaterial = new Material("Score Panel");
		dead.highScorePanelMaterial = new Material("High Score Panel");
		dead.deadPanel = DeadPanel();

		Transform controls = Make("Controls", 0, 0, 0, null).transform;
		Button("Pause", 25, 9.5f, -5, controls).AddComponent<PauseGame>().pausePanel = PausePanel();
		// Builds both move buttons in one loop. Left goes at x 25 with left set, and Right at x 39
		// with right set. Each gets new left and right materials but the shared not-moving one.
		foreach (bool right in new[] { false, true }) {
			PlayerMoveController move = Button(right ? "Right" : "Left", right ? 39 : 25, 1, -5, controls).AddComponent<PlayerMoveController>();
			move.right = right;
			move.left = !right;
			move.leftMaterial = new Material("Player Left");
			move.rightMaterial = new Material("Player Right");
			move.notMovingMaterial = notMoving;
		}
		// Five materials, one for each level of destroyer power.
		BadApplesDestroyer destroy = Button("Destroy", 39, 9.5f, -5, controls).AddComponent<BadApplesDestroyer>();
		destroy.noDestroyerPower = new Material("Destroyer Empty");
		destroy.minimumDestroyerPower = new Material("Destroyer Low");
		destroy.mediumDestroyerPower = new Material("Destroyer Medium");
		destroy.beforeMaximumDestroyerPower = new Material("Destroyer High");
		destroy.maximumDestroyerPower = new Material("Destroyer Full");
		// Gets a Renderer but no collider, so the explosion never takes a touch. Its Animator is
		// on a child object, and the whole thing becomes a prefab for the destroyer to spawn.
		GameObject explosion = Make("Explosion", 0, 0, 0, null);
		explosion.AddComponent<Renderer>().material = new Material("Explosion");
		explosion.AddComponent<Explosion>();
		Make("Explosion Animation", 0, 0, 0, explosion.transform).AddComponent<Animator>();
		destroy.explosion = Engine.Prefab(explosion);
		// Shown markers with no material set and no collider, so a touch passes through them.
		Make("Destroyer", 37.5f, 9.5f, -5, null).AddComponent<Renderer>();
		Make("Lifes", 26.5f, 9.5f, -5, null).AddComponent<Renderer>();

		// The collider is 14 wide and centred on x 32, so it spans x 25..39 and y -0.5..0.5. The
		// player at y 1.5, one unit high, spans 1..2 and does not overlap it.
		DeadCounter deadZone = Make("Dead Zone", 32, 0, 0, null).AddComponent<DeadCounter>();
		deadZone.gameObject.AddComponent<Collider>().size = new Vector3(14, 1, 1);
		deadZone.noLifes = new Material("No Lifes");
		deadZone.oneLife = new Material("One Life");
		deadZone.twoLifes = new Material("Two Lifes");
		deadZone.threeLifes = new Material("Three Lifes");
		foreach (bool right in new[] { false, true }) {
			// Each wall is 1 wide and 12 high at x 24.5 or 39.5, so their inner faces are at 25
			// and 39. The player, 3 wide, overlaps a wall once its centre is within 2 of the
			// wall's centre, that is below x 26.5 or above x 37.5.
			GameObject wall = Make(right ? "Right Wall" : "Left Wall", right ? 39.5f : 24.5f, 5, 0, null);
			wall.AddComponent<Collider>().size = new Vector3(1, 12, 1);
			StopMoveIfCollide stop = wall.AddComponent<StopMoveIfCollide>();
			stop.left = !right;
			stop.right = right;
		}
		// The launcher sits at the top middle of the level, at (32, 10).
		Make("Firering Weapon", 32, 10, 0, null).AddComponent<Weapon>();
		Make("Level Helper", 0, 0, 0, null).AddComponent<LevelHelper>().helperPanel = HelpPanel();

		// Pools of items, parked dead where Bullet.resetPosition parks them.
		foreach (string kind in new[] { "Apple", "Big Apple", "Super Apple", "Infected Apple", "Killing Apple", "Magnet", "Bad Magnet" }) {
			// Three of each of the seven kinds makes 21 items. All start at (0, 0, 1), left of the
			// 22.2 edge of the level camera's view at 1280x720. The tag equals the kind, so
			// FindGameObjectsWithTag finds one kind's pool.
			for (int i = 0; i < 3; i++) {
				GameObject item = Button(kind, 0, 0, 1, null);
				item.tag = kind;
				item.collider.size = new Vector3(1, 1, 1);
				item.AddComponent<Bullet>();
				// Both "Magnet" and "Bad Magnet" end in Magnet; badMagnet is true only for the
				// second.
				if (kind.EndsWith("Magnet")) {
					item.AddComponent<Magnet>().badMagnet = kind == "Bad Magnet";
				} else if (kind == "Infected Apple" || kind == "Killing Apple") {
					item.AddComponent<DeadCounterUpdater>();
				} else {
					GetIfCollide get = item.AddComponent<GetIfCollide>();
					// type is 1 for all three kinds; number is 1 for Apple, 2 for Big Apple and 5
					// for Super Apple.
					get.type = 1;
					get.number = kind == "Apple" ? 1 : kind == "Big Apple" ? 2 : 5;
				}
			}
		}
	}

	/// <summary>
	/// Each scene builds its own copies of these helpers.
	/// </summary>
	static void Managers () {
		Make("Touch Controller", 0, 0, 0, null).AddComponent<TouchController>();
		Make("Data Manager", 0, 0, 0, null).AddComponent<DataManager>();
		SetPrefs prefs = Make("Set Prefs", 0, 0, 0, null).AddComponent<SetPrefs>();
		prefs.TS = true;
		prefs.audioVolume = true;
		prefs.correctResolutionProblems = true;
	}

	static GameObject ExitPanel () {
		GameObject panel = Panel("Exit Panel", null);
		// The buttons sit 0.5 nearer the camera than their panel, so a ray from the camera reaches
		// them before the panel's large collider.
		Button("No", -1.5f, -1, -0.5f, panel.transform).AddComponent<HideExitQuestion>();
		ExitGame yes = Button("Yes", 1.5f, -1, -0.5f, panel.transform).AddComponent<ExitGame>();
		yes.useQuitScreen = true;
		yes.quitScreen = Engine.Prefab(Panel("Quit Screen", null));
		return Engine.Prefab(panel);
	}

	static GameObject SoundPanel () {
		GameObject panel = Panel("Sound Panel", null);
		panel.AddComponent<SoundSliders>();
		Make("Music Slider", 0, 1, -0.5f, panel.transform).AddComponent<TextMesh>();
		Make("Effects Slider", 0, -1, -0.5f, panel.transform).AddComponent<TextMesh>();
		Button("Music Up", 2, 1, -0.5f, panel.transform).AddComponent<IDVolume>().increaseMusicVolume = true;
		Button("Music Down", -2, 1, -0.5f, panel.transform).AddComponent<IDVolume>().decreaseMusicVolume = true;
		Button("Effects Up", 2, -1, -0.5f, panel.transform).AddComponent<IDVolume>().increaseEffectsVolume = true;
		Button("Effects Down", -2, -1, -0.5f, panel.transform).AddComponent<IDVolume>().decreaseEffectsVolume = true;
		Button("OK", 0, -3, -0.5f, panel.transform).AddComponent<HideSoundPanel>();
		return Engine.Prefab(panel);
	}

	static GameObject HelpPanel () {
		GameObject panel = Panel("Help Panel", null);
		panel.AddComponent<HideLevelHelper>();
		return Engine.Prefab(panel);
	}

	static GameObject PausePanel () {
		// A plain holder object. Its Dim Background child carries the full-view collider, and the
		// buttons lie 0.5 in front of it.
		GameObject panel = Make("Pause Panel", 0, 0, 0, null);
		Panel("Dim Background", panel.transform);
		Button("Resume", 0, 1, -0.5f, panel.transform).AddComponent<UnPauseGame>();
		// Each call to SoundPanel builds a new prefab, so the menu and the pause panel each have
		// their own sound panel.
		Button("Volume Levels Option", 0, 0, -0.5f, panel.transform).AddComponent<VolumeLevels>().soundPanel = SoundPanel();
		GameObject menu = Button("Menu", 0, -1, -0.5f, panel.transform);
		// The pause menu's Menu button carries both SetScore and ExitGame, so a touch on it
		// reaches both scripts.
		menu.AddComponent<SetScore>();
		menu.AddComponent<ExitGame>().toMenu = true;
		return Engine.Prefab(panel);
	}

	static GameObject DeadPanel () {
		GameObject panel = Panel("Dead Panel", null);
		Make("Score Text", 0, 1, -0.5f, panel.transform).AddComponent<TextMesh>();
		Make("HighScore Text", 0, 0, -0.5f, panel.transform).AddComponent<TextMesh>();
		Button("Menu", 0, -2, -0.5f, panel.transform).AddComponent<ExitGame>().toMenu = true;
		return Engine.Prefab(panel);
	}

	static GameObject Make (string name, float x, float y, float z, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// x, y and z are an offset from the parent's world position. For example, "Yes" at (1.5,
		// -1, -0.5) under a panel at (0, 0, 0) ends up at (1.5, -1, -0.5) in the world.
		go.transform.position = (parent == null ? new Vector3() : parent.position) + new Vector3(x, y, z);
		return go;
	}

	// Something shown that takes touches: a renderer with a material of its name and a collider.
	static GameObject Button (string name, float x, float y, float z, Transform parent) {
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<Renderer>().material = new Material(name);
		// Every button is 1.5 wide, 1 high and 0.1 deep, centred on its position.
		go.AddComponent<Collider>().size = new Vector3(1.5f, 1, 0.1f);
		return go;
	}

	// A panel covers the whole view, so nothing behind it takes a touch.
	static GameObject Panel (string name, Transform parent) {
		GameObject go = Button(name, 0, 0, 0, parent);
		// 20 by 12 is larger than the menu camera's 17.8 by 10 view at 1280x720.
		go.collider.size = new Vector3(20, 12, 0.1f);
		return go;
	}
}
