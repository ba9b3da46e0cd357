using UnityEngine;

public class GetIfCollide : MonoBehaviour {
	
	public int type;
	public  int number;
	private Bullet script;
	private ChangeHUD changeHUD;
	private PlayAudio playAudio;
	
	public virtual void Start () {
		script=(Bullet)gameObject.GetComponent(typeof(Bullet));
		changeHUD=(ChangeHUD)GameObject.Find("HUD").GetComponent(typeof(ChangeHUD));
		playAudio=(PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
	}

	public virtual void OnTriggerEnter (Collider other){
		//What should we do if collision apple with player
		if(other.gameObject.tag=="Player"){
			changeHUD.updateHUD(type, number);
			// The tags are the items' own, as Weapon launches them. A type 1 catch also plays
			// "apple" inside updateHUD.
			if(gameObject.tag=="Apple")
				playAudio.Play("apple");

			if(gameObject.tag=="Big Apple")
				playAudio.Play("big apple");

			if(gameObject.tag=="Super Apple")
				playAudio.Play("super apple");

			script.dead=true;
			script.stopMoving();
			script.resetPosition();
		}
	}

}
