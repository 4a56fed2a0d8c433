/*
 * When this wakes, shows the final distance in metres, read from the GetDistance on the object
 * tagged Distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetDistanceToGO : MonoBehaviour {


    private Text myText;

	// Use this for initialization
	void Awake () {

        myText = GetComponent<Text>();
        myText.text = "DISTANCE: " + GameObject.FindGameObjectWithTag("Distance").GetComponent<GetDistance>().getActualDistance().ToString() + " mts"; 
	}
	
}
