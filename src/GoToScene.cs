/*
 * A button that loads toScene when tapped while active. It first shows the loading screen if
 * useLoadScreen is set.
 */
using UnityEngine;

public class GoToScene : MonoBehaviour {
	
	public string toScene;
	public bool activeStatus = true;
	public bool useLoadScreen;
	public GameObject loadingScreen;
	public bool isLoadScreenShowed;
	private TouchController touchController;
	
	public GoToScene(){
		// The inspector value replaces this empty default.
		toScene = string.Empty;
	}
	
	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
	}

	public virtual void Update () {
		if(activeStatus && touchController.isTouched(gameObject)){
			// isLoadScreenShowed stops a second loading screen if this runs again before the new
			// scene replaces this one.
			showLoadingScreen();
			Application.LoadLevel(toScene);
		}
	}

	public virtual void showLoadingScreen (){
		if(useLoadScreen && !isLoadScreenShowed){
			Vector3 position;
			position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -19);
			Object.Instantiate(loadingScreen, position, Quaternion.Euler(90, 180, 0));
			isLoadScreenShowed=true;

		}
	}
	
}
