/*
 * Button handlers that load scenes by build index: 1 to 3 for the vehicle, stage and upgrade
 * screens, and stage scenes from 4 on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {


    public void LoadVehicles()
    {
        Application.LoadLevel(1);
    }

    public void LoadStages()
    {
        Application.LoadLevel(2);
    }

    public void LoadUpgrades()
    {
        Application.LoadLevel(3);
    }


    public void LoadGame()
    {
        // For example, MEGACITY (0) loads scene 4 and MARS (2) loads scene 6.
        Application.LoadLevel((int)GameController.getInstance().getStage() + 4);
    }

}
