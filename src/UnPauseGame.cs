/*
 * Resumes the game when this object is touched. It re-enables the pause control, both move
 * controls and the bad-apple destroyer, restores the saved time scale and stops the pause sound.
 * It then destroys this object's whole root hierarchy, which removes the unpause control itself.
 */
using UnityEngine;

public class UnPauseGame : MonoBehaviour {

	private TouchController touchController;

	private DataManager dataManager;

	private GameObject controlls;

	private PauseGame pause;

	private PlayerMoveController left;

	private PlayerMoveController right;

	private BadApplesDestroyer destroyBadApples;

	private PlayAudio playAudio;

	void Start()
	{
		touchController = GameObject.Find("Touch Controller").GetComponent<TouchController>();

		dataManager = GameObject.Find ("Data Manager").GetComponent<DataManager>();

		controlls = GameObject.Find ("Controls");

		pause = GameObject.Find ("Pause").GetComponent<PauseGame>();

		left = GameObject.Find ("Left").GetComponent<PlayerMoveController>();

		right = GameObject.Find ("Right").GetComponent<PlayerMoveController>();

		destroyBadApples = GameObject.Find ("Destroy").GetComponent<BadApplesDestroyer>();

		playAudio = GameObject.Find("Audio").GetComponent<PlayAudio>();
	}
	
	void Update()
	{
		if(touchController.isTouched(gameObject))
		{
			pause.paused = false;

			pause.activeStatus = true;
			
			left.activeStatus = true;
			
			right.activeStatus = true;
			
			destroyBadApples.activeStatus = true;

			// Time.timeScale comes from the saved value (SetPrefs stores one with setTS when its
			// TS flag is set), not from a fixed 1.
			Time.timeScale = dataManager.getTS();

			playAudio.Stop("pause");

			Destroy(gameObject.transform.root.gameObject);
		}
	}
}
