using UnityEngine;

public class LevelController : MonoBehaviour {

	/*
	 * |~~~~~~~~~~~~~~~~~~|
	 * |OBJECT VARIABLES  |
	 * |~~~~~~~~~~~~~~~~~~|
	 */

	// Tilting store variables
	private float tiltAroundX;
	private float tiltAroundZ;
	private float calibrateX;
	private float calibrateZ;

	// Board size and tilting variables
	private float clampDegrees = 35.0f;
	private float speedOfRotation = 2.0f;

	private Transform gameOverlord;

	// Use this for initialization
	void Start () {
		// Call game controller to set to start
		GameObject gameContr = GameObject.Find ("Game Controller");
		gameOverlord = gameContr.transform;

		// Calibrate accelerometer reading on game start
		calibrateX = Input.acceleration.x;
		// Readings at scene start become the neutral pose, so the board is level however the
		// device is held then.
		calibrateZ = Input.acceleration.z;

		// Level starting state
		gameOverlord.GetComponent<GameController>().setGameState(3);
	}

	/// <summary>
	/// Input order: device tilt on mobile, mouse while space is held, otherwise keys or axes.
	/// </summary>
	void FixedUpdate() {
		// Get device tilt if on mobile
		if (Application.isMobilePlatform)
		{
			// Accelerometer z drives the x tilt and x drives the z tilt; an offset of 1 from
			// calibration gives 35 degrees.
			tiltAroundX = (Input.acceleration.z - calibrateZ) * clampDegrees;
			tiltAroundZ = (Input.acceleration.x - calibrateX) * clampDegrees;

			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
			// Mobile and mouse paths ease without speedOfRotation, so they turn at half the
			// keyboard rate.
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, target, Time.deltaTime);
		}
		// Listen for keyboard to move platform for testing
		else if (Input.GetKey ("space"))
		{
			// Record chnages in axises and multiply by board size
			tiltAroundZ = Input.GetAxis("Mouse X") * clampDegrees;
			// Negated so pushing forward tilts the board away.
			tiltAroundX = -Input.GetAxis ("Mouse Y") * clampDegrees;

			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, target, Time.deltaTime);
		}
		else
		{
			// Record chnages in axises and multiply by board size
			tiltAroundZ = Input.GetAxis ("Horizontal") * clampDegrees;
			// Axis range minus 1 to 1 limits tilt to plus or minus clampDegrees.
			tiltAroundX = -Input.GetAxis("Vertical") * clampDegrees;

			// Survey difference between current board rotation and goal transition
			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);

			/* Create smooth transition by interpolating between these angle values using spherical
			 * linear interpolation; which lerps around the shorter arc of a circle*/
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, target, Time.deltaTime * speedOfRotation);
		}
	}
}
