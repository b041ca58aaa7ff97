/*
 * Reads commands from standard input and hands each one to Run, which checks its words and then
 * drives the engine. A command can run frames, press or release keys, set an axis or the
 * accelerometer, move the ball, send a menu message or fire a trigger. Run answers false on any
 * malformed command, so Main prints the usage text, and Main prints Status after every line, valid
 * or not.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part on the stand-in engine: starts at the intro and reads, a command a line, the
// player's devices and what physics would do; after each command it prints a status line.
public static class Program {

	const string usage = "usage: frames [N] | click METHOD | key NAME | release NAME | axis NAME VALUE | accel X Y Z | move X Y Z | touch OBJECT OTHER";

	static void Main (string[] args) {
		// Parsing and printing use the invariant culture, so "0.5" parses as a number and Status
		// prints dots as decimal marks whatever the system locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// "--mobile" anywhere among the arguments selects the mobile platform.
		Scenes.Start (Array.IndexOf (args, "--mobile") >= 0);
		string line;
		// The loop ends once a script has called Quit or input runs out.
		while (!Application.quitCalled && (line = Console.ReadLine ()) != null) {
			if (!Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine (usage);
			Console.WriteLine (Status ());
		}
	}

	static bool Run (string[] words) {
		string command = words.Length > 0 ? words[0] : "";
		switch (command) {
		case "frames":
			int count = 1;
			// One optional count: "frames" alone runs 1, while "frames x" or any extra word is
			// rejected; a count of zero or below runs no frame yet still succeeds.
			if (words.Length > 2 || words.Length == 2 && !int.TryParse (words[1], out count))
				return false;
			for (int i = 0; i < count && !Application.quitCalled; i++)
				Engine.Frame ();
			return true;
		case "click":
			GameObject menu = GameObject.Find ("Main Menu");
			// The menu object exists only in the Main Menu scene, so a click anywhere else is
			// rejected; an unknown method name is accepted and does nothing.
			if (words.Length != 2 || menu == null)
				return false;
			menu.SendMessage (words[1]);
			return true;
		case "key":
		case "release":
			if (words.Length != 2)
				return false;
			Input.SetKey (words[1], command == "key");
			return true;
		case "axis":
			float[] value = words.Length == 3 ? Numbers (words, 2) : null;
			if (value == null)
				return false;
			Input.SetAxis (words[1], value[0]);
			return true;
		case "accel":
		case "move":
			float[] xyz = Numbers (words, 1);
			GameObject player = GameObject.Find ("Player");
			// Both need exactly three numbers, as in "move 0 1 -4"; accel works in any scene, but
			// move only where a Player is live.
			if (xyz == null || xyz.Length != 3 || command == "move" && player == null)
				return false;
			if (command == "accel")
				Input.acceleration = new Vector3 (xyz[0], xyz[1], xyz[2]);
			else
				player.transform.position = new Vector3 (xyz[0], xyz[1], xyz[2]);
			return true;
		case "touch":
			GameObject trigger = words.Length == 3 ? GameObject.Find (words[1]) : null;
			GameObject other = words.Length == 3 ? GameObject.Find (words[2]) : null;
			if (trigger == null || other == null)
				return false;
			trigger.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
			return true;
		}
		return false;
	}

	// The numbers from words[start] on, or null where one is not a number.
	static float[] Numbers (string[] words, int start) {
		// Every word from start on must parse: "accel 1 x 3" gives null, and "accel" alone gives
		// an empty array, which the length check rejects.
		float[] numbers = new float[words.Length - start];
		for (int i = 0; i < numbers.Length; i++)
			if (!float.TryParse (words[start + i], out numbers[i]))
				return null;
		return numbers;
	}

	static string Status () {
		string status = "scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", orientation " + Screen.orientation;
		GameObject board = GameObject.Find ("Board"), player = GameObject.Find ("Player");
		// Find returns only objects that are active in the hierarchy, so any of these may be
		// missing and its part of the line is then left out.
		GameObject camera = GameObject.Find ("Main Camera"), ballOut = GameObject.Find ("Game UI/Ball Out");
		if (board != null)
			status += ", board " + board.transform.rotation;
		if (player != null)
			status += ", ball " + player.transform.position;
		if (camera != null)
			status += ", camera " + camera.transform.position;
		if (ballOut != null)
			status += ", ball out alpha " + ballOut.GetComponent<Image> ().color.a.ToString ("0.###");
		return status;
	}
}
