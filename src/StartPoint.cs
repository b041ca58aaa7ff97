using UnityEngine;

public class StartPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Hides child objects at the start point when the level begins.
	    foreach (Transform child in transform) {
            child.gameObject.SetActive(false);
        }	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
