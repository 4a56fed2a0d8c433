/*
 * Puts the given text in the serialized Text as the game-over reason.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

    [SerializeField]
    private Text reason;

    public void setReason(string _text)
    {

        reason.text = _text;
    }



}
