/*
 * Animates a pause overlay. Pause fades the image to translucent black and scales the text up over
 * half a second, then freezes time. UnPause restores time at once, reverses the animation and then
 * hides the image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class PanePause : MonoBehaviour {

    [SerializeField]
    private Text text;

    private Image image;

	void Awake () {
        image = GetComponent<Image>();
	}


    public void Pause()
    {
        // Stopping the other coroutine keeps a quick toggle from letting a stale step, such as
        // setting timeScale to 0, run after unpausing.
        StopAllCoroutines();
        StartCoroutine(pause());
    }

    public void UnPause()
    {
        StopAllCoroutines();
        StartCoroutine(unPause());
    }

    private IEnumerator pause()
    {
        image.enabled = true;
        image.DOColor(new Color(0f,0f,0f,.35f), 0.5f).SetEase(Ease.InOutExpo);
        text.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.InOutExpo);
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
    }

    private IEnumerator unPause()
    {
        // Time is restored first because WaitForSeconds counts scaled time and would never finish
        // at timeScale 0.
        Time.timeScale = 1;
        image.DOColor(new Color(0f, 0f, 0f, 0f), 0.5f).SetEase(Ease.InOutExpo);
        text.transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutExpo);
        yield return new WaitForSeconds(0.5f);
        image.enabled = false;
    }

    

}
