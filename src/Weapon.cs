/*
 * Periodically launches a randomly chosen projectile from a pool of tagged scene objects.
 * FixedUpdate counts a timer down. When it runs out, getRandomBullet picks a tag name and speed
 * from a weighted table and moves the weapon to a random x, then Shoot reuses the first pooled
 * object of that tag whose Bullet is dead. The seven speed fields are shared state: every
 * successful launch raises all of them, so later projectiles of every kind fly faster.
 */
using UnityEngine;

[System.Serializable]
public class Weapon : MonoBehaviour
{
	/// <summary>
	/// Starting speeds per projectile kind. Shoot adds 0.025 to all seven after each launch, so
	/// after 20 launches appleSpeed is 3.50 + 20 × 0.025 = 4.00.
	/// </summary>
	public float appleSpeed        = 3.50f;
	public float bigAppleSpeed     = 3.55f;
	public float superAppleSpeed   = 3.60f;
	public float killingAppleSpeed = 3.60f;
	public float infectedAppleSpeed= 3.55f;
	public float magnetSpeed       = 3.55f;
	public float badMagnetSpeed    = 3.55f;

	/// <summary>
	/// Launch point used only when shootByMyPosition is false; otherwise the weapon's own position
	/// is used.
	/// </summary>
	public GameObject atObjectPosition;
	public bool shootByMyPosition = true;

	/// <summary>
	/// Seconds between shot attempts, counted down in FixedUpdate.
	/// </summary>
	public float delayInSeconds = 1;
	/// <summary>
	/// Bounds for the random x position. They are truncated to int and both are inclusive, so 26
	/// and 38 give 13 possible positions.
	/// </summary>
	public float minPosition    = 26;
	public float maxPosition    = 38;
	public bool  activeStatus   = true;

	/// <summary>
	/// Tag name and speed of the next projectile, set by getRandomBullet and read by Shoot. An
	/// empty pick leaves bulletSpeed at its previous value.
	/// </summary>
	private float    bulletSpeed;
	private string   bullet;
	/// <summary>
	/// Left pointing at the last Bullet that Shoot inspected.
	/// </summary>
	public  Bullet   bulletOptions;
	/// <summary>
	/// Starts at 0, so the first attempt happens on the first FixedUpdate that runs while active.
	/// </summary>
	private float    timer;
	private PlayAudio playAudio;
	private ChangeHUD changeHUD;

	public void Start (){
		playAudio = (PlayAudio)GameObject.Find ("Audio").GetComponent (typeof(PlayAudio));
		changeHUD = (ChangeHUD)GameObject.Find ("HUD").GetComponent (typeof(ChangeHUD));
    }

	public void FixedUpdate (){

		// A time scale of zero or less, as when the game is paused, freezes the countdown.
		if (activeStatus && !(Time.timeScale <= 0)) {
			// Inside FixedUpdate, Unity reports the fixed timestep as deltaTime, so the timer
			// drops by a constant amount per physics step.
			timer -= Time.deltaTime;

			if (timer <= 0) {
				getRandomBullet ();
				Shoot ();
				// Reset after Shoot returns, so consecutive attempts are spaced by delayInSeconds
				// whether or not anything launched.
				timer = delayInSeconds;
			} 
		}
	}

