/*
 * Shows one upgrade's name, level and next cost on a UI button and keeps those texts current.
 * OnEnable subscribes to the game controller's onUpgradeLevel event and draws the texts once;
 * OnDisable unsubscribes, so a disabled button is not refreshed. onUpgrade skips events for other
 * upgrades. Clicking opens the dialog object tagged UpgradeDialog for this button's upgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour {
    [SerializeField]
    private GameController.Upgrades upgrade;
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtLevel;
    [SerializeField]
    private Text txtCost;

    // Use this for initialization
    void OnEnable () {

        GameController.getInstance().onUpgradeLevel += onUpgrade;
        refresh(this.upgrade);
	
	}

    void refresh(GameController.Upgrades _upgrade)
    {
        int _level = GameController.getInstance().getLevelOf(_upgrade);
        int _maxLevel = GameController.getInstance().UpgradesMaxLevels[(int)_upgrade];
        this.txtTitle.text = GameController.getInstance().Upgrades_Names[(int)_upgrade];
        this.txtLevel.text = "LEVEL " + _level.ToString() + "/" + _maxLevel.ToString();
        // Cost is the next level times 4000, e.g. level 2 shows COST 12000; at max level MAX LEVEL
        // is shown instead.
        if ( _level != _maxLevel )
            this.txtCost.text = "COST " + ((_level + 1) * 4000).ToString();
        else
            this.txtCost.text = "MAX LEVEL";
    }


    void OnDisable()
    {
        // Mirrors the += in OnEnable, so handlers do not pile up across enable and disable cycles.
        GameController.getInstance().onUpgradeLevel -= onUpgrade;
    }

    void onUpgrade(GameController.Upgrades _upgrade)
    {
        if(_upgrade == this.upgrade)
        {
            this.refresh(_upgrade);
        }
    }

    public void ShowUpgradeDialog()
    {
        // The dialog is looked up by tag on every click, so an active object with that tag and a
        // Dialog_Upgrade component must exist.
        Dialog_Upgrade dlg_upgrade = GameObject.FindGameObjectWithTag("UpgradeDialog").GetComponent<Dialog_Upgrade>();
        dlg_upgrade.Show(this.upgrade);

    }
}
