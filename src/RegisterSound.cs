using UnityEngine;
using DG.Tweening;

public class RegisterSound : MonoBehaviour {

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        // Applies the current mute state at once, then follows later changes until disabled.
        MuteSound(GameController.getInstance().isSoundMuted);
    }

    void Start()
    {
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
