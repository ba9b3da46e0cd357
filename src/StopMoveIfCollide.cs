/*
 * When the player enters this active trigger, clears canLeft and/or canRight as flagged and turns
 * off collision between the player and this object. PlayerMoveController sets the flags back and
 * re-enables wall collision when the player moves the other way.
 */
using UnityEngine;

public class StopMoveIfCollide : MonoBehaviour {

	public bool left = true;

	public bool right = true;

	public bool activeStatus = true;

	private PlayerController playerController;

	void Start()
	{
		playerController = GameObject.Find ("Player").GetComponent<PlayerController>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(activeStatus == true)
		{
			if(other.gameObject.tag == "Player")
			{
				if(left == true)
				{
					playerController.canLeft = false;
				}

				if(right == true)
				{
					playerController.canRight = false;
				}
				
				Physics.IgnoreCollision(other.collider, gameObject.collider, true);
			}
		}
	}
}
