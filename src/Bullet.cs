using UnityEngine;

/// <summary>
/// Moves the item toward y = 0 each frame while it is active, alive and the game is not paused; the
/// other scripts mark it dead and park it when it is caught or missed.
/// </summary>
public class Bullet : MonoBehaviour {

    //Status of the script
    public bool activeStatus = true;
    //Speed of the apple
    public float speed = 50;
    //A status of apple. Show if apple is dead
    public bool dead = true;
    //Position on Y
    public object newPositionY;
    //YVelocity
    public float yVelocity = 0.0F;
    //smoothTime
    public float smoothTime = 0.001F;

    //Start a movement of the apple
    public virtual void startMoving() {
        // A dead or paused item is never restarted here, so a caller must clear dead before
        // calling this.
        if (dead || (Time.timeScale <= 0)) {
            return;
        }
        else {
            activeStatus = true;
        }

    }

    //Stop a movement of the apple
    public virtual void stopMoving() {
        activeStatus = false;
    }

    //Reset a position if the apple
    public virtual void resetPosition() {
        // Parks the item at the origin with z = 1; callers set dead and stop it first so Update
        // leaves it there.
        transform.position = new Vector3(0, 0, 1);
    }

    //Update every frame
    public virtual void Update() {
        if ((activeStatus && (Time.timeScale > 0) && !dead)) {
            // SmoothDamp with a 0.001 s smooth time and max speed 50 reaches the target almost at
            // once, so speed sets the real fall rate.
            var newPositionY = Mathf.SmoothDamp(transform.position.y, 0.000001f, ref yVelocity, smoothTime, speed);
            transform.position = new Vector3(transform.position.x, newPositionY, transform.position.z);
        }
    }

}
