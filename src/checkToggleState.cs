/*
 * Each frame disables the button while no stage is chosen; it re-enables it only the first time a
 * stage appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkToggleState : MonoBehaviour {

	Button button;
	bool notSelected = true;

	void Start(){
		button = GetComponent<Button>();
	}

	void Update(){
		if (GameController.getInstance().getStage () == GameController.Stages.NONE) {
			button.interactable = false;
		} else if (GameController.getInstance().getStage () != GameController.Stages.NONE && notSelected == true) {
			button.interactable = true;
			notSelected = false;
		}
	}

}
