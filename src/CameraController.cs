using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public GameObject player;
	private Vector3 offset;
	
	void Start ()
	{
		//vector minus vector = vector...
		//position within the 3d world x y z coordinates...
		offset = transform.position - player.transform.position;
	}
	/// <summary>
	/// LateUpdate runs after every Update, so the camera tracks the ball's final position for the
	/// frame.
	/// </summary>
	void LateUpdate () 
	{
		transform.position = player.transform.position + offset;
	}
}
