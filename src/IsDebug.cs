/*
 * Shows this object only when Debug is 1, as DebugON sets it; 0 or a missing key hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IsDebug : MonoBehaviour {

	void Start () 
	{
		var lang = PlayerPrefs.GetInt ("Debug");

		if (lang == 0)
		{
			gameObject.SetActive(false);
		}

		if (lang == 1)
		{
		gameObject.SetActive(true);
			
			
		}
	}
}
