/*
 * Reports whether any current touch is on a given object by casting a ray from the main camera
 * through each touch point and checking what the ray hits first. The three queries differ only in
 * the touch phase they accept: Began, Stationary or Moved, and Ended. Each returns true at the
 * first matching touch and false when there are no touches.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {

	public bool isTouched(GameObject touchObject)
	{
		Ray ray;

		RaycastHit rayHit;

		for(int i = 0; i < Input.touchCount; i++)
		{
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);

			// Only the nearest collider hit counts, so an object behind another collider is never
			// reported as touched.
			if(Physics.Raycast(ray, out rayHit))
			{
				if(rayHit.transform.gameObject == touchObject)
				{	
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}

	public bool isKeepTouching(GameObject touchObject) 
	{
		Ray ray;

		RaycastHit rayHit;

		for(int i = 0; i < Input.touchCount; i++)
		{
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			
			if(Physics.Raycast(ray, out rayHit))
			{
				if(rayHit.transform.gameObject == touchObject)
				{	
					if(Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}

	public bool isTouchingEnded(GameObject touchObject)
	{
		Ray ray;
		
		RaycastHit rayHit;

		for(int i = 0; i < Input.touchCount; i++)
		{
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			
			if(Physics.Raycast(ray, out rayHit))
			{
				if(rayHit.transform.gameObject == touchObject)
				{	
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}
}
