using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Persists across scenes, so level scripts find it by name and drive its state through the int
/// setters.
/// </summary>
public class GameController : MonoBehaviour {

	/* 
	 * |~~~~~~~~~~~~~~~~~~|
	 * | DECLARE VARIABLES|
	 * |~~~~~~~~~~~~~~~~~~|
	 */





	//To store each part of the level and its accumulation
	private List<float> levelTimes = new List<float>();
	/// <summary>
	/// Running sum of every value passed to addTime; never reset here.
	/// </summary>
	private float totalTime;
	private string currLevel;
	
	//Game State
	private enum GameState{menu, paused, intro, levelStarting, levelPlaying, levelEnding};
	/// <summary>
	/// Order matters: setGameDifficulty maps 0, 1, 2 to these in sequence.
	/// </summary>
	private enum Difficulty {easy, medium, hard};
	private GameState currentState;
	private Difficulty gameDifficulty;

	//Ball Out UI
	private GameObject uiCanvas;
	private GameObject ballOutSprite;
	private float ballOutTimer = 0;
	private float ballOutTrans = 1.0f;

	//Levels
	private string[] levelsEasy = {"E1",
								   "E2",
								   "E3"};
	private string[] levelsMedium = {"M1",
									 "M2",
									 "M3"};
	private string[] levelsHard = {"H1",
								   "H2",
								   "H3"};

	






	// Use this for initialization
	void Start () {
		// Make game controller a persistent instance
		DontDestroyOnLoad(this);

		// Lock game into landscape if on mobile device
		if (Application.isMobilePlatform)
			Screen.orientation = ScreenOrientation.LandscapeLeft;

		// Set Starting State as intro screen
		currentState = GameController.GameState.intro;
		gameDifficulty = GameController.Difficulty.easy;
	}
	
