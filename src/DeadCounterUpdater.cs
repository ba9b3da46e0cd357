/*
 * Handles the player touching a bad item. An "Infected Apple" adds one to the dead zone's missed
 * count and a "Killing Apple" adds two, each with its own sound. The item is then reset through
 * its Bullet script, whatever its tag. For example, a count of 2 plus a killing apple reaches 4,
 * which exceeds DeadCounter's limit of 3 and ends the game.
 */
using UnityEngine;

public class DeadCounterUpdater : MonoBehaviour {
	
	public bool activeStatus = true;
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if((other.gameObject.tag=="Player") && activeStatus){
			DeadCounter deadCount=(DeadCounter)GameObject.Find("Dead Zone").GetComponent(typeof(DeadCounter));
			PlayAudio audio = (PlayAudio)GameObject.Find("Audio").GetComponent(typeof(PlayAudio));
			if(gameObject.tag=="Infected Apple"){
				deadCount.falled=deadCount.falled+1;
				audio.Play("infected apple");
			}else if(gameObject.tag=="Killing Apple"){
				deadCount.falled=deadCount.falled+2;
				audio.Play("killing apple");
			}
			Bullet script=null;
			script=(Bullet)gameObject.GetComponent(typeof(Bullet));
			script.dead=true;
			script.stopMoving();
			script.resetPosition();
		}
	}

}
