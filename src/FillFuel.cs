/*
 * A fuel pickup. When an object tagged Player enters its trigger, it plays its sound and calls
 * FullFuel on the object tagged Fuel. It then floats up, fades out and destroys itself. Its mute
 * follows the controller's sound flag, read once at Start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FillFuel : MonoBehaviour {

    private Fuel _fuel;
    private CircleCollider2D collider;

    private AudioSource audio;
	// Use this for initialization
	void Start () {
        _fuel = GameObject.FindGameObjectWithTag("Fuel").GetComponent<Fuel>();
        collider = GetComponent<CircleCollider2D>();

        audio = GetComponent<AudioSource>();
        audio.mute = GameController.getInstance().isSoundMuted;

	}
	

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            audio.Play();
            _fuel.FullFuel();
            // Turning off the collider stops a second trigger while the half-second exit animation
            // runs.
            collider.enabled = false;
            StartCoroutine(dissapear());
        }
    }

    private IEnumerator dissapear()
    {
        transform.DOLocalMoveY(10f, 0.5f);
        transform.GetComponent<SpriteRenderer>().DOFade(0f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }

}
