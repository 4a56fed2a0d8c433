using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one car in the selection screen. It is locked or unlocked based on GameController and
/// updates itself when the car gets bought.
/// </summary>
public class CarToggle : MonoBehaviour {	//This class is associated to the Toggle which represents a car. The car to be represented is selectable in the inspector.
	[SerializeField]
	GameController.Cars car;
	[SerializeField]
	GameObject goLocked;

	Toggle myToggle;

	void Awake () {
		myToggle = GetComponent<Toggle> ();
	}

	void OnEnable () {
		// Subscribes and refreshes each time the toggle is enabled, as OnDisable unsubscribes.
		GameController.getInstance ().onCarUnlocked += new GameController.CarUnockedHandler (Unlock);
		if (GameController.getInstance ().isLocked (car)) {		//If the car shown by the toggle is locked, it cannot be clicked and has a Lock image on top of it.
			myToggle.interactable = false;
			goLocked.SetActive (true);
		} else {
			myToggle.interactable = true;	//If the car is unlocked, it can be clicked.
			goLocked.SetActive (false);
		}
	}

	void OnDisable() {
		// Removing a newly created delegate works because delegate equality compares target and
		// method.
		GameController.getInstance ().onCarUnlocked -= new GameController.CarUnockedHandler (Unlock);
	}

	private void Unlock(GameController.Cars _car) {		//When the car gets unlocked, refresh it's state.
		if (_car == car) {
			myToggle.interactable = true;
			goLocked.SetActive (false);
		}
	}

	public void ShowBuyDialog() {				//Open the popup, to ask the user if he wants to buy the car.
		GameObject dialog = GameObject.FindGameObjectWithTag ("CarDialog");
		dialog.GetComponent<Dialog_BuyCar>().Show (car);
	}
		
	public void setCarAsSelected(bool value) {	//When the Toggle is clicked, set it it's car as selected in the game. This value is used in the race.
		if (value) {	//Set only if clicked, not for off.
			GameController.getInstance ().setCar (car);
		}
	}
}
