using UnityEngine;

public class CameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float mousePos = Input.mousePosition.x;
		// Maps the mouse x to -0.5..0.5, so the screen centre gives 0.
		mousePos = mousePos / Screen.width - 0.5f;
		// The clamp keeps the range when the mouse is outside the window.
		mousePos = Mathf.Clamp(mousePos, -0.5f, 0.5f);
		// Gives a yaw of at most ±12.5 degrees.
		mousePos *= 25.0f;
        transform.eulerAngles = new Vector3(0, mousePos, 0);
	}
}
