/*
 * Ties a stage toggle to the GameController selection. At Start it turns itself on if its stage
 * was the last one selected, and switching it on selects that stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetStageAsSelected : MonoBehaviour {

    [SerializeField]
    private GameController.Stages stage;
	// Use this for initialization
	void Start () {

        if (GameController.getInstance().LAST_STAGE_SELECTED == (int)stage)
        {
            GetComponent<Toggle>().isOn = true;
        }
	}
	

    public void setStageAsSelected(bool value)
    {
        if (value)
        {
            GameController.getInstance().setStage(stage);
        }
    }
}
