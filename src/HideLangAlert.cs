/*
 * Shows the language prompt only while Language is 0 or missing, that is, before Russian or
 * English stores 1 or 2.
 */
using UnityEngine;

public class HideLangAlert : MonoBehaviour {

	void Start () 
	{
		var lang = PlayerPrefs.GetInt ("Language");

		if (lang > 0)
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
}
