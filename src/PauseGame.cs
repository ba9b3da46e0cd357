/*
 * Pauses the game when its button is touched. It freezes time, shows the pause panel in front of
 * the camera, and turns off both move controls, the bad-apple destroyer and its own button. Both
 * activeStatus and paused block a second pause, and neither is reset in this class.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseGame : MonoBehaviour
{
public GameObject pausePanel;
public bool paused;
public bool activeStatus;
public GameObject pausePanelObject;
private TouchController touchController;
private GameObject controlls;
private PlayerMoveController left;
private PlayerMoveController right;
private BadApplesDestroyer destroyBadApples;
private PlayAudio playAudio;

public PauseGame()
    {
        this.activeStatus = true;
    }

public virtual void Start()
{
	touchController = (TouchController)(GameObject.Find("Touch Controller").GetComponent(typeof(TouchController)));
	controlls = GameObject.Find("Controls");
	left = (PlayerMoveController)(GameObject.Find("Left").GetComponent(typeof(PlayerMoveController)));
	right = (PlayerMoveController)(GameObject.Find("Right").GetComponent(typeof(PlayerMoveController)));
	destroyBadApples = (BadApplesDestroyer)(GameObject.Find("Destroy").GetComponent(typeof(BadApplesDestroyer)));
	playAudio = (PlayAudio)(GameObject.Find("Audio").GetComponent(typeof(PlayAudio)));
}

public virtual void Update()
{
	// The flags are tested before isTouched, so an inactive or already paused button never queries
	// the touch controller.
	if(activeStatus && touchController.isTouched(this.gameObject) && !paused)
	{
	paused = true;
	// The magnet and move loops are stopped before time freezes; the pause sound has to play before
	// timeScale becomes 0 because Play does nothing while time is stopped.
	playAudio.Stop("magnet");
	playAudio.Stop("right");
	playAudio.Stop("left");
	playAudio.Play("pause");
	Time.timeScale = 0;
	// The panel sits at the camera's x and y with z at -14, rotated (90, 180, 0), and the instance
	// is kept in pausePanelObject.
	pausePanelObject = (GameObject)(UnityEngine.Object.Instantiate(pausePanel, new Vector3(UnityEngine.Camera.main.transform.position.x, UnityEngine.Camera.main.transform.position.y, -14), Quaternion.Euler(90, 180, 0)));
	activeStatus = false;
	left.activeStatus = false;
	right.activeStatus = false;
	destroyBadApples.activeStatus = false;
	}
}
}
