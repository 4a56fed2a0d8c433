/*
 * Keeps a stage toggle in step with GameController's lock state: on enable it sets interactivity
 * and the lock overlay, and subscribes to unlock events until disabled. Turning the toggle on
 * selects its stage; ShowBuyDialog opens the tagged dialog for it.
 */
using UnityEngine;
using UnityEngine.UI;


public class StageToggle : MonoBehaviour {

	private Toggle myToggle;
	[SerializeField]
	private GameController.Stages stage;
	[SerializeField]
	private GameObject goLocked;

	void Awake()
	{
		myToggle = GetComponent<Toggle>();
	}

	// Use this for initialization
	void OnEnable () {
		GameController.getInstance().onStageUnlocked += Unlock;
		if(GameController.getInstance().isLocked(stage))
		{
			myToggle.interactable = false;
			goLocked.SetActive(true);
		}
		else
		{
			myToggle.interactable = true;
			goLocked.SetActive(false);
		}
	}

	void OnDisable()
	{
		GameController.getInstance().onStageUnlocked -= Unlock;
	}

	private void Unlock(GameController.Stages _stage)
	{
		// The event fires for any stage, so only a matching stage unlocks this toggle.
		if(_stage == stage)
		{
			myToggle.interactable = true;
			goLocked.SetActive(false);
		}	
	}
	public void ShowBuyDialog()
	{
		GameObject.FindGameObjectWithTag("StageDialog").GetComponent<Dialog_BuyStage>().Show(stage);
	}
	public void setStageAsSelected(bool value)
	{
		if(value)
		{
			GameController.getInstance().setStage(stage);
		}

	}
}
