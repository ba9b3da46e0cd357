/*
 * Provides coroutines for moving and rotating objects; the first instance to wake is stored in the
 * static use field so other scripts can reach it. Translation drives an object's y toward 5 on
 * each frame while its Bullet stays active, and ends once y is no longer above 5. Rotation turns
 * an object by given Euler degrees over a set time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MoveObjects : MonoBehaviour
{
[NonSerialized]
public static MoveObjects use;

public virtual void Awake()
{
	// Later instances leave use unchanged, so the first one to wake stays the shared one.
	if(use)
	   return;
	
	use = this;
}

public virtual IEnumerator Translation(Transform thisTransform, Vector3 endPos, float value, MoveType moveType)
{
	// endPos is treated as an offset and added to the current position; the object's own Bullet is
	// passed on.
	yield return StartCoroutine(Translation(thisTransform, thisTransform.position, endPos + thisTransform.position, value, moveType, (Bullet)(thisTransform.gameObject.GetComponent(typeof(Bullet)))));
}

public virtual IEnumerator Translation(Transform thisTransform, Vector3 startPos, Vector3 endPos, float value, MoveType moveType, Bullet bullet)
{
	if(!(Time.timeScale <= 0))
	{
	float rate = 0;
	if(moveType == MoveType.Time)
	    rate = 1f / value;
	else
		rate = 1f / Vector3.Distance(startPos, endPos) * value;
	float t = 0;
	float yVelocity = 0;
	float newPosition = default(float);
	while (t < 1)
	      {
	      if(!bullet.activeStatus)
	         yield break;
	      // The speed toward y 5 is capped at 7.5 times the bullet's speed; a bullet speed of 2
	      // allows 15 units per second.
	      newPosition = Mathf.SmoothDamp(thisTransform.position.y, 5, ref yVelocity, 0.0001f, bullet.speed * 7.5f);
	      thisTransform.position = new Vector3(thisTransform.position.x, newPosition, thisTransform.position.z);
	      if(!(newPosition > 5))
	         yield break;
	      // Waits a frame even while time is stopped, so a pause holds the item without hanging.
	      yield return null;
	      }
	}
}

public virtual IEnumerator Rotation(Transform thisTransform, Vector3 degrees, float time)
{
	Quaternion startRotation = thisTransform.rotation;
	Quaternion endRotation = thisTransform.rotation * Quaternion.Euler(degrees);
	// rate makes t reach 1 after time seconds: with a time of 0.5, each second adds 2 to t.
	float rate = 1f / time;
	float t = 0;
	while(t < 1f){
	t += Time.deltaTime * rate;
	thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
	yield return null;
	}
}
}
