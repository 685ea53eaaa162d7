using UnityEngine;

public class RotateCamera : MonoBehaviour {
	public Transform environmentCamera;
	public float cameraRotSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes cameraRotSpeed degrees per second about Y, independent of
		// frame rate.
		environmentCamera.Rotate(0.0f, cameraRotSpeed * Time.deltaTime, 0.0f);
	}
}
