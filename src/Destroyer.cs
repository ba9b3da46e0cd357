using UnityEngine;

public class Destroyer : MonoBehaviour {
	public bool activeStatus = true;
	
	/// <summary>
	/// Removes the object once no camera renders it.
	/// </summary>
	public virtual void OnBecameInvisible (){
		//Destroy destroyer, when out of the viewport
		Object.Destroy(gameObject);

	}
	

	
}
