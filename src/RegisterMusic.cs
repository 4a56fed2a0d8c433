using UnityEngine;

public class RegisterMusic : MonoBehaviour {

    private AudioSource source;
	// Use this for initialization
	void Awake () {
        source = GetComponent<AudioSource>();
       
	}

    void Start()
    {
        // Applies the current mute state, then mirrors later music mute changes on this source. It
        // unsubscribes on disable so the persistent controller keeps no stale handler.
        GameController.getInstance().onMusicMute += MuteMusic;
        MuteMusic(GameController.getInstance().isMusicMuted);
    }

    void OnDisable()
    {
        GameController.getInstance().onMusicMute -= MuteMusic;
        
    }

    private void MuteMusic(bool value)
    {
        source.mute = value;
    }
}
