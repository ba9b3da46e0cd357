using UnityEngine;

/// <summary>
/// Counts lives lost; three are allowed, and the fourth loss ends the game.
/// </summary>
public class DeadCounter : MonoBehaviour {
	//Lifes materials
	public Material noLifes;
	public Material oneLife;
	public Material twoLifes;
	public Material threeLifes;
	//status
	public int falled;
	public bool activeStatus = true;
	private int allowed = 3;
	//Link to the dead script
	private Dead dead;
	private GameObject lifes;


	public virtual void Start () {
		falled=0;
		dead=(Dead)GameObject.Find("Player").GetComponent(typeof(Dead));
		lifes=GameObject.Find("Lifes");
	}

	public virtual void OnTriggerEnter (Collider other){
		//Count missed apples and reset every item that reached the dead zone
		if(activeStatus){
			Bullet script=null;
			script=(Bullet)other.gameObject.GetComponent(typeof(Bullet));
			// Only good fruit costs a life when missed; bad fruit and magnets are just reset.
			if((other.gameObject.tag=="Apple" || other.gameObject.tag=="Big Apple") || other.gameObject.tag=="Super Apple"){
				falled++;
				script.dead=true;
				script.stopMoving();
				script.resetPosition();
				PlayAudio audio = (PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
				audio.Play("not getted apple");
			}else if((other.gameObject.tag=="Infected Apple" || other.gameObject.tag=="Killing Apple") || other.gameObject.tag=="Magnet" || other.gameObject.tag=="Bad Magnet"){
				script.dead=true;
				script.stopMoving();
				script.resetPosition();
			}
		}
	}

	public virtual void Update () {
		// falled can jump by 2 from a killing apple, so this uses greater-than rather than an
		// exact match. E.g. 2 + 2 = 4 ends the game.
		if(falled>allowed){
			lifes.transform.renderer.material=noLifes;
			dead.ShowDead();
		}else{
			if(falled==0){lifes.transform.renderer.material=threeLifes;}
			if(falled==1){lifes.transform.renderer.material=twoLifes;}
			if(falled==2){lifes.transform.renderer.material=oneLife;}
			// At 3 losses no lives are shown, but the game goes on until one more.
			if(falled==3){lifes.transform.renderer.material=noLifes;}
		}
	}
}
