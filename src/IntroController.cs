/*
 * Advances one intro state per frame, starting at startup since the field is never assigned, and
 * loads the Main Menu scene once end is reached.
 */
using UnityEngine;

public class IntroController : MonoBehaviour {

	private enum IntroState {startup, logoElveTec, credits, end};
	private IntroState currentState;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (currentState)
		{
		case IntroController.IntroState.startup:
			currentState = IntroController.IntroState.logoElveTec;
			break;

		case IntroController.IntroState.logoElveTec:
			currentState = IntroController.IntroState.credits;
			break;

		case IntroController.IntroState.credits:
			currentState = IntroController.IntroState.end;
			break;

		// end has no transition, so this load repeats on every Update before the scene changes.
		case IntroController.IntroState.end:
			Application.LoadLevel ("Main Menu");
			break;
		}
	}
}
