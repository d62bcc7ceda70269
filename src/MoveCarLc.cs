/*
 * Moves the object along its local forward axis at speed × 1/3.6 units per second.
 */
using UnityEngine;

public class MoveCarLc : MonoBehaviour {

	public float speed = 60;

	void Update () {
		transform.Translate(speed * 0.2777778f * Time.deltaTime * Vector3.forward);
	}
}
