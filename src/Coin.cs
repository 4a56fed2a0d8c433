/*
 * A collectible coin. When a Player-tagged collider enters the trigger, it plays a sound, adds
 * coinsToAdd, and disables its collider so it pays only once. Then it floats up and fades out
 * before it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins;

public class Coin : MonoBehaviour {

	[SerializeField]
	int coinsToAdd;

	CircleCollider2D collider;
	AudioSource source;

	void Awake () {
		collider = GetComponent<CircleCollider2D> ();
		source = GetComponent<AudioSource> ();
	}

	void OnTriggerEnter2D(Collider2D other) {		//Check colision. If it proceeds, GameController adds the coin to the wallet.
		if (other.gameObject.tag == "Player") {
			source.Play ();
			GameController.getInstance ().addCoins (coinsToAdd);
			collider.enabled = false;
			StartCoroutine (dissapear());
		}
	}

	IEnumerator dissapear() {
		transform.DOLocalMoveY (10f, 0.5f);
		transform.GetComponent<SpriteRenderer> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
	}

}
