/*
 * Runs the player side of a timed pickup game. FixedUpdate counts down a 30-second timer and
 * pushes the rigidbody from the input axes. OnTriggerEnter collects tagged pickups, bumps the
 * score and nudges a random remaining pickup. SetCountText shows the score and ends the game at
 * ten. A win or a timeout sets restart and freezes time, after which Update waits for space to
 * reload the scene or Q to quit.
 */
using UnityEngine;
using UnityEngine.UI;



public class PlayerController : MonoBehaviour {

	public float speed;
	public Text countText;
	public Text winText;
	public Text countdownText;
	public AudioClip sound;
	public AudioClip winSound;
	public AudioClip timeoutSound;
	public AudioSource audioSource;
	public GameObject go;
	private bool restart;
	public GUIText restartText;
	private Rigidbody rb;
	private int count;
	private GameObject[] pickups;
	private int randPickup;
	/// <summary>
	/// Seconds left before timeout, reduced every fixed step.
	/// </summary>
	private float timeLeft = 30.0f;


	void Start()
	{
		rb = GetComponent<Rigidbody> ();
		count = 0;
		SetCountText ();
		winText.text = string.Empty;
		restart = false;
		restartText.text = string.Empty;
	}

	void Update()
	{
		if (restart){
			if (Input.GetKeyDown(KeyCode.Space))
			{
				// The game end froze timeScale at zero, and that value persists across scene
				// loads, so it must be reset before reloading.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (Input.GetKeyDown(KeyCode.Q))
			{
				Application.Quit();
			}
		}
	}
	void FixedUpdate()
	{
		timeLeft -= Time.deltaTime;
		// Game over fires only while the timer is in its first second below zero and fewer than
		// ten pickups are collected. Setting timeScale to zero then halts further fixed updates.
		if (timeLeft < 0 && timeLeft > -1 && count < 10) {
			audioSource.PlayOneShot (timeoutSound, 1.0f);
			winText.text = "Game Over";
			restartText.text = "Press space to Restart or Q to Quit";
			restart = true;
			Time.timeScale = 0;
			
		} else {
			// The cast truncates, so 29.7 seconds shows as 29.
			countdownText.text = ((int)timeLeft) + " Seconds remaining!";
			float moveH = Input.GetAxis ("Horizontal");
			float moveV = Input.GetAxis ("Vertical");
			
			Vector3 movement = new Vector3 (moveH, 0.0f, moveV);
			
			// The movement vector has no vertical part, so the body is pushed only along x and z,
			// scaled by speed.
			rb.AddForce (movement * speed);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		try
		{
			// Either tag counts as a pickup, but only "Pick Up" objects are searched for
			// relocation below.
			if (other.gameObject.CompareTag("Pick Up") || other.gameObject.CompareTag("5295700"))
			{
				// play sound
				audioSource.PlayOneShot (sound);
				// making pick ups disappear
				other.gameObject.SetActive(false);
				// increment by one
				count = count + 1;
				
				SetCountText();
				// getting all the pick ups into an array
				
				pickups = GameObject.FindGameObjectsWithTag("Pick Up");
				// getting a random index into pickups
				
				randPickup = Random.Range (0, pickups.Length);
				
				if (pickups[randPickup].activeSelf)
				{
					print ("randPickup = " + randPickup);
					
					// Translate defaults to the object's own space, so this shifts the pickup by
					// up to 3 units on its local axes.
					pickups[randPickup].GetComponent<Transform>().Translate (Random.Range(0f,3f), Random.Range(0f,3f), 0);
					
					print ("randPickup " + randPickup + " x pos =  " + pickups[randPickup].transform.localPosition.x + " y pos =  " + pickups[randPickup].transform.localPosition.y + " z pos =  " + pickups[randPickup].transform.localPosition.z);
					
					// When local x or z passes ±9, the pickup is stepped back 3 units along that
					// axis, once per check.
					if (pickups[randPickup].transform.localPosition.x > 9)
					{
						print ("x > 9");
						pickups[randPickup].GetComponent<Transform>().Translate (-3, 0, 0);
						
					}
					if (pickups[randPickup].transform.localPosition.z > 9)
					{
						print ("z > 9");
						pickups[randPickup].GetComponent<Transform>().Translate (0, 0, -3);
					}
					if (pickups[randPickup].transform.localPosition.x < -9)
					{
						print ("x < -9");
						pickups[randPickup].GetComponent<Transform>().Translate (3, 0, 0);
						print (pickups[randPickup].transform.localPosition.x + " " + pickups[randPickup].transform.localPosition.y + " " + pickups[randPickup].transform.localPosition.z);
					}
					if (pickups[randPickup].transform.localPosition.z < -9)
					{
						print ("z < -9");
						pickups[randPickup].GetComponent<Transform>().Translate (0, 0, 3);
						print (pickups[randPickup].transform.localPosition.x + " " + pickups[randPickup].transform.localPosition.y + " " + pickups[randPickup].transform.localPosition.z);
					}
				}
			}
		}
		catch
		{
			
		}
	}


	void SetCountText()
	{
		countText.text = "Count: " + count.ToString ();

		// Reaching ten ends the game here, setting the same restart flag that Update reads.
		if (count >= 10) {
			audioSource.PlayOneShot (winSound);
			winText.text = "You Won!";
			restartText.text = "Press space to Restart or Q to Quit";
			restart = true;
			Time.timeScale = 0;
		}
	}
}
