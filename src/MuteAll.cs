/*
 * Uses one toggle value to mute or unmute both music and sound through GameController, which
 * raises each event.
 */
using UnityEngine;


public class MuteAll : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	
	}

    public void MuteThemAll(bool value)
    {

        GameController.getInstance().MuteMusic(value);
        GameController.getInstance().MuteSound(value);

    }
}
