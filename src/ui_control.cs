/*
 * Each public parameterless method opens one fixed web address through Application.OpenURL, which
 * passes it to the platform to open. The methods share no state and can be called in any order,
 * for example from button click events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ui_control : MonoBehaviour {

	public void IngameWeb()
	{
		Application.OpenURL ("http://studio.example");

	}
	public void ArsenalFull()
	{	
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.arsenalfull");
	}

	public void ArsenalOcenit()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.arsenalfree");
	}

	public void Animals()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.memorykids"); 
}

	public void Tanks()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tankslite"); 
	}

}
