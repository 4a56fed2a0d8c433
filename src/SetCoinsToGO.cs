/*
 * Shows the coins earned this run, then calls GameController.GameOver, which resets that tally, so
 * the read must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCoinsToGO : MonoBehaviour {

    private Text myText;
	// Use this for initialization
	void Awake ()
    {
        myText = GetComponent<Text>();
        myText.text = "COINS: " + GameController.getInstance().getStageCoins().ToString();
        GameController.getInstance().GameOver();
	}
}
