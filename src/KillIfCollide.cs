/*
 * Ends the player's run when a Player-tagged collider enters this trigger while activeStatus is
 * on, and optionally destroys the entering collider first.
 */
using System;
using UnityEngine;

[Serializable]
public class KillIfCollide : MonoBehaviour
{
public bool activeStatus;
public bool destroyPlayer;
private Dead dead;

public KillIfCollide()
    {
        this.activeStatus = true;
    }

public virtual void Start()
{
	dead = (Dead)(GameObject.Find("Player").GetComponent(typeof(Dead)));
}

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player" && activeStatus)
	{
		if(destroyPlayer)
		   UnityEngine.Object.Destroy(other);
		dead.ShowDead();
	}
}
}
