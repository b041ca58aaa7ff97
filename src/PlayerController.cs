using UnityEngine;

public class PlayerController : MonoBehaviour {

    private Transform startPoint;
    private Transform gameOverlord;

	// Use this for initialization
	void Start () {
		GameObject gameControl = GameObject.Find ("Game Controller");
		gameOverlord = gameControl.transform;

        GameObject gamePiece = GameObject.Find("Start Point");
        startPoint = gamePiece.transform;
    }
	
	void Update () {
	    // Leaving the band of minus 50 to 50 on y counts as falling out; the ball returns to the
	    // start point.
	    if (this.transform.position.y < -50 || this.transform.position.y > 50)
        {
            gameOverlord.GetComponent<GameController>().BallOut();
            // Position and speed are reset, so the ball does not carry its fall into the board.
            this.transform.position = startPoint.position;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
       
	}
}
