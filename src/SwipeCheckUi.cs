using UnityEngine;

public class SwipeCheckUi : MonoBehaviour {

	public SwipeCheckUi(){		
	}

	void Start ()
	{
		// Hidden when the saved "Control" is exactly 1; a missing key reads as 0 and keeps it
		// shown.
		if (PlayerPrefs.GetFloat("Control") == 1) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
		}
	}

}
