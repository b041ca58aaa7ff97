/*
 * Tests the game from end to end by driving the engine directly, with no host loop. Each test
 * starts fresh through Scenes.Start, runs frames and sets input, positions or messages. It then
 * reads back the loaded level, board rotation, camera pose, sign alpha, time scale or quit flag.
 * The helpers build on one another: Menu reaches the menu, Play presses a button into a started
 * level, and Touch fires the goal and lets the load finish. Each frame advances game time by 0.02
 * seconds times the time scale.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh start at the intro.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	// From a fresh start through the intro to the main menu.
	static void Menu (bool mobile) {
		Scenes.Start (mobile);
		// Five frames are enough for the intro to hand over to the menu, as the first test checks.
		Frames (5);
	}

	static void Click (string button) {
		GameObject.Find ("Main Menu").SendMessage (button);
	}

	// Through the menu's button into the first level, started.
	static void Play (string button) {
		Menu (false);
		Click (button);
		// The first frame loads the level at its end; the second runs Start on the level's
		// behaviours.
		Frames (2);
	}

	static void Touch (string other) {
		GameObject.Find ("Goal").SendMessage ("OnTriggerEnter", GameObject.Find (other).GetComponent<Collider> ());
		// The goal's request to load a level takes effect only at the end of a frame, and the new
		// level's behaviours start in the next frame.
		Frames (2);
	}

	static GameController Controller () {
		// The controller is kept across loads, so it is found in every scene after the intro.
		return GameObject.Find ("Game Controller").GetComponent<GameController> ();
	}

	static float Alpha () {
		return GameObject.Find ("Game UI/Ball Out").GetComponent<Image> ().color.a;
	}

	static void Tilted (float x, float z) {
		// Only the x, z and w parts are compared, each within 0.01; y is not checked.
		Quaternion expected = Quaternion.Euler (x, 0, z), actual = GameObject.Find ("Board").transform.rotation;
		Assert.Equal (expected.x, actual.x, 0.01);
		Assert.Equal (expected.z, actual.z, 0.01);
		Assert.Equal (expected.w, actual.w, 0.01);
	}

	static string Logged (Action action) {
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		// Debug.Log writes to the console, so redirecting Console.Out captures the log; the
		// finally block restores it even when the action throws.
		Console.SetOut (log);
		try {
			action ();
		}
		finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	[Fact]
	public void IntroReachesMainMenuKeepingGameController () {
		Menu (false);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("Game Controller"));
	}

	[Theory]
	[InlineData ("startEasy", "E1", "E2")]
	[InlineData ("startMedium", "M1", "M2")]
	[InlineData ("startHard", "H1", "H2")]
	public void MenuButtonStartsItsSetAndGoalLoadsNextOfIt (string button, string first, string second) {
		Play (button);
		Assert.Equal (first, Application.loadedLevelName);
		Touch ("Player");
		Assert.Equal (second, Application.loadedLevelName);
	}

	[Fact]
	public void MenuQuitEndsProgram () {
		Menu (false);
		Click ("quit");
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void GoalAtLastLevelLoadsMainMenu () {
		Play ("startEasy");
		Touch ("Player");
		Touch ("Player");
		Assert.Equal ("E3", Application.loadedLevelName);
		Touch ("Player");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GoalIgnoresColliderNotTaggedPlayer () {
		Play ("startEasy");
		Touch ("Board");
		Assert.Equal ("E1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("Horizontal", 0, 35)]
	[InlineData ("Vertical", -35, 0)]
	public void AxisTiltsBoard (string axis, float x, float z) {
		Play ("startEasy");
		Input.SetAxis (axis, 1);
		// 300 frames are 6 seconds of game time, long enough for the full tilt of 35 degrees.
		Frames (300);
		Tilted (x, z);
	}

	[Fact]
	public void MouseTiltsBoardOnlyWhileSpaceHeld () {
		Play ("startEasy");
		Input.SetAxis ("Mouse X", 1);
		Input.SetAxis ("Mouse Y", 1);
		// With space not held, 50 frames of mouse movement must leave the board level.
		Frames (50);
		Tilted (0, 0);
		Input.SetKey ("space", true);
		Frames (400);
		Tilted (-35, 35);
	}

	[Fact]
	public void AccelerometerChangeSinceLevelStartTiltsBoardOnMobile () {
		Menu (true);
		// The acceleration is set before the button is clicked, so it is already in place when the
		// level starts; it is then moved by 1 on x.
		Input.acceleration = new Vector3 (0.5f, 0, 0.2f);
		Click ("startEasy");
		Frames (2);
		Input.SetAxis ("Horizontal", 1);
		Input.acceleration = new Vector3 (1.5f, 0, 0.2f);
		Frames (400);
		Tilted (0, 35);
	}

	[Fact]
	public void CameraStandsAboveAndBehindBallFacingIt () {
		Play ("startEasy");
		GameObject.Find ("Player").transform.position = new Vector3 (3, 2, 1);
		Frames (1);
		Transform camera = GameObject.Find ("Main Camera").transform;
		// The camera is offset (0, 10, 5) from the ball at (3, 2, 1).
		Assert.Equal (new Vector3 (3, 12, 6), camera.position);
		// The camera's forward (z) axis, which must point along (0, -10, -5) to the ball.
		Quaternion q = camera.rotation;
		// The offset back to the ball is (0, -10, -5), whose length is the square root of 125,
		// about 11.18.
		double length = Math.Sqrt (125);
		// These are the three parts of (0, 0, 1) rotated by q; the expected values are 0, about
		// -0.894 and about -0.447.
		Assert.Equal (0, 2 * (q.x * q.z + q.w * q.y), 0.001);
		Assert.Equal (-10 / length, 2 * (q.y * q.z - q.w * q.x), 0.001);
		Assert.Equal (-5 / length, 1 - 2 * (q.x * q.x + q.y * q.y), 0.001);
	}

	[Fact]
	public void BallOutOfBandReturnsToStartAndShowsSignForASecond () {
		Play ("startEasy");
		Transform ball = GameObject.Find ("Player").transform;
		Vector3 start = ball.position;
		ball.position = new Vector3 (0, -49, 0);
		Frames (1);
		// At y = -49 the ball is still inside the band, so it is not moved and the sign stays
		// hidden.
		Assert.Equal (-49, ball.position.y);
		Assert.Equal (0, Alpha ());
		Rigidbody body = ball.GetComponent<Rigidbody> ();
		body.velocity = new Vector3 (0, -30, 0);
		ball.position = new Vector3 (0, -51, 0);
		Frames (1);
		Assert.Equal (start, ball.position);
		Assert.Equal (Vector3.zero, body.velocity);
		Assert.Equal (1, Alpha ());
		// One frame plus 48 more make 0.98 seconds, so the sign is still at full alpha.
		Frames (48);
		Assert.Equal (1, Alpha ());
		Frames (260);
		Assert.True (Alpha () <= 0);
		// Leaving the band upwards, at 51, resets the ball and shows the sign just as leaving it
		// downwards does.
		ball.position = new Vector3 (0, 51, 0);
		Frames (1);
		Assert.Equal (start, ball.position);
		Assert.Equal (1, Alpha ());
	}

	[Fact]
	public void PausedAndLevelEndingStopTime () {
		Play ("startEasy");
		// The time scale expected after each state from 0 to 5; only states 1 and 5 stop time.
		float[] scales = { 1, 0, 1, 1, 1, 0 };
		for (int state = 0; state < scales.Length; state++) {
			Controller ().setGameState (state);
			// The controller applies a new state during a frame, so one frame is run before the
			// scale is read.
			Frames (1);
			Assert.Equal (scales[state], Time.timeScale);
		}
	}

	[Fact]
	public void InvalidStateOrDifficultyIsLoggedAndChangesNothing () {
		Play ("startMedium");
		Controller ().setGameState (1);
		Assert.Contains ("Invalid State Index", Logged (() => Controller ().setGameState (6)));
		Frames (1);
		Assert.Equal (0, Time.timeScale);
		// State 4 gives time scale 1, so the frames after the goal is touched run normally;
		// reaching M2 shows the medium set survived the rejected difficulty.
		Controller ().setGameState (4);
		Assert.Contains ("Invalid State Index", Logged (() => Controller ().setGameDifficulty (3)));
		Touch ("Player");
		Assert.Equal ("M2", Application.loadedLevelName);
	}

	[Fact]
	public void StartPointHidesItsMarkerOnceLevelStarts () {
		Menu (false);
		Click ("startEasy");
		Frames (1);
		Assert.NotNull (GameObject.Find ("Start Point/Marker"));
		Frames (1);
		// Once the level's behaviours have started, the marker is no longer found, because Find
		// skips inactive objects.
		Assert.Null (GameObject.Find ("Start Point/Marker"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void MobileLocksLandscapeAndEscapeQuits (bool mobile) {
		Scenes.Start (mobile);
		Frames (1);
		Assert.Equal (mobile, Screen.orientation == ScreenOrientation.LandscapeLeft);
		// A key press is seen by GetKeyDown only in the frame after it is set, because the pressed
		// set is cleared at the end of each frame.
		Input.SetKey ("escape", true);
		Frames (1);
		Assert.Equal (mobile, Application.quitCalled);
	}
}
