/*
 * Turns touches on this control object into player movement. While the control is active and a
 * touch begins or is held on it, it sets the player's direction flag, swaps the player's material,
 * re-enables collision with the opposite wall and plays the direction sound. When the touch ends,
 * it clears the flag, stops the sound and restores the not-moving material. The right and left
 * flags choose which direction an instance drives. StopMoveIfCollide clears canLeft/canRight, and
 * UnPauseGame sets activeStatus back to true.
 */
using UnityEngine;

public class PlayerMoveController : MonoBehaviour {

	public Material leftMaterial;

	public Material rightMaterial;

	public Material notMovingMaterial;

	public bool right = false;

	
public bool left = false;

	
public bool activeStatus = true;

	private TouchController touchController;

	private PlayAudio playAudio;

	private GameObject player;

	private PlayerController playerController;

	private GameObject leftWall;

	private GameObject rightWall;

	void Start()
	{
		touchController = GameObject.Find("Touch Controller").GetComponent<TouchController>();

		playAudio = GameObject.Find("Audio").GetComponent<PlayAudio>();

		player = GameObject.Find("Player");

		leftWall = GameObject.Find("Left Wall");

		rightWall = GameObject.Find("Right Wall");

		playerController = player.GetComponent<PlayerController>();
	}

	void FixedUpdate()
	{
		if (this.activeStatus == true)
		{
			if (touchController.isTouched(gameObject) == true || touchController.isKeepTouching(gameObject) == true)
			{
				if (right == true)
				{
					// The material is assigned only when its name differs, not on every fixed
					// step.
					if(player.transform.renderer.sharedMaterial.name != rightMaterial.name)
					{
						player.transform.renderer.material = rightMaterial;
					}

					playerController.rightNow = true;

					// Moving right frees the left side: if a trigger had blocked left movement,
					// canLeft comes back and collision with the left wall is turned on again.
					if(playerController.canLeft == false)
					{
						playerController.canLeft = true;

						Physics.IgnoreCollision(player.collider, leftWall.collider, false);
					}

					playAudio.Play("right");
				}

				if (left == true)
				{
					if(player.transform.renderer.sharedMaterial.name != leftMaterial.name)
					{
						player.transform.renderer.material = leftMaterial;
					}

					playerController.leftNow = true;

					if(playerController.canRight == false)
					{
						playerController.canRight = true;

						Physics.IgnoreCollision(player.collider, rightWall.collider, false);
					}

					playAudio.Play("left");
				}
			}

			if (touchController.isTouchingEnded (gameObject) == true)
			{
				if (right == true)
				{
					playerController.rightNow = false;

					playAudio.Stop("right");
				}

				if (left == true)
				{
					playerController.leftNow = false;

					playAudio.Stop("left");
				}

				// The not-moving material is restored whichever direction this control drives.
				if (player.transform.renderer.sharedMaterial.name != notMovingMaterial.name)
				{
					player.transform.renderer.material = notMovingMaterial;
				}
			}
		}
	}
}
