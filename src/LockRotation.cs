/*
 * Resets this object's world rotation to identity every frame, whatever its parent does.
 */
using UnityEngine;

public class LockRotation : MonoBehaviour {

    void Update()
    {
        transform.rotation = Quaternion.identity;
    }
}
