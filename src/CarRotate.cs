/*
 * Spins the object about its own up axis at speed degrees per second.
 */
using UnityEngine;

public class CarRotate : MonoBehaviour {
    public float speed = 0;

	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
