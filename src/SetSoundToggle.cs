/*
 * Keeps a toggle in step with the sound mute flag. Awake sets the toggle from GameController, and
 * changes call MuteSound, so on means muted.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetSoundToggle : MonoBehaviour {


    void Awake()
    {

        Toggle toggle = GetComponent<Toggle>();

        toggle.isOn = GameController.getInstance().isSoundMuted;
        
    }

    public void setToggle(bool value)
    {

        GameController.getInstance().MuteSound(value);
        
    }
}
