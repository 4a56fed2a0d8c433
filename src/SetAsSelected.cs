/*
 * Ties a car toggle to the GameController selection. At Start it turns itself on if its car was
 * the last one selected, and switching it on selects that car.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetAsSelected : MonoBehaviour {

    [SerializeField]
    private GameController.Cars car;
	// Use this for initialization
	void Start () {

        if (GameController.getInstance().LAST_CAR_SELECTED == (int)car)
        {
            GetComponent<Toggle>().isOn = true;
        }
	}
	

    public void setCarAsSelected(bool value)
    {
        if (value)
        {
            GameController.getInstance().setCar(car);
        }
    }

}
