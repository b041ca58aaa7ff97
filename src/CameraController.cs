using UnityEngine;

public class CameraController : MonoBehaviour {

	private GameObject thePlayer;

	// Use this for initialization
	void Start () {
		thePlayer = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame so the camera sits 10 units above and 5 along z from the ball, then
		// faces it.
		Vector3 temp = new Vector3();
		temp.x = thePlayer.transform.position.x;
		temp.y = thePlayer.transform.position.y + 10.0f;
		temp.z = thePlayer.transform.position.z + 5.0f;
		this.transform.position = temp;
		this.transform.LookAt (thePlayer.transform);
	}
}
