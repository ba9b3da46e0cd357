/*
 * Opens the menu's exit confirmation. A tap, while active and not already shown, freezes time and
 * places the exit panel in front of the camera. It then disables itself, the play option and the
 * volume option so they ignore touches under the panel. HideExitQuestion undoes each of these
 * steps.
 */
using UnityEngine;

public class ExitQuestion : MonoBehaviour {
	public GameObject exitPanel;
	public bool activeStatus = true;
	//exitQuestionPanel instance. Shows visible status of exit Question panel
	public GameObject exitPanelObject;
	public bool isShowed;
	//Temporary variables
	private TouchController touchController;
	private GoToScene playOption;
	private VolumeLevels volumeLevelsOption;

	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
		playOption=(GoToScene)GameObject.Find("Play Option").GetComponent(typeof(GoToScene));
		volumeLevelsOption=(VolumeLevels)GameObject.Find("Volume Levels Option").GetComponent(typeof(VolumeLevels));
	}


	public virtual void Update () {
		// Both isShowed and activeStatus block a second panel. Either one alone would be enough
		// until HideExitQuestion resets both.
		if(touchController.isTouched(gameObject) && activeStatus && !isShowed){
		    Time.timeScale=0;
			Vector3 position;
			position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -14);
			exitPanelObject = (GameObject)Object.Instantiate(exitPanel, position, Quaternion.Euler(90, 180, 0));
			isShowed=true;
			activeStatus=false;
			playOption.activeStatus=false;
			volumeLevelsOption.activeStatus=false;
		}
	}
}
