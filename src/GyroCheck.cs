/*
 * Picks the camera input from the stored settings when the scene loads. On a device with a
 * gyroscope, the no_gyro alert is hidden; Control 2 enables GyroController and Control 1 enables
 * SwipeControl. On a device without one, the alert shows unless GyroAlert was set to 1. In the
 * game_camera scene, the GameController's spawner is chosen by gyroscope support alone:
 * SpawnNoGyro with a gyroscope, SpawnGyro without.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GyroCheck : MonoBehaviour {

	void Awake () 
	{
	Check ();
	}
	
	void Check () 
    {
	int check = PlayerPrefs.GetInt ("GyroAlert");
	float control =PlayerPrefs.GetFloat ("Control");
	
		if (SystemInfo.supportsGyroscope == true) 
		{
			
			// Any other Control value, such as 0 before the defaults are written, leaves both
			// camera components as the scene set them.
			if (control==2) 
			{	
				// FindChild searches only the direct children of the UI-tagged object.
				Transform gyroAlert = GameObject.FindGameObjectWithTag("UI").transform.FindChild("no_gyro");
				gyroAlert.gameObject.SetActive(false);	
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");	
				go.GetComponent<GyroController>().enabled = true;
				go.GetComponent<GyroController>().gyroEnabled = true;
				go.GetComponent<SwipeControl>().enabled = false;							
			}

			if (control==1) 
			{
				Transform gyroAlert = GameObject.FindGameObjectWithTag("UI").transform.FindChild("no_gyro");
				gyroAlert.gameObject.SetActive(false);
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");	
				go.GetComponent<GyroController>().enabled = false;
				go.GetComponent<GyroController>().gyroEnabled = false;
				go.GetComponent<SwipeControl>().enabled = true;
			}


			if (SceneManager.GetActiveScene().name == "game_camera")
			{ 
				GameObject Cam = GameObject.FindGameObjectWithTag("GameController");	
				Cam.GetComponent<SpawnGyro>().enabled = false;
				Cam.GetComponent<SpawnNoGyro>().enabled = true;
			}
		}
		else
		{
			if((SystemInfo.supportsGyroscope == false) && (check==0))
			{
				Transform gyroAlert = GameObject.FindGameObjectWithTag("UI").transform.FindChild("no_gyro");
				gyroAlert.gameObject.SetActive(true);
			}

			if (SceneManager.GetActiveScene().name == "game_camera")
			{
			GameObject Cam = GameObject.FindGameObjectWithTag("GameController");	
			Cam.GetComponent<SpawnGyro>().enabled = true;
			Cam.GetComponent<SpawnNoGyro>().enabled = false;
			}
		}
	}
}
