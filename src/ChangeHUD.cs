/*
 * Holds the score and the destroyer power counters and shows the score. Start blanks the score
 * text to "0" and hides the "Destroy" button. updateHUD with type 1 adds the same number to both
 * counters, refreshes the text, plays "apple" and reveals the button once power reaches 49. Any
 * other type does nothing.
 */
using UnityEngine;

public class ChangeHUD : MonoBehaviour {
	public TextMesh apples;
	public int collectedApples;
	public  int collectedDestroyerPower;
	private GameObject destroyBadApples;
	private PlayAudio playAudio;
	
	public virtual void Start () {
		apples.text="0";
		destroyBadApples=GameObject.Find("Destroy");
		playAudio=(PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
		destroyBadApples.transform.renderer.enabled=false;
	}
	
	/// <summary>
	/// Power is not capped, so it can grow past 49 until BadApplesDestroyer sets it back to 0.
	/// </summary>
	public virtual void updateHUD(int type,int number){
		if(1==type){

			collectedApples=collectedApples+number;
			collectedDestroyerPower=collectedDestroyerPower+number;
			apples.text=collectedApples.ToString();
			playAudio.Play("apple");
			//checker if player had collected enough apples for enabling destroyer
			
			if(collectedDestroyerPower>=49){
				destroyBadApples.transform.renderer.enabled=true;
			}
		
		}
	}
	

	
}
