/*
 * Sets the attached slider's starting value from the saved "Swipe" sensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeLevel : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Swipe");
	}
}
