/*
 * Moves the camera smoothly so that target stays at the centre of the viewport. Each frame it
 * finds the world point at the centre of the view at the target's depth and adds the gap to the
 * target. SmoothDamp then eases toward that point over roughly dampTime seconds, keeping velocity
 * between frames.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

    public Transform target;
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;

	// Update is called once per frame
	void Update () {
        if (target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
            Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
	}


    public void setTarget(Transform _target)
    {
        target = _target;
    }
}
