using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dialog_Upgrade : MonoBehaviour {	//This dialog is used when the user clicks any of the 4 pieces of the car and wants to upgrade it

	[SerializeField]
	Text txtTitle;
	[SerializeField]
	Text txtCosts;
	[SerializeField]
	Text txtDesc;
	[SerializeField]
	Button btnBuy;
	private GameController.Upgrades upgrade;

	AudioSource source;
	// Use this for initialization
	void Start () {
		gameObject.transform.localScale = new Vector3 (0f, 0f, 0f);
		source = GetComponent<AudioSource> ();
	}

	public void Show(GameController.Upgrades forUpgrade) {
		upgrade = forUpgrade;
		refresh (forUpgrade);
		gameObject.transform.DOScale (1f, 0.6f).SetEase (Ease.OutExpo);
	}

	/// <summary>
	/// The cost of the next level is 4000 * (current level + 1). For example, going from level 2 to
	/// 3 costs 12000.
	/// </summary>
	private void refresh(GameController.Upgrades forUpgrade) {	//This function is used when the user has bought an upgradeble piece. The dialog stays open and from there, the user is able to keep upgrading
		string forUpgradeName = GameController.getInstance ().Upgrades_Names [(int)forUpgrade];
		int curLvl = GameController.getInstance ().getLevelOf (forUpgrade);
		int maxLvl = GameController.getInstance ().UpgradesMaxLevels [(int)forUpgrade];

		txtTitle.text = "Upgrade " + forUpgradeName + "?";

		switch(forUpgrade) {	//Texts for each piece Description
		case GameController.Upgrades.ENGINE:
			txtDesc.text = "The enhanced parts of the engine increase power. More horse power help you climb hills and get better jumps and flips in order to get more bonus.";
			break;
		case GameController.Upgrades.SUSPENSION:
			txtDesc.text = "Lower weight point and improved shock absorption increases stability at high speeds and gives more stability to the car in potholes.";
			break;
		case GameController.Upgrades.TIRES:
			txtDesc.text = "Improved tires have better traction and a better distribution of power to the ground.";
			break;
		case GameController.Upgrades.WD:
			txtDesc.text = "If you improve the whole tire system , you will achieve better traction and vehicle control.";
			break;
		}

		// Only exact equality with the maximum counts as maxed.
		if (curLvl != maxLvl) {	//If it's not maximized
			if (4000 * (curLvl + 1) > GameController.getInstance ().getCoins ()) {	//If can't afford it
				btnBuy.interactable = false;
				btnBuy.GetComponentInChildren<Text> ().text = "UPGRADE";
				// Shows the shortfall, for example a cost of 8000 with 5000 coins shows 3000.
				txtCosts.text = "\nYOU NEED: " + (4000 * (GameController.getInstance ().getLevelOf(forUpgrade) + 1) - (GameController.getInstance ().getCoins ()))+" coins";
			} else {
				btnBuy.interactable = true;
				btnBuy.GetComponentInChildren<Text> ().text = "UPGRADE";
				txtCosts.text = "\nYOU CAN AFFORD IT!";
			}
		} else {								//If it's maximized
			btnBuy.interactable = false;
			btnBuy.GetComponentInChildren<Text> ().text = "MAX LEVEL";
			txtCosts.text = "\n" + forUpgradeName + " is maximized!";
		}
	}

	public void Buy() {															//If buy
		source.Play ();
		// Buy is priced from the level before the upgrade, so coins must be deducted before
		// upgradeLevelOf raises it.
		GameController.getInstance ().addCoins (4000 * (GameController.getInstance ().getLevelOf (upgrade)+1) *-1);
		GameController.getInstance ().upgradeLevelOf (upgrade);
		// The dialog stays open, and refresh recomputes the cost and affordability for the next
		// level.
		refresh (upgrade);														//Refresh to the new state
	}

	public void Cancel() {
		Hide ();
	}

	private void Hide() {
		gameObject.transform.DOScale (0f, 0.4f).SetEase (Ease.InExpo);
	}
}
