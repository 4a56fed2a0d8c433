using UnityEngine;
using DG.Tweening;

public class RegisterSound : MonoBehaviour {

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Applies the current mute state each time it is enabled, then follows later changes until
        // disabled.
        MuteSound(GameController.getInstance().isSoundMuted);
        GameController.getInstance().onSoundMute += MuteSound;
    }

    void OnDisable()
    {
        GameController.getInstance().onSoundMute -= MuteSound;
        
    }

    private void MuteSound(bool value)
    {
        source.mute = value;
    }

    
}
