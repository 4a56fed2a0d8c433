/*
 * Routes a toggle's value to the pause panel: true runs PanePause.Pause and false runs UnPause.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

    [SerializeField]
    private PanePause panePause;


    public void OnValueChange(bool value)
    {
        if (value)
        {
            panePause.Pause();
        }
        else
        {
            panePause.UnPause();
        }
    }

}
