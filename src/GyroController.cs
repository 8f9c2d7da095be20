using UnityEngine;

/// <summary>
/// Turns the camera it sits on with the device's attitude. GyroCheck switches it on or off by the
/// "Control" setting, and GameManager.GoToMenu stops it through DisableGyro.
/// </summary>
public class GyroController : MonoBehaviour {

	public bool gyroEnabled;

	void Update ()
	{
		if (gyroEnabled)
		{
			Input.gyro.enabled = true;
			// The device reports a right-handed attitude from a z-up reference (the phone lying
			// flat); the engine is left-handed and y-up, so a quarter turn about x comes before the
			// converted attitude, and the camera looks where the back of the phone points.
			Quaternion attitude = Input.gyro.attitude;
			transform.localRotation = Quaternion.Euler (90f, 0f, 0f) * new Quaternion (attitude.x, attitude.y, -attitude.z, -attitude.w);
		}
	}

	public void DisableGyro ()
	{
		gyroEnabled = false;
		Input.gyro.enabled = false;
	}
}
