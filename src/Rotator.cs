using UnityEngine;

public class Rotator : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes this 15, 30 and 45 degrees per second per axis.
		transform.Rotate (new Vector3 (15, 30, 45) * Time.deltaTime);
	}
}
