/*
 * Builds a ball-rolling scene and runs it on standard input: a player ball with physics, a
 * controller, sound and texts, a camera tied to the ball, and fourteen spinning pickups. Main
 * loads the scene, then feeds each input line to one frame as the keys held. It stops when the
 * game quits or input ends, and then prints the tag, position and angles of each active object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Load ()
	{
		// LoadLevel only asks for level 0; the next Application.Frame clears all objects and then
		// builds Scene, so calling Load again starts a fresh game.
		Application.levels = new Action[] { Scene };
		Application.LoadLevel (0);
	}

	static void Scene ()
	{
		var ball = Make ("Player", 0, 0.5, 0);
		ball.AddComponent<Rigidbody> ();
		var player = ball.AddComponent<PlayerController> ();
		player.audioSource = ball.AddComponent<AudioSource> ();
		player.speed = 10;
		player.countText = new Text ();
		player.winText = new Text ();
		player.countdownText = new Text ();
		player.restartText = new GUIText ();
		player.sound = new AudioClip { name = "pick up" };
		player.winSound = new AudioClip { name = "win" };
		player.timeoutSound = new AudioClip { name = "timeout" };
		Make ("MainCamera", 0, 10, -10).AddComponent<CameraController> ().player = ball;
		// Pickups are 30 degrees apart on a circle of radius 5; for example, i = 3 gives angle π/2
		// and position (0, 0.5, 5).
		for (int i = 0; i < 12; i++)
			Pickup<Rotator> ("Pick Up", 5 * Math.Cos (i * Math.PI / 6), 5 * Math.Sin (i * Math.PI / 6));
		Pickup<Rotator2> ("5295700", 0, 8);
		Pickup<Rotator2> ("5295700", 0, -8);
	}

	static GameObject Make (string tag, double x, double y, double z)
	{
		var made = new GameObject (tag);
		made.transform.position = new Vector3 ((float) x, (float) y, (float) z);
		return made;
	}

	static void Pickup<T> (string tag, double x, double z) where T : Component, new ()
	{
		var pickup = Make (tag, x, 0.5, z);
		// Without a Collider, the frame's touch check would never report this pickup to the
		// player.
		pickup.AddComponent<Collider> ();
		pickup.AddComponent<T> ();
	}

	static void Main ()
	{
		Load ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Application.Frame (line);
		// Hidden pickups are inactive, so they are left out of this list.
		foreach (var made in GameObject.all)
			if (made.activeSelf)
				Console.WriteLine (made.tag + " " + made.transform.position + " " + made.transform.eulerAngles);
	}
}
