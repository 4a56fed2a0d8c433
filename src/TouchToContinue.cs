/*
 * Loads build index 2 scene, then calls PlayUITrack.
 */
using UnityEngine;

public class TouchToContinue : MonoBehaviour {
	

	public void TouchToCont()
	{
		Application.LoadLevel(2);
		GameController.getInstance().PlayUITrack();
	}

}
