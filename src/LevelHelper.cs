/*
 * Shows a help panel at level start when activeStatus is on. It switches off the weapon, the pause
 * button, both move controls and the bad-apple destroyer, freezes time, and spawns the panel in
 * front of the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelHelper : MonoBehaviour
{
public GameObject helperPanel;
public bool activeStatus;
public GameObject helperPanelObject;
private GameObject controlls;
private PauseGame pause;
private PlayerMoveController left;
private PlayerMoveController right;
private BadApplesDestroyer destroyBadApples;
private Weapon weapon;

public LevelHelper()
    {
        this.activeStatus = true;
    }

public virtual void Start()
{
	if(activeStatus)
	   {
	   controlls = GameObject.Find("Controls");
	   pause = (PauseGame)(GameObject.Find("Pause").GetComponent(typeof(PauseGame)));
	   left = (PlayerMoveController)(GameObject.Find("Left").GetComponent(typeof(PlayerMoveController)));
	   right = (PlayerMoveController)(GameObject.Find("Right").GetComponent(typeof(PlayerMoveController)));
	   destroyBadApples = (BadApplesDestroyer)(GameObject.Find("Destroy").GetComponent(typeof(BadApplesDestroyer)));
	   weapon = (Weapon)(GameObject.Find("Firering Weapon").GetComponent(typeof(Weapon)));
	   weapon.activeStatus = false;
	   pause.activeStatus = false;
	   left.activeStatus = false;
	   right.activeStatus = false;
	   destroyBadApples.activeStatus = false;
	   // With timeScale at 0, time-scaled motion stops, and PlayAudio.Play ignores every call
	   // until something raises it again.
	   Time.timeScale = 0;
	   // The panel is placed at the camera's x and y with z fixed at -14 and rotated by (90, 180,
	   // 0); the instance is kept in helperPanelObject.
	   helperPanelObject = (GameObject)(UnityEngine.Object.Instantiate(helperPanel, new Vector3(UnityEngine.Camera.main.transform.position.x, UnityEngine.Camera.main.transform.position.y, -14), Quaternion.Euler(90, 180, 0)));
	}
}
}
