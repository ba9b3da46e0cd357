/*
 * Acts as an exit button. On a tap it loads "Menu" when toMenu is set. Otherwise, with
 * useQuitScreen, it shows the quit screen and quits after quitScreenSeconds. Without either, it
 * quits at once. The countdown uses real time, so it still runs while Time.timeScale is 0.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public GameObject quitScreen;
	public bool useQuitScreen;
	public float quitScreenSeconds;
	//Will close the game, or move to the another level
	public bool toMenu;
	//The Game will be closed after screenSeconds
	private TouchController touchController;
	private bool countingDown;
	private float timer;

	/// <summary>
	/// Sets the default delay to 2 seconds; a value set in the inspector replaces it.
	/// </summary>
	public ExitGame (){
		quitScreenSeconds = 2;
	}

	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
		timer=Time.realtimeSinceStartup+quitScreenSeconds;
	}


	public virtual void Update () {
		if(touchController.isTouched(gameObject)){
			if(toMenu){
				Application.LoadLevel("Menu");
			}else if(useQuitScreen){
				Vector3 position;
				position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -19);
				Object.Instantiate(quitScreen, position, Quaternion.Euler(90, 180, 0));
				// The timer set in Start is unused until a tap, because countingDown starts false.
				// Each new tap restarts the delay from now and adds another quit screen.
				timer=Time.realtimeSinceStartup+quitScreenSeconds;
				countingDown=true;
			}else{
				Application.Quit();
			}
		}
		if(countingDown && timer<=Time.realtimeSinceStartup){
			Application.Quit();
		}
	}
}
