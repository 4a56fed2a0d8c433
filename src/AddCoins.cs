/*
 * Passes coin changes to the shared GameController. removeAll adds minus the current balance, so
 * 500 goes to 0.
 */
using UnityEngine;

public class AddCoins : MonoBehaviour {

    public void addCoins(int coinQty)
    {
        GameController.getInstance().addCoins(coinQty);
    }

    public void removeAll()
    {
        GameController.getInstance().addCoins(GameController.getInstance().getCoins()*-1);
    }

}
