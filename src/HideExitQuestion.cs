/*
 * The "no" button of the menu's exit panel. A tap restores the saved time scale, which is 1 when
 * nothing is stored. It clears ExitQuestion's shown flag, re-enables it and the play and volume
 * options, then destroys the whole panel.
 */
using UnityEngine;

public class HideExitQuestion : MonoBehaviour {
	private TouchController touchController;
	private DataManager dataManager;
	private ExitQuestion exitQuestion;
	private GoToScene playOption;
	private VolumeLevels volumeLevelsOption;	

	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
		dataManager=(DataManager)GameObject.Find("Data Manager").GetComponent(typeof(DataManager));
		exitQuestion=(ExitQuestion)GameObject.Find("Exit Option").GetComponent(typeof(ExitQuestion));
		playOption=(GoToScene)GameObject.Find("Play Option").GetComponent(typeof(GoToScene));
		volumeLevelsOption=(VolumeLevels)GameObject.Find("Volume Levels Option").GetComponent(typeof(VolumeLevels));
	}


	public virtual void Update () {
		if(touchController.isTouched(gameObject)){
			Time.timeScale=dataManager.getTS();
			exitQuestion.isShowed=false;
			exitQuestion.activeStatus=true;
			playOption.activeStatus=true;
			volumeLevelsOption.activeStatus=true;
			// Destroying the hierarchy root removes the whole exit panel, this button included, so
			// this Update does not run again.
			Object.Destroy (gameObject.transform.root.gameObject);
		}
	}
}
