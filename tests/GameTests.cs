/*
 * Checks the game through the stub frame loop: rolling, the camera offset, spinning, counting,
 * winning, the countdown, and restart or quit. Each test loads the scene afresh and runs one
 * frame, so objects exist and have had Start. Play then feeds one held-key string per frame, and
 * each frame advances 0.02 seconds while timeScale is 1.
 */
using UnityEngine;
using Xunit;

public class GameTests {

	const string Prompt = "Press space to Restart or Q to Quit";

	public GameTests ()
	{
		// timeScale is static, and a finished game leaves it at 0, which would freeze the next
		// test.
		Time.timeScale = 1;
		Program.Load ();
		Play ("");
	}

	static void Play (string held, int frames = 1)
	{
		for (int i = 0; i < frames; i++)
			Application.Frame (held);
	}

	static GameObject Find (string tag) => GameObject.FindGameObjectsWithTag (tag)[0];

	/// <summary>
	/// The player is looked up on each use, so it follows whatever object is tagged Player in the
	/// current scene.
	/// </summary>
	static PlayerController Player => Find ("Player").GetComponent<PlayerController> ();

	static void Touch (GameObject pickup)
	{
		// Placing the player on the pickup puts it within the one unit that the next frame's touch
		// check needs.
		Find ("Player").transform.position = pickup.transform.position;
		Play ("");
	}

	[Fact]
	public void KeysRollTheBall ()
	{
		Play ("dw", 20);
		// Vectors are compared as F1 strings, so they need to match only to one decimal place.
		Assert.Equal (new Vector3 (0.8f, 0.5f, 0.8f).ToString (), Find ("Player").transform.position.ToString ());
	}

	[Fact]
	public void CameraKeepsItsOffset ()
	{
		Play ("d", 30);
		var offset = Find ("MainCamera").transform.position - Find ("Player").transform.position;
		Assert.Equal (new Vector3 (0, 9.5f, -10).ToString (), offset.ToString ());
	}

	[Fact]
	public void PickupsSpin ()
	{
		Play ("", 49);
		Assert.Equal (new Vector3 (15, 30, 45).ToString (), Find ("Pick Up").transform.eulerAngles.ToString ());
		Assert.Equal (new Vector3 (0, 0, 75).ToString (), Find ("5295700").transform.eulerAngles.ToString ());
	}

	[Fact]
	public void TouchedPickupsHideAndCount ()
	{
		var pickup = Find ("Pick Up");
		Touch (pickup);
		Touch (Find ("5295700"));
		Assert.False (pickup.activeSelf);
		Assert.Equal ("Count: 2", Player.countText.text);
	}

	[Fact]
	public void TenPickupsWin ()
	{
		// Find returns the first active match, so each touch takes the next pickup still shown.
		for (int i = 0; i < 10; i++)
			Touch (Find ("Pick Up"));
		var countdown = Player.countdownText.text;
		Play ("", 100);
		Assert.Equal ("You Won!", Player.winText.text);
		Assert.Equal (Prompt, Player.restartText.text);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (countdown, Player.countdownText.text);
	}

	[Fact]
	public void ClockCountsDownToGameOver ()
	{
		Play ("", 26);
		Assert.Equal ("29 Seconds remaining!", Player.countdownText.text);
		// At 0.02 seconds a frame, 1500 frames add 30 seconds, which takes the clock past the 29
		// seconds shown.
		Play ("", 1500);
		Assert.Equal ("Game Over", Player.winText.text);
		Assert.Equal (Prompt, Player.restartText.text);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void SpaceRestartsAndQQuitsOnlyAfterTheEnd ()
	{
		Play (" q", 10);
		Assert.Equal ("", Player.restartText.text);
		Assert.False (Application.quit);
		Play ("", 1510);
		Play (" ", 2);
		Assert.Equal ("Count: 0", Player.countText.text);
		Assert.Equal ("29 Seconds remaining!", Player.countdownText.text);
		Assert.Equal (1, Time.timeScale);
		Play ("", 1510);
		Play ("q");
		Assert.True (Application.quit);
	}
}
