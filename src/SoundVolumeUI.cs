/*
 * Sets the attached Slider to the saved "Volume" preference on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundVolumeUI : MonoBehaviour {

	public SoundVolumeUI(){
	}

	void Start()
	{
		gameObject.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Volume");
	}
}
