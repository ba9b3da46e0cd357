/*
 * At Start, plays the "explosion" state on a child Animator and destroys the object after
 * destroyAfter seconds (0.5 by default), only when activeStatus is already true.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	public float destroyAfter = .5f;
	public bool activeStatus = true;

	public virtual void Start () {
		if(activeStatus){
			((Animator)gameObject.GetComponentInChildren(typeof(Animator))).Play("explosion");
			Object.Destroy(gameObject, destroyAfter);
		}
	}

}
