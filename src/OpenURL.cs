/*
 * Opens the URL set in the Inspector with Application.OpenURL.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

    [SerializeField]
    private string url;

    public void Open()
    {
        Application.OpenURL(url);
    }

}
