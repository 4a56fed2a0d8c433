/*
 * Opens the Android share intent with a fixed title and recommendation text and no image.
 */
using UnityEngine;

public class ShareGame : MonoBehaviour {

    public void Share()
    {
        AndroidSocialGate.StartShareIntent("Awesome Hill Climb Game!", "I want to recommend this game to you https://play.google.com/store/apps/details?id=com.example.app", string.Empty);
    }
}
