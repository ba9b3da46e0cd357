/*
 * Runs the destroyer power-up, which clears every bad apple on screen. Start caches the touch
 * controller, the HUD and the "Destroyer" object. Update then reads the HUD's destroyer power each
 * frame: it tints "Destroyer" to match the power level and, when this object is tapped at 49 or
 * more, calls DestroyBadApples. That method resets each item tagged "Infected Apple" or "Killing
 * Apple" through its Bullet script and leaves an explosion where it was. It then spends the power,
 * adds to the score and hides this object again. Nothing runs while activeStatus is false.
 */
using UnityEngine;

public class BadApplesDestroyer : MonoBehaviour {

	public Material noDestroyerPower;
	public Material minimumDestroyerPower;
	public Material mediumDestroyerPower;
	public Material beforeMaximumDestroyerPower;
	public Material maximumDestroyerPower;
	public GameObject explosion;
	public bool activeStatus = true;
	//Temporary variables
	private TouchController touchController;
	private ChangeHUD changeHUD;
	private GameObject destroyer;

	public virtual void Start () {
		if(activeStatus){
			touchController=(TouchController)GameObject.Find("Touch Controller").GetComponent(typeof(TouchController));
			changeHUD=(ChangeHUD)GameObject.Find("HUD").GetComponent(typeof(ChangeHUD));
			destroyer=GameObject.Find("Destroyer");
			destroyer.transform.renderer.material=noDestroyerPower;
		}
	}

	public virtual void Update () {
		if(activeStatus){
			//If player tap on destroyer - destroy bad items
			if(touchController.isTouched(gameObject) && (changeHUD.collectedDestroyerPower>=49)){
				DestroyBadApples();
			}
			//Change destroyer materials
			if((changeHUD.collectedDestroyerPower<10 && changeHUD.collectedDestroyerPower>0) && ((destroyer.transform.renderer.sharedMaterial.name!=noDestroyerPower.name))){
				destroyer.transform.renderer.material=noDestroyerPower;
			}
			if((changeHUD.collectedDestroyerPower<20 && changeHUD.collectedDestroyerPower>9) && ((destroyer.transform.renderer.sharedMaterial.name!=minimumDestroyerPower.name))){
				destroyer.transform.renderer.material=minimumDestroyerPower;
			}
			if((changeHUD.collectedDestroyerPower<30 && changeHUD.collectedDestroyerPower>19) && ((destroyer.transform.renderer.sharedMaterial.name!=mediumDestroyerPower.name))){
				destroyer.transform.renderer.material=mediumDestroyerPower;
			}
			if((changeHUD.collectedDestroyerPower<40 && changeHUD.collectedDestroyerPower>29) && ((destroyer.transform.renderer.sharedMaterial.name!=beforeMaximumDestroyerPower.name))){
				destroyer.transform.renderer.material=beforeMaximumDestroyerPower;
			}
			if((changeHUD.collectedDestroyerPower>=49) && ((destroyer.transform.renderer.sharedMaterial.name!=maximumDestroyerPower.name))){
				destroyer.transform.renderer.material=maximumDestroyerPower;
			}
		}
	}

	public virtual void DestroyBadApples (){
		//If we have an infected apples
		GameObject[] aInfectedApple;
		// Both lists are taken once, before any reset, so items resetting during the loops do not
		// change what gets cleared.
		aInfectedApple = GameObject.FindGameObjectsWithTag("Infected Apple");
		GameObject[] aKillingApple;
		aKillingApple = GameObject.FindGameObjectsWithTag("Killing Apple");
		//Flag for counting destroyed items
		int allDestroyed=0;
		//Vector for saving position and play explosion on that position
		Vector3 posDestroyed;
		//Script instance
		Bullet script=null;
		//Destroying infected apples
		foreach (GameObject deadApple in aInfectedApple){
			posDestroyed=deadApple.transform.position;
			script=(Bullet)deadApple.GetComponent(typeof(Bullet));
			// Each cleared item is flagged dead, stopped and moved to (0, 0, 1), the same reset
			// used when an item is caught or missed. Every tagged object must carry a Bullet
			// component, or the cast result is null here.
			script.dead=true;
			script.stopMoving();
			script.resetPosition();
			allDestroyed++;
			Object.Instantiate(explosion, posDestroyed,Quaternion.identity);
		}
		//Destroying killing apples
		foreach (GameObject deadApple in aKillingApple){
			posDestroyed=deadApple.transform.position;
			script=(Bullet)deadApple.GetComponent(typeof(Bullet));
			script.dead=true;
			script.stopMoving();
			script.resetPosition();
			allDestroyed++;
			Object.Instantiate(explosion, posDestroyed,Quaternion.identity);
		}
		//Disable Destroyer Mesh and Refresh HUD values
		if(allDestroyed>0){
			changeHUD.collectedDestroyerPower=0;
			// Each cleared item adds one point to the score and its text, without the apple sound.
			changeHUD.collectedApples=changeHUD.collectedApples+allDestroyed;
			changeHUD.apples.text=changeHUD.collectedApples.ToString();
			// This hides the tap target until ChangeHUD shows it again at 49 power. Setting the
			// destroyer back to the no-power material keeps the tint in step with the zeroed
			// counter.
			gameObject.transform.renderer.enabled=false;
			destroyer.transform.renderer.material=noDestroyerPower;
			PlayAudio audio = (PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
			audio.Play("destroyer");
		}
	}
	


}