	// Update is called once per frame
	void Update () {
		// Application should close if Android Back is pressed
		if (Application.isMobilePlatform && Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();

		// Process logic based on game state
		switch (currentState) 
		{
		case GameController.GameState.intro:
			Time.timeScale = 1;
			break;

		case GameController.GameState.menu:
			Time.timeScale = 1;
			break;

		case GameController.GameState.paused:
			Time.timeScale = 0;
			break;

		case GameController.GameState.levelStarting:
			Time.timeScale = 1;

			// Connect to Game UI
			uiCanvas = GameObject.Find ("Game UI");
			// Looked up on each levelStarting pass because the UI belongs to the newly loaded
			// scene.
			ballOutSprite = GameObject.Find ("Game UI/Ball Out");
			ballOutSprite.transform.GetComponent<Image>().color = new Color (1.0f, 1.0f, 1.0f, 0.0f); //Hide in UI

			// Attach to specific level
			currLevel = Application.loadedLevelName;

			// Set to next state
			setGameState ((int)GameState.levelPlaying);
			// levelStarting lasts one frame, so the UI lookup and level capture happen once per
			// level.
			break;

		case GameController.GameState.levelPlaying:
			Time.timeScale = 1;
			break;

		case GameController.GameState.levelEnding:
			Time.timeScale = 0;
			break;

		default:
			Debug.Log ("In GameController.Update() with no valid game state.");
			break;
		}

		// Compute the current transparency of ball out indicator
		if (!Application.loadedLevelName.Equals ("Intro") && !Application.loadedLevelName.Equals ("Main Menu") && 
			ballOutTimer != 0 && Time.time > ballOutTimer + 1.0f)
		{
			// Fades only after one second has passed since BallOut; at 0.005 per frame, reaching
			// zero takes 200 frames, so speed depends on frame rate.
			ballOutTrans -= 0.005f;
			ballOutSprite.transform.GetComponent<Image>().color = new Color (1.0f, 1.0f, 1.0f, ballOutTrans);
			if (ballOutTrans <= 0.0f)
			{
				// A zero timer means no fade is pending, so the check above skips until the next
				// BallOut.
				ballOutTimer = 0;
				ballOutTrans = 1.0f;
			}
		}

	}

	/* Called when ball falls out of bounds. Calls for time to be reset and
	 * display CO UI Indicator. */
	public void BallOut()
	{
		ballOutSprite.transform.GetComponent<Image>().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		// Restarts the one second hold before fading begins; a second fall during a fade restores
		// full opacity.
		ballOutTimer = Time.time;
		ballOutTrans = 1.0f;
	}

	/* Called if control box hits goal */
	public void hitGoal()
	{
		setGameState((int)GameState.levelEnding);
		nextLevel(); // Invoke next state (next level loads)
	}

	/* Adds time to level */
	public void addTime(float levelTime)
	{
		levelTimes.Add (levelTime);
		totalTime += levelTime;
	}

	/* 
	 * |~~~~~~~~~~~~~~~~~~~~|
	 * |SECONDARY FUNCTIONS |
	 * |~~~~~~~~~~~~~~~~~~~~|
	 */


	/* Used by other object when they need to set the game state. */
	public void setGameState(int gameStateIndex)
	{
		// Indices follow the GameState declaration order; callers pass literals such as 3 and 0,
		// so reordering the enum breaks them.
		switch (gameStateIndex) 
		{
		case 0:
			currentState = GameController.GameState.menu;
			break;
		case 1:
			currentState = GameController.GameState.paused;
			break;
		case 2:
			currentState = GameController.GameState.intro;
			break;
		case 3:
			currentState = GameController.GameState.levelStarting;
			break;
		case 4:
			currentState = GameController.GameState.levelPlaying;
			break;
		case 5:
			currentState = GameController.GameState.levelEnding;
			break;
		default:
			Debug.Log ("GameController.setGameState Error: Invalid State Index");
			break;
		}
	}

	/* Used by other object when they need to set the difficulty state. */
	public void setGameDifficulty(int gameDifficultyIndex)
	{
		switch (gameDifficultyIndex) 
		{
		case 0:
		    gameDifficulty = GameController.Difficulty.easy;
			break;

		case 1:
			gameDifficulty = GameController.Difficulty.medium;
			break;

		case 2:
			gameDifficulty = GameController.Difficulty.hard;
			break;

		default:
			Debug.Log ("GameController.setDifficultyState Error: Invalid State Index");
			break;
		}
	}

	/* Private function called when a control box hits a game goal to
	 * progress to the next level in that difficulty. */
	private void nextLevel()
	{
		// Set current state to ending
		setGameState ((int)GameState.levelEnding);

		// Invoke next state (next level loads)
		Application.LoadLevel (getNextLevel());
	}

	/* Private function to grab next level based on current state. */
	private string getNextLevel()
	{
		// Falls back to the menu when the current level is last in its set or not found in it,
		// e.g. finishing E3.
		string nextLevel = "Main Menu";
		Debug.Log ("Current Level: " + Application.loadedLevelName + " (Difficulty: " + gameDifficulty + ")");
		switch (gameDifficulty) 
		{
		case GameController.Difficulty.easy:
			for (int i = 0; i < levelsEasy.Length; i++)
			{
				Debug.Log (levelsEasy[i]);
				// The bound check stops reading past the end, so the last level keeps the default.
				if (levelsEasy[i].Equals (currLevel) && i < levelsEasy.Length - 1)
				{
					nextLevel = levelsEasy[i + 1];
				}
			}
			break;

		case GameController.Difficulty.medium:
			for (int i = 0; i < levelsMedium.Length; i++)
			{
				if (levelsMedium[i].Equals (currLevel) && i < levelsMedium.Length - 1)
				{
					nextLevel = levelsMedium[i + 1];
				}
			}
			break;

		case GameController.Difficulty.hard:
			for (int i = 0; i < levelsHard.Length; i++)
			{
				if (levelsHard[i].Equals (currLevel) && i < levelsHard.Length - 1)
				{
					nextLevel = levelsHard[i + 1];
				}
			}
			break;
		}
		Debug.Log ("Found Next Level: " + nextLevel);
		return nextLevel;
	}
}
