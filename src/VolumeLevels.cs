/*
 * Button that opens the sound panel when touched. Start looks scene objects up by name and uses
 * whether a Menu Camera exists to tell the menu from a level, filling either the menu references
 * or the level camera. Update, while the button is active and touched, spawns the panel prefab at
 * the main camera's x and y and disables this button. It then hides the dim background in a level,
 * or turns off the play and exit options in the menu.
 */
using UnityEngine;

[System.Serializable]
public class VolumeLevels : MonoBehaviour
{
	public  GameObject soundPanel;
	public  bool       activeStatus = true;
	public  GameObject soundPanelObject;

	private TouchController touchController;
	private Camera          menuCamera;
	private Camera          levelCamera;
	private GoToScene       playOption;
	private ExitQuestion    exitOption;

	public void  Start (){

		touchController = (TouchController)GameObject.Find ("Touch Controller").GetComponent (typeof(TouchController));

		// In a level scene, menuCamera, playOption and exitOption stay null, so Update relies on
		// the camera checks to pick its branch.
		if (GameObject.Find ("Menu Camera") != null) {
			menuCamera = GameObject.Find ("Menu Camera").camera;
			playOption = (GoToScene)GameObject.Find ("Play Option").GetComponent (typeof(GoToScene));
			exitOption = (ExitQuestion)GameObject.Find ("Exit Option").GetComponent (typeof(ExitQuestion));
		} else {
			levelCamera = GameObject.Find ("Level Camera").camera;
		}
	}
	
	public void  Update (){

		if (activeStatus && touchController.isTouched (this.gameObject)) {
			// The z is fixed at -17 whatever the camera's depth.
			Vector3 position =new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, -17);
			soundPanelObject = Instantiate (soundPanel, position, Quaternion.Euler (90, 180, 0)) as GameObject;

			// The button stays off until the panel's OK; in the menu the other options do too.
			activeStatus      = false;

			if (levelCamera != null) {
				GameObject.Find ("Dim Background").transform.renderer.enabled = false;
			} else if (menuCamera != null) {
				playOption.activeStatus = false;
				exitOption.activeStatus = false;
			}
		}
	}
}
