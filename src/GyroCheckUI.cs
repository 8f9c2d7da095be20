/*
 * Hides this object on devices without a gyroscope and otherwise leaves it active.
 */
using UnityEngine;

public class GyroCheckUI : MonoBehaviour {

	void Start () 
	{
		if(SystemInfo.supportsGyroscope)
		{
			gameObject.SetActive(true);
		}
		
		else
		{
			{
			gameObject.SetActive(false);
			}
		}
	}
}
