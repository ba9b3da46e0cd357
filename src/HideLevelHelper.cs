/*
 * Dismisses the level's help panel and starts play. On a tap, or on any frame the Space key is
 * held, it restores the saved time scale. It then re-enables the weapon, pause, left, right and
 * destroyer controls and destroys the panel's root object. Start must find every named object,
 * because Update uses them all.
 */
using UnityEngine;

public class HideLevelHelper : MonoBehaviour {

	private TouchController touchController;
	private DataManager dataManager;
	private GameObject controlls;
	private PauseGame pause;
	private PlayerMoveController left;
	private PlayerMoveController right;
	private BadApplesDestroyer destroyBadApples;
	private Weapon weapon;

	public virtual void Start () {
		touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
		dataManager=(DataManager)GameObject.Find("Data Manager").GetComponent(typeof(DataManager));
		controlls=GameObject.Find("Controls");
		pause=(PauseGame)GameObject.Find("Pause").GetComponent(typeof(PauseGame));
		left=(PlayerMoveController)GameObject.Find("Left").GetComponent(typeof(PlayerMoveController));
		right=(PlayerMoveController)GameObject.Find("Right").GetComponent(typeof(PlayerMoveController));
		destroyBadApples=(BadApplesDestroyer)GameObject.Find("Destroy").GetComponent(typeof(BadApplesDestroyer));
		weapon=(Weapon)GameObject.Find("Firering Weapon").GetComponent(typeof(Weapon));
	}


	public virtual void Update () {

		// GetKey is true on every frame Space is held, but the root is destroyed on the first one,
		// so the resume runs once.
		if(touchController.isTouched(gameObject) || Input.GetKey(KeyCode.Space)){

			Time.timeScale=dataManager.getTS();
			weapon.activeStatus=true;
			pause.activeStatus=true;
			left.activeStatus=true;
			right.activeStatus=true;
			destroyBadApples.activeStatus=true;
			Object.Destroy (gameObject.transform.root.gameObject);
		}
	}
}
