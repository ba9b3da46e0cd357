/*
 * Moves the object one fixed step of speed units along x when exactly one of rightNow or leftNow
 * is set and that side is allowed. It then clears the flag, so each request moves the object once.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController : MonoBehaviour
{
public float speed;
public bool leftNow;
public bool rightNow;
public bool canLeft;
public bool canRight;

public PlayerController()
    {
        this.speed = 8f;
        this.canLeft = true;
        this.canRight = true;
    }

public virtual void Update()
{
	if(rightNow && !leftNow && canRight)
	{
	Vector3 position = this.transform.position;
			 position.x = this.transform.position.x + speed;
			 this.transform.position = position;
	rightNow = false;
	}
	if (!rightNow && leftNow && canLeft)
	{
	Vector3 position = this.transform.position;
			 position.x = this.transform.position.x - speed;
			 this.transform.position = position;
	leftNow = false;
	}
}
}
