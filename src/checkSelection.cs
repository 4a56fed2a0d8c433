using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps a button disabled while no car is selected in GameController and enables it once a car is
/// chosen. notSelected limits enabling to once. After that, the script only disables the button
/// again if the selection returns to NONE.
/// </summary>
public class checkSelection : MonoBehaviour {

    private Button button;
    private bool notSelected = true;

	// Use this for initialization
	void Start () {

        button = GetComponent<Button>();
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (GameController.getInstance().getCar() == GameController.Cars.NONE)
        {
            button.interactable = false;
        }
        else if(GameController.getInstance().getCar() != GameController.Cars.NONE && notSelected)
        {
            button.interactable = true;
            notSelected = false;
        }
	}


}
