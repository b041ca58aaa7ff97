using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part for the scenes: builds each one's objects with the names, tags and
// components that the scripts look up.
public static class Scenes {

	// A fresh game at the intro.
	public static void Start (bool mobile) {
		Engine.sceneLoader = Load;
		Application.isMobilePlatform = mobile;
		Engine.Start ("Intro");
	}

	static void Load (string scene) {
		if (scene == "Intro") {
			new GameObject ("Game Controller", typeof(GameController));
			new GameObject ("Intro", typeof(IntroController));
		}
		else if (scene == "Main Menu") {
			new GameObject ("Main Menu", typeof(MainMenuController));
		}
		else {
			// Every level shares one layout: the board at the origin, the start and the goal on it.
			new GameObject ("Board", typeof(LevelController), typeof(Collider));
			GameObject startPoint = new GameObject ("Start Point", typeof(StartPoint));
			startPoint.transform.position = new Vector3 (0, 1, -4);
			new GameObject ("Marker").transform.SetParent (startPoint.transform);
			GameObject player = new GameObject ("Player", typeof(PlayerController), typeof(Collider), typeof(Rigidbody));
			player.tag = "Player";
			player.transform.position = startPoint.transform.position;
			new GameObject ("Goal", typeof(GoalPoint), typeof(Collider)).transform.position = new Vector3 (0, 1, 4);
			new GameObject ("Main Camera", typeof(CameraController));
			new GameObject ("Ball Out", typeof(Image)).transform.SetParent (new GameObject ("Game UI").transform);
		}
	}
}
