using UnityEngine;
using UnityEngine.UI;

public class GetCoins : MonoBehaviour {

    private Text myText;

	// Use this for initialization
	void Awake () {
        myText = GetComponent<Text>();
	}

    void OnEnable()
    {
        // Shows the balance now and on every coin change. The handler is removed on disable and
        // added again on enable.
        getCoins();
        GameController.getInstance().onCoinsAdd += getCoins;
    }

    void OnDisable()
    {
        GameController.getInstance().onCoinsAdd -= getCoins;
    }

    void getCoins()
    {
        myText.text = GameController.getInstance().getCoins().ToString();
    }

}
