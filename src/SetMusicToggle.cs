/*
 * Keeps a toggle in step with the music mute flag. Awake sets the toggle from GameController, and
 * changes call MuteMusic, so on means muted.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetMusicToggle : MonoBehaviour {


    void Awake()
    {

        Toggle toggle = GetComponent<Toggle>();

        toggle.isOn = GameController.getInstance().isMusicMuted;
        
    }

    public void setToggle(bool value)
    {

        GameController.getInstance().MuteMusic(value);
        
    }

}
