/*
 * Caches scene objects by name at scene start. It picks the menu set when a "Menu Camera" exists
 * and the level set otherwise. It then forces full screen and runs up to three steps chosen by
 * inspector flags: saving the current time scale, applying stored volumes, and shifting controls,
 * walls and the weapon's position limits along x by an offset picked from the screen's aspect
 * ratio. Whichever camera field ends up non-null decides the branch each step takes, so level
 * objects and menu objects are never used together.
 */
using UnityEngine;

public class SetPrefs : MonoBehaviour {

	public bool TS = false;

	public bool audioVolume = false;

	public bool correctResolutionProblems = false;

	private TouchController touchController;

	private DataManager dataManager;

	private GameObject volumeLevelsOption;

	private GameObject exitOption;

	private Camera menuCamera;

	private Camera levelCamera;

	private GameObject controlls;

	private GameObject pause;

	private GameObject left;

	private GameObject right;

	private GameObject destroy;

	private GameObject leftWall;

	private GameObject rightWall;

	private PlayAudio playAudio;

	private Weapon fireringWeapon;

	void Start()
	{
		touchController = GameObject.Find("Touch Controller").GetComponent<TouchController>();

		dataManager = GameObject.Find ("Data Manager").GetComponent<DataManager>();

		// The Menu Camera lookup decides the scene type. In the level branch, every named object
		// must exist, because the later steps use them without null checks.
		if(GameObject.Find ("Menu Camera") != null)
		{
			menuCamera = GameObject.Find ("Menu Camera").camera;

			exitOption = GameObject.Find ("Exit Option");

			volumeLevelsOption = GameObject.Find ("Volume Levels Option");
		}

		else
		{
			levelCamera = GameObject.Find ("Level Camera").camera;

			controlls = GameObject.Find ("Controls");

			pause = GameObject.Find ("Pause");

			left = GameObject.Find ("Left");

			right = GameObject.Find ("Right");

			destroy = GameObject.Find ("Destroy");

			leftWall = GameObject.Find ("Left Wall");

			rightWall = GameObject.Find ("Right Wall");

			playAudio = GameObject.Find("Audio").GetComponent<PlayAudio>();

			fireringWeapon = GameObject.Find ("Firering Weapon").GetComponent<Weapon>();
		}

		Screen.fullScreen = true;

		// Stores the current Time.timeScale and writes it to the device; UnPauseGame later
		// restores Time.timeScale from getTS.
		if(TS == true)
		{
			dataManager.setTS(Time.timeScale);

			dataManager.saveDataToDevice();
		}

		if(audioVolume == true)
		{
			// In a level, the music volume goes to secondVolume and the effects volume to volume,
			// and only then does SetVolume apply them. In the menu, only the menu camera's audio
			// source is set, to the music volume.
			if(levelCamera != null)
			{
				playAudio.secondVolume = dataManager.getMusicVolume();

				playAudio.volume = dataManager.getEffectsVolume();

				playAudio.SetVolume();
			}

			else if(menuCamera != null)
			{
				menuCamera.audio.volume = dataManager.getMusicVolume();
			}
		}

		if(correctResolutionProblems == true)
		{
			// Camera.main.aspect is width over height. Each branch compares it for exact float
			// equality with a ratio, so any aspect that is not exactly one of these values takes
			// the final else.
			var aspectRatio = Camera.main.aspect;

			if(levelCamera != null)
			{
				// At 17:9, pause and left move 0.3 in −x, and right and destroy move 0.3 in +x.
				// The walls stay where they are, and the weapon range widens by 0.3 at each end,
				// e.g. −5..5 becomes −5.3..5.3. At 16:9, nothing changes.
				if(aspectRatio == (17f / 9f))
				{
					pause.transform.position += new Vector3(-0.3f, 0f, 0f);

					left.transform.position += new Vector3(-0.3f, 0f, 0f);

					right.transform.position += new Vector3(0.3f, 0f, 0f);

					destroy.transform.position += new Vector3(0.3f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition - 0.3f;

					fireringWeapon.maxPosition = fireringWeapon.maxPosition + 0.3f;
				}

				else if (aspectRatio == (16f/9f))
				{
					
				}

				else if (aspectRatio == (16f/10f))
				{
					// For the narrower ratios the signs flip: pause, left and the left wall move
					// +x, and right, destroy and the right wall move −x. The weapon range also
					// shrinks by the offset at each end. The offset grows as the ratio falls: 5:3
					// gives 0.3, 16:10 gives 0.9, 3:2 gives 1.45, 4:3 gives 2.2 and 5:4 gives 2.7.
					pause.transform.position += new Vector3(0.9f, 0f, 0f);

					left.transform.position += new Vector3(0.9f, 0f, 0f);

					right.transform.position += new Vector3(-0.9f, 0f, 0f);

					destroy.transform.position += new Vector3(-0.9f, 0f, 0f);

					leftWall.transform.position += new Vector3(0.9f, 0f, 0f);

					rightWall.transform.position += new Vector3(-0.9f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 0.9f;

					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 0.9f;
				}

				else if(aspectRatio == (5f/4f))
				{
					pause.transform.position += new Vector3(2.7f, 0f, 0f);

					left.transform.position += new Vector3(2.7f, 0f, 0f);

					right.transform.position += new Vector3(-2.7f, 0f, 0f);

					destroy.transform.position += new Vector3(-2.7f, 0f, 0f);

					leftWall.transform.position += new Vector3(2.7f, 0f, 0f);

					rightWall.transform.position += new Vector3(-2.7f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 2.7f;

					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 2.7f;
				}

				else if (aspectRatio == (5f/3f))
				{
					pause.transform.position += new Vector3(0.3f, 0f, 0f);
					
					left.transform.position += new Vector3(0.3f, 0f, 0f);
					
					right.transform.position += new Vector3(-0.3f, 0f, 0f);
					
					destroy.transform.position += new Vector3(-0.3f, 0f, 0f);

					leftWall.transform.position += new Vector3(0.3f, 0f, 0f);
					
					rightWall.transform.position += new Vector3(-0.3f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 0.3f;
					
					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 0.3f;

				}

				else if (aspectRatio == (4f/3f))
				{
					pause.transform.position += new Vector3(2.2f, 0f, 0f);
					
					left.transform.position += new Vector3(2.2f, 0f, 0f);
					
					right.transform.position += new Vector3(-2.2f, 0f, 0f);
					
					destroy.transform.position += new Vector3(-2.2f, 0f, 0f);

					leftWall.transform.position += new Vector3(2.2f, 0f, 0f);
					
					rightWall.transform.position += new Vector3(-2.2f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 2.2f;
					
					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 2.2f;
				}

				else if (aspectRatio == (3f/2f))
				{
					pause.transform.position += new Vector3(1.45f, 0f, 0f);
					
					left.transform.position += new Vector3(1.45f, 0f, 0f);
					
					right.transform.position += new Vector3(-1.45f, 0f, 0f);
					
					destroy.transform.position += new Vector3(-1.45f, 0f, 0f);

					leftWall.transform.position += new Vector3(1.45f, 0f, 0f);
					
					rightWall.transform.position += new Vector3(-1.45f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 1.45f;
					
					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 1.45f;
				}

				else
				{
					// Any other aspect ratio gets the same 0.9 shift as 16:10.
					pause.transform.position += new Vector3(0.9f, 0f, 0f);
					
					left.transform.position += new Vector3(0.9f, 0f, 0f);
					
					right.transform.position += new Vector3(-0.9f, 0f, 0f);
					
					destroy.transform.position += new Vector3(-0.9f, 0f, 0f);

					leftWall.transform.position += new Vector3(0.9f, 0f, 0f);
					
					rightWall.transform.position += new Vector3(-0.9f, 0f, 0f);

					fireringWeapon.minPosition = fireringWeapon.minPosition + 0.9f;
					
					fireringWeapon.maxPosition = fireringWeapon.maxPosition - 0.9f;

				}
			}

			else if(menuCamera != null)
			{
				// In the menu, for every ratio, the exit option moves −x and the volume option +x,
				// by the offset the level uses for that ratio; 16:9 leaves both unchanged.
				if(aspectRatio == (17f / 9f))
				{
					exitOption.transform.position += new Vector3(-0.3f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(0.3f, 0f, 0f);
				}

				else if (aspectRatio == (16f/9f))
				{
					
				}

				else if (aspectRatio == (16f/10f))
				{
					exitOption.transform.position += new Vector3(-0.9f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(0.9f, 0f, 0f);
				}

				else if(aspectRatio == (5f/4f))
				{
					exitOption.transform.position += new Vector3(-2.7f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(2.7f, 0f, 0f);
				}

				else if (aspectRatio == (5f/3f))
				{
					exitOption.transform.position += new Vector3(-0.3f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(0.3f, 0f, 0f);
				}

				else if (aspectRatio == (4f/3f))
				{
					exitOption.transform.position += new Vector3(-2.2f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(2.2f, 0f, 0f);
				}

				else if (aspectRatio == (3f/2f))
				{
					exitOption.transform.position += new Vector3(-1.45f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(1.45f, 0f, 0f);
				}

				else
				{
					exitOption.transform.position += new Vector3(-0.9f, 0f, 0f);

					volumeLevelsOption.transform.position += new Vector3(0.9f, 0f, 0f);
				}
			}
		}
	}
}
