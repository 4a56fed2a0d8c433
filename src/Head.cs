/*
 * Turns off the head's hinge joint when it touches an object tagged Terrain, so the joint no
 * longer holds it.
 */
using UnityEngine;

public class Head : MonoBehaviour {

    private HingeJoint2D joint;

	void Awake () {
        joint = GetComponent<HingeJoint2D>();
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Terrain")
        {
            joint.enabled = false;
        }
    }
}