	public void changeWeaponPosition (){
		// Only x changes; y and z keep the weapon's current values.
		float randomPosition = getRandomNumber ((int)minPosition, (int)maxPosition);
		Vector3 weaponPosition = transform.position;
		weaponPosition.x = randomPosition; 
		transform.position = weaponPosition;
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so adding 1 makes both ends
	/// inclusive. For (1, 67) the result is a whole number from 1 to 67, returned as a float.
	/// </summary>
	public float getRandomNumber (int firstNumber, int lastNumber){
		return Random.Range (firstNumber, lastNumber + 1);
	}

	/// <summary>
	/// Each of the 67 values is equally likely and maps to a fixed kind, so the weights are Apple
	/// 14, Infected Apple 12, Big Apple 11, empty 11, Super Apple 7, Killing Apple 6, Magnet 3 and
	/// Bad Magnet 3, out of 67. For example, an Apple comes up about 21% of the time and no shot
	/// about 16%.
	/// </summary>
	public void getRandomBullet (){
		float randomElement = getRandomNumber (1, 67);

		if (randomElement == 1) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 2) {
			bullet      = "Big Apple";
			bulletSpeed =  bigAppleSpeed;
		} else if (randomElement == 3) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 4) {		
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;			
		} else if (randomElement == 5) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 6) {
			bullet      = "Magnet";
			bulletSpeed = magnetSpeed;
		} else if (randomElement == 7) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} else if (randomElement == 8) {
			bullet      = "Bad Magnet";
			bulletSpeed = badMagnetSpeed;
		} else if (randomElement == 9) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
        } else if (randomElement == 10) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 11) {
			// An empty pick sets no speed, and Shoot skips the launch for it.
			bullet      = "empty";
		} else if (randomElement == 12) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 13) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 14) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 15) {
			bullet      = "empty";
		} else if (randomElement == 16) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 17) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 18) {
			bullet      = "empty";
		} else if (randomElement == 19) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 20) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 21) {
			bullet      = "Magnet";
			bulletSpeed = magnetSpeed;
		} else if (randomElement == 22) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} else if (randomElement == 23) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 24) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
		} else if (randomElement == 25) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 26) {
			bullet      = "empty";
		} else if (randomElement == 27) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 28) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
		} else if (randomElement == 29) {
			bullet      = "Bad Magnet";
			bulletSpeed = badMagnetSpeed;
		} else if (randomElement == 30) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
		} else if (randomElement == 31) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 32) {
			bullet      = "empty";
		} else if (randomElement == 33) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 34) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 35) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} else if (randomElement == 36) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 37) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 38) {
			bullet      = "Bad Magnet";
			bulletSpeed = badMagnetSpeed;
		} else if (randomElement == 39) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 40) {
			bullet      = "empty";
		} else if (randomElement == 41) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 42) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 43) {
			bullet      = "empty";
		} else if (randomElement == 44) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 45) {
			bullet      = "empty";
		} else if (randomElement == 46) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 47) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
		} else if (randomElement == 48) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 49) {
			bullet      = "empty";
		} else if (randomElement == 50) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 51) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 52) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} else if (randomElement == 53) {
			bullet      = "Magnet";
			bulletSpeed = magnetSpeed;
		} else if (randomElement == 54) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 55) {
			bullet      = "empty";
		} else if (randomElement == 56) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 57) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 58) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} else if (randomElement == 59) {
			bullet      = "Killing Apple";
			bulletSpeed = killingAppleSpeed;
		} else if (randomElement == 60) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 61) {
			bullet      = "empty";
		} else if (randomElement == 62) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 63) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 64) {
			bullet      = "Apple";
			bulletSpeed = appleSpeed;
		} else if (randomElement == 65) {
			bullet      = "Big Apple";
			bulletSpeed = bigAppleSpeed;
		} else if (randomElement == 66) {
			bullet      = "Infected Apple";
			bulletSpeed = infectedAppleSpeed;
		} else if (randomElement == 67) {
			bullet      = "Super Apple";
			bulletSpeed = superAppleSpeed;
		} 
			// Runs for every pick, empty ones included, and before Shoot, so a shot from the
			// weapon's own position starts at the new x.
			changeWeaponPosition ();
	}

	/// <summary>
	/// The projectile kind is the tag name, so each pooled object must carry exactly that tag and a
	/// Bullet component.
	/// </summary>
	public void Shoot (){
		if (bullet != "empty") {
			Vector3   newPosition = new Vector3 ();
			if (shootByMyPosition) {
				newPosition = transform.position;
			} else {
				newPosition = atObjectPosition.transform.position;
			}
			
			// The pool is every scene object with the chosen tag; those whose Bullet is dead are
			// free to reuse.
			GameObject[] bulletArray = GameObject.FindGameObjectsWithTag (bullet);
			
			for (int i=0; i<bulletArray.Length; i++) {
				bulletOptions = (Bullet)bulletArray [i].GetComponent (typeof(Bullet));
				// Only the first dead object is used, and return ends the search, so one attempt
				// launches at most one projectile.
				if (bulletOptions.dead) {
					// The object is moved, given its speed and active flag, and marked alive
					// before startMoving runs.
					bulletArray [i].transform.position = newPosition;
					bulletOptions.activeStatus = activeStatus;
					bulletOptions.speed        = bulletSpeed;
					bulletOptions.dead         = false;
					bulletOptions.startMoving  ();
					// The speed-up applies only after a real launch. An empty pick, or a pool with
					// no dead object, leaves all speeds unchanged.
					appleSpeed        += 0.025f;
					bigAppleSpeed     += 0.025f;
					superAppleSpeed   += 0.025f;
					killingAppleSpeed += 0.025f;
					infectedAppleSpeed+= 0.025f;
					magnetSpeed       += 0.025f;
					badMagnetSpeed    += 0.025f;
					timer               = 0;
					return;
				}
			}
			// Reached when no pooled object of the tag is dead, so nothing launches on this
			// attempt.
			timer = 0;
		}
	}
}
