/*
 * Ends a round when ShowDead is called. DeadCounter calls it every frame once too many apples are
 * lost. The method stops looping sounds, plays "dead" and freezes time. It then places the end
 * panel in front of the main camera and shows the score. It compares the score with the stored
 * high score, saving a new record and choosing the panel material to match. Finally it recolours
 * the player and disables the pause, left, right and destroyer controls. Start must have cached
 * the scene objects first.
 */
using UnityEngine;

public class Dead : MonoBehaviour {

	public Material playerAfterFinishMaterial;
	public Material scorePanelMaterial;
	public Material highScorePanelMaterial;
	//Link to the deadPanel object, which will be showed after the game is finished
	public GameObject deadPanel;
	public GameObject deadPanelObject;
	//Temporary variables
	private DataManager dataManager;
	private ChangeHUD changeHUD;
	private GameObject controlls;
	private PauseGame pause;
	private PlayerMoveController left;
	private PlayerMoveController right;
	private BadApplesDestroyer destroyBadApples;
	private PlayAudio playAudio;

	public virtual void Start () {
		dataManager=(DataManager)GameObject.Find("Data Manager").GetComponent(typeof(DataManager));
		changeHUD=(ChangeHUD)GameObject.Find("HUD").GetComponent(typeof(ChangeHUD));
		controlls=GameObject.Find("Controls");
		pause=(PauseGame)GameObject.Find("Pause").GetComponent(typeof(PauseGame));
		left=(PlayerMoveController)GameObject.Find("Left").GetComponent(typeof(PlayerMoveController));
		right=(PlayerMoveController)GameObject.Find("Right").GetComponent(typeof(PlayerMoveController));
		destroyBadApples=(BadApplesDestroyer)GameObject.Find("Destroy").GetComponent(typeof(BadApplesDestroyer));
		playAudio=(PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
	}

	public virtual void ShowDead (){
		// Setting timeScale to 0 below makes later calls return here, so the panel and sounds
		// appear only once despite repeated per-frame calls.
		if(Time.timeScale>0){
			//Stop sound
			playAudio.Stop("magnet");
			playAudio.Stop("right");
			playAudio.Stop("left");
			playAudio.Play("dead");
			//Stop game
			Time.timeScale=0;
			//Position for showing deadPanel
			Vector3 position;
			position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -14);
			// The panel is rotated by (90, 180, 0) and placed at z -14, centred on the camera's x
			// and y.
			deadPanelObject = (GameObject)Object.Instantiate(deadPanel, position, Quaternion.Euler(90, 180, 0));

			((TextMesh)GameObject.Find("Score Text").GetComponent(typeof(TextMesh))).text=string.Empty+changeHUD.collectedApples;

			//Write highScore in Text
			if(dataManager.getHighScore()<changeHUD.collectedApples){
				((TextMesh)GameObject.Find("HighScore Text").GetComponent(typeof(TextMesh))).text = string.Empty;
				// A score must be strictly higher to count as a record; a tie shows the stored
				// high score with the plain panel. For a new record, the high-score text is blank,
				// the record material is used, and the score is saved to the device at once.
				deadPanelObject.transform.renderer.material=highScorePanelMaterial;
				dataManager.setHighScore(changeHUD.collectedApples);
				dataManager.saveDataToDevice();
			}else{
				((TextMesh)GameObject.Find("HighScore Text").GetComponent(typeof(TextMesh))).text = string.Empty+dataManager.getHighScore();
				deadPanelObject.transform.renderer.material=scorePanelMaterial;
			}
			
			//Change the player model to another color
			gameObject.transform.renderer.material=playerAfterFinishMaterial;
			//Disable buttons
			pause.activeStatus=false;
			left.activeStatus=false;
			right.activeStatus=false;
			destroyBadApples.activeStatus=false;
		}
	}

}
