/*
 * Puts the Game Controller into menu state (index 0) on start; each start method then sets a
 * difficulty index before loading that difficulty's first level.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	private Transform gameOverlord;

	// Use this for initialization
	void Start () {
		GameObject gameContr = GameObject.Find ("Game Controller");
		gameOverlord = gameContr.transform;

		// Menu state
		gameOverlord.GetComponent<GameController>().setGameState(0);
	}

	public void startEasy()
	{
		// Set before the load so that the controller's next-level lookup later uses the easy list.
		gameOverlord.GetComponent<GameController>().setGameDifficulty (0);
		Application.LoadLevel ("E1");
	}

	public void startMedium()
	{
		gameOverlord.GetComponent<GameController>().setGameDifficulty (1);
		Application.LoadLevel ("M1");
	}

	public void startHard()
	{
		gameOverlord.GetComponent<GameController>().setGameDifficulty (2);
		Application.LoadLevel ("H1");
	}

	public void quit()
	{
		Application.Quit ();
	}
}
