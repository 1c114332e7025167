/*
 * Spins its object about z at 15 degrees per second times RotMultiplier.
 */
using UnityEngine;

public class Rotator2 : MonoBehaviour {

	public float RotMultiplier =5.00f;

	void Update () {
		transform.Rotate (new Vector3 (0, 0, 15) * Time.deltaTime * RotMultiplier);
	}
}
