using UnityEngine;

public class GoalPoint : MonoBehaviour {

	private Transform gameOverlord;

	// Use this for initialization
	void Start () {
		GameObject gameControl = GameObject.Find ("Game Controller");
		gameOverlord = gameControl.transform;
	}

	/// <summary>
	/// Only objects tagged Player end the level.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		// Check to see if the object is the control box
		if (other.CompareTag ("Player"))
		{
			// Looked up on each hit rather than cached as the component.
			gameOverlord.GetComponent<GameController>().hitGoal();
		}
	}
}
