/*
 * When Escape is pressed (the Android back button), loads the scene in levelToLoad, or quits the
 * app when it is -1.
 */
using UnityEngine;

public class Retroceso : MonoBehaviour {

    [SerializeField]
    private int levelToLoad;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {


            if (levelToLoad != -1)
            {

                // Scene 3 alone gets an extra AdsManager call before it loads.
                if (levelToLoad == 3)
                {
                    AdsManager.instance.showMobileCore();
                }
                Application.LoadLevel(levelToLoad);
            }
            else
            {
                Application.Quit();
            }
        }
	}
}
