using UnityEngine;

public class FollowCamera : MonoBehaviour {			//This script follows a target with a delay

	public float interpVelocity;
	public float minDistance;					//The min distance between the car and the camera.
	public float followDistance;				//Not used.
	public Vector3 offset;						//Offset between the center of the camera and the car.
	Vector3 targetPos;
	Rigidbody2D carBody;
	GameObject target;							//The car.
	bool followNow;								//Game is running?
	// Use this for initialization
	void Start () { 
		targetPos = transform.position;			//Pos at start
	}

	public void SetTarget(GameObject targ) {
		target = targ;
		carBody = target.GetComponent<Rigidbody2D> ();
		followNow = true;
	}

	/// <summary>
	/// The camera closes on the car at five times the distance per second. It overshoots because
	/// the lerp factor of 1.25 is clamped to 1, so the camera lands exactly on targetPos + offset.
	/// </summary>
	void FixedUpdate () {	//FixedUpdate because car is using physics to move.
		if (target && followNow) {
			Vector3 posNoZ = transform.position;
			posNoZ.z = target.transform.position.z;

			Vector3 targetDirection = (target.transform.position - posNoZ);	//The vector between the car and the camera
			interpVelocity = targetDirection.magnitude * 5f;
			targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);	//The target pos is calculated

			transform.position = Vector3.Lerp(transform.position, targetPos + offset, 1.25f);

			// The zoom keeps updating only while the size is under 7.5, and it stops once that is
			// passed. For example, a velocity.x of 12 gives 6.4 + 1 = 7.4.
			if (Camera.main.orthographicSize < 7.5f) {				//The faster the car, the higher the camera's orthos size (kind of like zooming out).
				Camera.main.orthographicSize = 6.4f + carBody.velocity.x / 12;
			}
		}
	}
}
