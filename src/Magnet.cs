/*
 * Acts as a magnet pickup. When the player touches it, it halts its own Bullet motion, starts a
 * looping sound, and rides along with the player at a fixed horizontal offset. While its timer
 * runs, Update pulls every live apple toward the player with SmoothDamp, halting their own motion
 * first: the three good tags for a good magnet, or the infected and killing tags for a bad one.
 * When the timer reaches zero, it sets those halted, not-dead apples moving again, stops the sound
 * and destroys itself. LateUpdate repeats the follow so the magnet ends the frame on the player.
 */
using System;
using UnityEngine;

[Serializable]
public class Magnet : MonoBehaviour
{
public bool activeStatus;
public float speed;
public float magnetCollectingTime;
public float badMagnetCollectingTime;
public float smoothTime;
public bool badMagnet;
/// <summary>
/// Scratch reference reused for whichever Bullet is being handled; right after pickup it holds this
/// magnet's own Bullet.
/// </summary>
private Bullet bullet;
/// <summary>
/// One velocity value shared by every SmoothDamp call in Update, across both axes and all apples.
/// </summary>
private float yVelocity;
private float timer;
/// <summary>
/// Horizontal offset from the magnet to the player, fixed at the moment of pickup.
/// </summary>
private float magnetPosition;
private Transform playerTransform;
private PlayAudio playAudio;

/// <summary>
/// Defaults: a pull speed cap of 50, a good magnet lasting 9 seconds and a bad one 4. With a smooth
/// time of 0.001, the pull is limited mostly by the speed cap.
/// </summary>
public Magnet()
    {
        speed = 50f;
        magnetCollectingTime = 9f;
        badMagnetCollectingTime = 4f;
        smoothTime = 0.001f;
    }

public virtual void Start()
{
	playerTransform = GameObject.Find("Player").transform;
	playAudio = (PlayAudio)(GameObject.Find("Audio").GetComponent(typeof(PlayAudio)));
	// The countdown starts from the duration that matches the magnet type, but it only runs down
	// after pickup.
	if(!badMagnet)
	  timer = magnetCollectingTime;
	else
	  timer = badMagnetCollectingTime;
}

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
	  {
	  activeStatus = true;	
	  // Example: a player at x 2 and a magnet at x 5 give an offset of -3, so the magnet is then
	  // kept at player x + 3.
	  magnetPosition = playerTransform.position.x - this.transform.position.x;
	  bullet = (Bullet)(this.gameObject.GetComponent(typeof(Bullet)));
	  // Halting this object's Bullet stops its own motion, so only the follow code places it from
	  // now on.
	  bullet.stopMoving();
	  playAudio.Play("magnet");
	}
}

public virtual void LateUpdate()
{
	// Once the timer is used up, the follow stops and Update takes over the shutdown.
	if(activeStatus && !(timer <= 0))
			{
			Vector3 position = this.transform.position;
									 position.x =  playerTransform.position.x - magnetPosition;
									 this.transform.position = position;
			}
}

