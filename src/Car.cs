/*
 * Runs the player's car. setSpeed and setSuspension write values into every wheel joint, and the
 * four press and release handlers drive only the first joint's motor while keeping flags for the
 * held buttons. FixedUpdate reads those flags together with terrain line casts: it spins the body
 * while a wheel is off the ground, and it ends the run the first time the roof touches terrain.
 * When both wheels leave the ground it starts the airtime coroutine, which counts a bonus until
 * FixedUpdate clears inAirtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Car : MonoBehaviour {      //Controller for the cars driving around.

	[SerializeField]
	private Rigidbody2D body;					//Car's body RB2D
	[SerializeField]
	private AudioClip headOffAudio;
	[SerializeField]
	private AudioClip carAcc;

    WheelJoint2D[] wheels;
    /// <summary>
    /// accAcc is true while accelerate is held, breakAcc while brake is held, and acc while either
    /// is; each release handler clears acc only if the other button is up.
    /// </summary>
    bool acc, breakAcc, accAcc;                //Any input detected.
	bool isGrounded;
	public bool isAlive = true;
	/// <summary>
	/// speed holds the negated value passed to setSpeed, so setSpeed(1500, t) stores -1500.
	/// </summary>
	int speed, magnitude;
	AudioSource source;
	RectTransform rectAirtime;
	bool inAirtime, flipping;
	float startRotation, finalRotation;
	GameObject leftWheel, rightWheel;
	bool recalled = false;
	Vector3 lastFwd;
	float curAngleX;

	public Rigidbody2D getBody() {
		return body;
	}

	void Awake () {
        // The joints are indexed in the order GetComponentsInChildren returns them; the handlers
        // power index 0 and keep index 1 unpowered.
        wheels = GetComponentsInChildren<WheelJoint2D>();
		source = GetComponent<AudioSource>();
    }

	void Start() {
		StartCoroutine (Enum_acc());
		source.mute = GameController.getInstance ().isSoundMuted;
		rectAirtime = GameObject.FindGameObjectWithTag ("Airtime").GetComponent<RectTransform> ();
		leftWheel = GameObject.FindGameObjectWithTag ("LeftWheel");
		rightWheel = GameObject.FindGameObjectWithTag ("RightWheel");
	}

	IEnumerator Enum_acc() {
		// Lets the clip already on the source finish, minus 0.1 s, then switches to the looping
		// acceleration sound.
		yield return new WaitForSeconds (source.clip.length-0.1f);
		source.Stop ();
		source.clip = carAcc;
		source.loop = true;
		source.volume = 0.6f;
		source.Play ();
	}

	public void setSpeed(int speed, float torque) {	//The speed and the motor torque
		this.speed = -speed;	//Move negative to move to the right.
		foreach (WheelJoint2D wheel in wheels) {
			JointMotor2D motor = wheel.motor;
			motor.maxMotorTorque = torque;	//Set the torque
			// JointMotor2D is a struct, so the edited copy has no effect until it is written back
			// to the joint.
			wheel.motor = motor;
		}
	}

	public void setSuspension(float damping, float frequency) {
		foreach (WheelJoint2D wheel in wheels) {
			JointSuspension2D susp = wheel.suspension;
			susp.dampingRatio = damping;
			susp.frequency = frequency;
			wheel.suspension = susp;
		}
	}

    void FixedUpdate() {

        //Check if the top of the car touches the terrain.
        Vector2 vec = body.transform.position + body.transform.up * 1;

        Debug.DrawLine(body.transform.position, vec, Color.green);
        // Casts one unit along the body's own up axis against the Terrain layer only, so a hit
        // means the roof is on the ground.
        var hit = Physics2D.Linecast(body.transform.position, vec, 1 << LayerMask.NameToLayer("Terrain"));
        
        if (hit.collider != null) {  //If I collide with the terrain, load GameOver
			// isAlive makes the crash sequence run once, and it also stops the wheel checks below
			// on later steps.
			if (isAlive) {
				Debug.Log("DEAD");
				isAlive = false;
				if (inAirtime) {
					rectAirtime.DOKill ();
					rectAirtime.DOScale (0f, 0.1f).SetEase (Ease.InExpo);
					inAirtime = false;
				}
				source.Stop ();
				source.clip = headOffAudio;
				source.loop = false;
				source.volume = 0.8f;
				source.Play ();
				GameObject.FindGameObjectWithTag ("Instantiator").GetComponent<Instantiator> ().ActivateGameOver ("DRIVER DOWN");
			}
        }


		if (isAlive) {
			
			Vector2 leftVec = leftWheel.transform.position + Vector3.up * -1;
			Vector2 rightVec = rightWheel.transform.position + Vector3.up * -1;

			var leftHit = Physics2D.Linecast (leftWheel.transform.position, leftVec, 1 << LayerMask.NameToLayer ("Terrain"));
			var rightHit = Physics2D.Linecast (rightWheel.transform.position, rightVec, 1 << LayerMask.NameToLayer ("Terrain"));

			Debug.DrawLine (leftWheel.transform.position, leftVec, Color.red);
			Debug.DrawLine (rightWheel.transform.position, rightVec, Color.red);
			if (acc && (leftHit.collider == null || rightHit.collider == null)) { //a wheel on the air
				if (accAcc) {
					// Inside FixedUpdate, Time.deltaTime is the fixed step, so a 0.02 s step gives
					// 50 degrees per second, counter-clockwise. When both buttons are held, brake
					// wins because it is assigned last.
					body.angularVelocity = 2500 * Time.deltaTime;
				}
				if (breakAcc) {
					body.angularVelocity = -2500 * Time.deltaTime;
				}
			} else {
				flipping = false;
			}

			if (leftHit.collider == null && rightHit.collider == null && !inAirtime) { //Airtime starts
				Debug.Log ("Airtime");
				StartCoroutine ("airtime");
			}

			if (leftHit.collider != null && rightHit.collider != null && inAirtime) {
				rectAirtime.DOKill ();
				rectAirtime.DOScale (0f, 0.1f).SetEase (Ease.InExpo);
				inAirtime = false;
			}
		}
    }

	IEnumerator airtime() {

		yield return new WaitForSeconds(1f);
		int i = 25;
		// After the one-second wait, a second probe 1.5 units along the body's down axis checks
		// that the car is still clear of the ground.
		Vector2 vec = body.transform.position + body.transform.up * -1.5f;
		var hit = Physics2D.Linecast (body.transform.position, vec, 1 << LayerMask.NameToLayer ("Terrain"));
		if (hit.collider == null && !inAirtime) {
			rectAirtime.GetComponent<Text> ().text = "AIRTIME!"+i;
			rectAirtime.DOScale (1f, 0.3f).SetEase (Ease.OutExpo);
			inAirtime = true;
			// Each half second adds 25 before inAirtime is checked again. If the car lands during
			// the second wait, i ends at 75, and that is the amount paid.
			while (inAirtime) {
				yield return new WaitForSeconds (0.5f);
				i += 25;
				rectAirtime.GetComponent<Text> ().text = ("AIRTIME!" + i);
				if (!isAlive) {
					rectAirtime.DOKill ();
					rectAirtime.DOScale (0f, 0.1f).SetEase (Ease.InExpo);
					inAirtime = false;
				}
			}
			GameController.getInstance ().addCoins (i);
		}
	}

	public void AccelerateDown(RectTransform aguja) {
		accAcc = true;
		acc = true;
		wheels[1].useMotor = false;
		JointMotor2D motor = wheels[0].motor;
		if (isAlive) {
			aguja.DOKill ();
			aguja.DORotate (new Vector3 (aguja.rotation.x, aguja.rotation.y, 210f), 1f);
			DOTween.To(()=> source.pitch, x=> source.pitch = x, 1.2f, 3f);
			wheels[0].useMotor = true;
			// With speed stored negated, setSpeed(1500, t) gives -1500 here and +1500 in
			// BreakDown.
			motor.motorSpeed = speed ;	//Always move to the right
		} else {
			// After death, a press stops the body's spin and parks the motor instead of driving.
			body.angularVelocity = 0f;
			motor.motorSpeed = 0f;
		}
		wheels[0].motor = motor;
	}

	public void AccelerateUp(RectTransform aguja) {
		accAcc = false;
		if (!breakAcc) {
			acc = false;
		}
		wheels[1].useMotor = false;

		JointMotor2D motor = wheels[0].motor;


		if (isAlive) {
			body.angularVelocity = 0f;
			wheels[0].useMotor = false;
			motor.motorSpeed = 0;
			aguja.DOKill ();
			aguja.DORotate (new Vector3 (aguja.rotation.x, aguja.rotation.y, 0f), 2.5f);
			DOTween.To(()=> source.pitch, x=> source.pitch = x, 1f, 3f);
		}
		wheels[0].motor = motor;
	}

	public void BreakDown(RectTransform aguja) {
		breakAcc = true;
		acc = true;
		wheels[1].useMotor = false;
		JointMotor2D motor = wheels[0].motor;
		if (isAlive) {
			aguja.DOKill ();
			aguja.DORotate (new Vector3 (aguja.rotation.x, aguja.rotation.y, 210f), 1f);
			DOTween.To (() => source.pitch, x => source.pitch = x, 1.2f, 3f);
			wheels [0].useMotor = true;
			motor.motorSpeed = speed * -1;	//Always move to the left
		} else {
			body.angularVelocity = 0f;
			motor.motorSpeed = 0f;
		}
		wheels[0].motor = motor;
	}

	public void BreakUp(RectTransform aguja) {
		breakAcc = false;
		if (!accAcc) {
			acc = false;
		}
		wheels[1].useMotor = false;

		JointMotor2D motor = wheels[0].motor;
		if (isAlive) {
			body.angularVelocity = 0f;
			wheels[0].useMotor = false;
			motor.motorSpeed = 0;
			aguja.DOKill ();
			aguja.DORotate (new Vector3 (aguja.rotation.x, aguja.rotation.y, 0f), 2.5f);
			DOTween.To(()=> source.pitch, x=> source.pitch = x, 1f, 3f);
		}
		wheels[0].motor = motor;
	}
}
