/*
 * A popup for unlocking a stage. It starts scaled to zero. Show stores the stage, fills in its
 * name and price, and scales the popup in. Buy and Cancel depend on the stage that the last Show
 * call stored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dialog_BuyStage : MonoBehaviour {	//Dialog used when buying stages from the betting's adverstisting. the behaviour is the same as when buying cars. Look at Dialog_BuyCar

	[SerializeField]
	Text txtTitle;
	[SerializeField]
	Text txtCosts;
	[SerializeField]
	Button btnBuy;
	private GameController.Stages stage;

	// Use this for initialization
	void Start () {
		gameObject.transform.localScale = new Vector3 (0f, 0f, 0f);
	}

	public void Show(GameController.Stages forStage) {
		stage = forStage;
		string forStageName = GameController.getInstance ().Stages_Names [(int)forStage];
		txtTitle.text = "Unlock " + forStageName + "?";
		txtCosts.text = "UNLOCK PRICE: " + GameController.getInstance().Stages_Prices[(int)forStage]+" coins";
		// If the stage costs more than the coins held, Buy is disabled and the shortfall is shown:
		// a price of 5000 with 3200 coins shows "YOU NEED: 1800".
		if (GameController.getInstance ().Stages_Prices[(int)forStage] > GameController.getInstance ().getCoins ()) {
			btnBuy.interactable = false;
			btnBuy.GetComponentInChildren<Text> ().text = "BUY";
			txtCosts.text += "\nYOU NEED: " + (GameController.getInstance ().Stages_Prices [(int)forStage] - (GameController.getInstance ().getCoins ()))+" coins";
		} else {
			btnBuy.interactable = true;
			btnBuy.GetComponentInChildren<Text> ().text = "BUY";
			txtCosts.text += "\nYou can buy it!";
		}
		gameObject.transform.DOScale (1f, 0.6f).SetEase (Ease.OutExpo);
	}

	public void Buy() {
		// Coins are taken away by adding the negated price before the stage is unlocked.
		GameController.getInstance ().addCoins (GameController.getInstance ().Stages_Prices [(int)stage]*-1);
		GameController.getInstance ().unlockStage (stage);
		Hide ();
	}

	public void Cancel() {
		Hide ();
	}

	private void Hide() {
		gameObject.transform.DOScale (0f, 0.4f).SetEase (Ease.InExpo);
	}
}