public virtual void Update()
{
	// Nothing happens before pickup or while time is frozen, so a pause also holds the countdown.
	if(activeStatus && !(Time.timeScale <= 0))
	{
	timer -= Time.deltaTime;
	GameObject[] apples = default(GameObject[]);
	GameObject[] bigApples = default(GameObject[]);
	GameObject[] superApples = default(GameObject[]);
	GameObject[] infectedApples = default(GameObject[]);
	GameObject[] killingApples = default(GameObject[]);
	// Only the tag arrays for this magnet type are filled. The others stay null, and the same
	// badMagnet test guards their loops, so they are never iterated.
	if(!badMagnet)
	{
	apples = GameObject.FindGameObjectsWithTag("Apple");
	bigApples = GameObject.FindGameObjectsWithTag("Big Apple");
	superApples = GameObject.FindGameObjectsWithTag("Super Apple");
	}
	if(badMagnet)
	{
	infectedApples = GameObject.FindGameObjectsWithTag("Infected Apple");
	killingApples = GameObject.FindGameObjectsWithTag("Killing Apple");
	}
	// End of effect: apples that are not active and not dead are set moving again, so anything
	// halted by the pull resumes its own movement.
	if(timer <= 0)
			{
					if(!badMagnet)
					{
					foreach(GameObject apple in apples)
					{
					bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
					if(!bullet.activeStatus && !bullet.dead)
					  bullet.startMoving();
					}
					foreach(GameObject bigApple in bigApples)
					{
					bullet = (Bullet)(bigApple.GetComponent(typeof(Bullet)));
					if(!bullet.activeStatus && !bullet.dead)
					  bullet.startMoving();
					}
					foreach(GameObject superApple in superApples)
					{
					bullet = (Bullet)(superApple.GetComponent(typeof(Bullet)));
					if(!bullet.activeStatus && !bullet.dead)
					  bullet.startMoving();
					}
					}
					if(badMagnet)
					{
					foreach(GameObject infectedApple in infectedApples)
					{
					bullet = (Bullet)(infectedApple.GetComponent(typeof(Bullet)));
					if(!bullet.activeStatus && !bullet.dead)
					  bullet.startMoving();
					}
					foreach(GameObject killingApple in killingApples)
					{
					bullet = (Bullet)(killingApple.GetComponent(typeof(Bullet)));
					if(!bullet.activeStatus && !bullet.dead)
					  bullet.startMoving();
					}
					}
					// The looping magnet sound plays on the shared audio object, not on this one,
					// so it has to be stopped by name before this object goes away.
					playAudio.Stop("magnet");
					 UnityEngine.Object.Destroy(this.gameObject);
			}
			else
			{
			float x = 0;
			float y = 0;
			if(!badMagnet)
			{
					// Same follow as in LateUpdate, done here so the magnet is placed before the
					// apples are pulled this frame.
					Vector3 position = this.transform.position;
											 position.x =  playerTransform.position.x - magnetPosition;
											 this.transform.position = position;
											 
			    foreach(GameObject apple in apples)
			    {
			    bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
			    if(!bullet.dead)
			    {			    
				// An apple that is not active yet is halted so its own movement does not act
				// against the pull.
				if(!bullet.activeStatus)
				{
					bullet.stopMoving();
				}				
				x = apple.transform.position.x;
				// When the apple is off the player's x, both axes move, with y capped at speed /
				// 1.25 (40 with the default 50). Once x matches exactly, only y moves, and it
				// moves at the full cap.
				if(x != playerTransform.position.x)
				{
					x = Mathf.SmoothDamp(apple.transform.position.x, playerTransform.position.x, ref yVelocity, smoothTime, speed);
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed / 1.25f);
				}
				else 
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed);
				// z is left unchanged; only x and y follow the player.
				apple.transform.position = new Vector3(x, y, apple.transform.position.z);
				}
			}
			// Big and super apples get the same pull as ordinary ones.
			foreach(GameObject apple in bigApples)
			{
			    bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
			    if(!bullet.dead)
			    {			    
				if(!bullet.activeStatus)
				{
					bullet.stopMoving();
				}				
				x = apple.transform.position.x;
				if(x != playerTransform.position.x)
				{
					x = Mathf.SmoothDamp(apple.transform.position.x, playerTransform.position.x, ref yVelocity, smoothTime, speed);
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed / 1.25f);
				}
				else 
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed);
				apple.transform.position = new Vector3(x, y, apple.transform.position.z);
				}
			}
			foreach(GameObject apple in superApples)
			{
			    bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
			    if(!bullet.dead)
			    {			    
				if(!bullet.activeStatus)
				{
					bullet.stopMoving();
				}			
				x = apple.transform.position.x;
				if(x != playerTransform.position.x)
				{
					x = Mathf.SmoothDamp(apple.transform.position.x, playerTransform.position.x, ref yVelocity, smoothTime, speed);
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed / 1.25f);
				}
				else 
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed);
				apple.transform.position = new Vector3(x, y, apple.transform.position.z);
				}
			}
			}
			else
			{
					Vector3 position = this.transform.position;
											 position.x =  playerTransform.position.x - magnetPosition;
											 this.transform.position = position;
											 
			    // For a bad magnet, infected and killing apples are drawn to the player in the
			    // same way.
			    foreach(GameObject apple in infectedApples)
			    {
			    bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
			    if(!bullet.dead)
			    {			    
				if(!bullet.activeStatus)
				{
					bullet.stopMoving();
				}				
				x = apple.transform.position.x;
				if(x != playerTransform.position.x)
				{
					x = Mathf.SmoothDamp(apple.transform.position.x, playerTransform.position.x, ref yVelocity, smoothTime, speed);
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed / 1.25f);
				}
				else
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed);
				apple.transform.position = new Vector3(x, y, apple.transform.position.z);
				}
			}
			foreach(GameObject apple in killingApples)
			{
			    bullet = (Bullet)(apple.GetComponent(typeof(Bullet)));
			    if(!bullet.dead)
			    {			    
				if(!bullet.activeStatus)
				{
					bullet.stopMoving();
				}	
				x = apple.transform.position.x;
				if(x != playerTransform.position.x)
				{
					x = Mathf.SmoothDamp(apple.transform.position.x, playerTransform.position.x, ref yVelocity, smoothTime, speed);
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed / 1.25f);
				}
				else 
					y = Mathf.SmoothDamp(apple.transform.position.y, playerTransform.position.y, ref yVelocity, smoothTime, speed);
				apple.transform.position = new Vector3(x, y, apple.transform.position.z);
				}
			}
			}
	}
	}
	}
}
