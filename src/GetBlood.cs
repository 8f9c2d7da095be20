/*
 * Switches this object's BoxCollider on when the blood toggle is checked and off when it is
 * unchecked, each time BloodToggle runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetBlood : MonoBehaviour {
	
	public GameObject fx_1;
	public Toggle bloodToggle;

	public void BloodToggle()
		{
		if (bloodToggle.isOn)
		{
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		if(!bloodToggle.isOn)
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}	
	}
}
