/*
 * Shows this alert unless GyroAlert is 1. HideAlert stores the toggle's state in that key, so
 * GyroCheck and this script can skip the alert on later loads. The toggle is whichever active
 * Toggle the scene search returns first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HideGyroAlert : MonoBehaviour {

	private int _currActive;
	Toggle toggle;
	
	void Start () 
	{
		toggle = FindObjectOfType<Toggle>();
		
		_currActive = PlayerPrefs.GetInt ("GyroAlert");

		if (_currActive == 1)
		{
			gameObject.SetActive(false);
		}

		else
		{
			{
			gameObject.SetActive(true);
			}
		}
	}

	public void HideAlert()
	{
        if (toggle.isOn)
        {
		PlayerPrefs.SetInt ("GyroAlert", 1);
        }

        else
        {
		PlayerPrefs.SetInt ("GyroAlert", 0);
        }
	}
}
