using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The fuel bar drains from 1 to 0 and triggers game over when it runs out.
/// </summary>
public class Fuel : MonoBehaviour {							//Fuel bar. When it's empty GameOver screen is called.

	Image myImage;
	bool startFueling;										//if user has started driving.
	float fuel = 1;		//Completed
	bool isAlive = true;
	// Use this for initialization
	void Awake () {
		myImage = GetComponent<Image>();
	}

	// Update is called once per frame
	void Update () {
		if (isAlive && startFueling) {
			// At 0.035 per second, a full tank lasts about 28.6 s.
			fuel = fuel - 0.035f * Time.deltaTime;			//Kind of impossible to refill it
			// The isAlive flag stops game over from firing twice. Fuel going below zero is not
			// drawn.
			if (fuel < 0) {
				isAlive = false;
				GameObject.FindGameObjectWithTag ("Instantiator").GetComponent<Instantiator>().ActivateGameOver("OUT OF FUEL");
			} else {
				myImage.fillAmount = fuel;
			}
		}
	}

	public void StartFueling() {							//Called when inputs detected.
		startFueling = true;
	}

	public void FullFuel() {								//Completed
		// This tweens fuel back to 1 over 0.2 s. It does not restart the tank after it has run
		// out.
		DOTween.To(()=> fuel, x=> fuel = x, 1f, 0.2f).SetEase(Ease.InBack);		//Some fancy fill
	}
}
