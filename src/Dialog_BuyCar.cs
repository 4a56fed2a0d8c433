using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dialog_BuyCar : MonoBehaviour {	//Popup which appears when using the CarBuy dialog.

	[SerializeField]
	Text txtTitle;
	[SerializeField]
	Text txtCosts;
	[SerializeField]
	Button btnBuy;
	private GameController.Cars car;

	// Use this for initialization
	void Start () {
		// The dialog starts at scale zero, hidden but still active, so FindGameObjectWithTag can
		// locate it.
		gameObject.transform.localScale = new Vector3 (0f, 0f, 0f);
	}

	public void Show(GameController.Cars forCar) {		//In Toggle, function is called to enable the popup (car is passed as parameter).
		car = forCar;
		string forCarName = GameController.getInstance ().Cars_Names [(int)forCar];
		txtTitle.text = "Unlock " + forCarName + "?";
		txtCosts.text = "UNLOCK PRICE: " + GameController.getInstance().Cars_Prices[(int)forCar]+" coins";
		// Buy is only clickable when the price is no more than the current coins. Buy itself does
		// not check the balance again.
		if (GameController.getInstance ().Cars_Prices[(int)forCar] > GameController.getInstance ().getCoins ()) {
			btnBuy.interactable = false;
			btnBuy.GetComponentInChildren<Text> ().text = "BUY";
			// Shows the shortfall, for example a price of 5000 with 3200 coins shows 1800.
			txtCosts.text += "\nYOU NEED: " + (GameController.getInstance ().Cars_Prices [(int)forCar] - (GameController.getInstance ().getCoins ()))+" coins";
		} else {
			btnBuy.interactable = true;
			btnBuy.GetComponentInChildren<Text> ().text = "BUY";
			txtCosts.text += "\nYou can buy it!";
		}
		gameObject.transform.DOScale (1f, 0.6f).SetEase (Ease.OutExpo);		//Animated pop-up
	}

	public void Buy() {		//If the user buys the car, GameController removes the coins and saves the car as unlocked.
		// The price is deducted as a negative addCoins call, and only then is the car unlocked.
		GameController.getInstance ().addCoins (GameController.getInstance ().Cars_Prices [(int)car]*-1);
		GameController.getInstance ().unlockCar (car);
		Hide ();
	}

	public void Cancel() {
		Hide ();
	}

	private void Hide() {
		gameObject.transform.DOScale (0f, 0.4f).SetEase (Ease.InExpo);		//Animated pop-up
	}
}
