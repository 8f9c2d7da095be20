/*
 * On every physics step, reads the Horizontal and Vertical cross-platform axes into a vector, with
 * only the vertical part scaled by speed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour {

	public float speed;

	void Start () 
	{
	}

	void FixedUpdate () 
	{
	Fly();
	}

	public void Fly()
	{
		Vector3 state = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal"), 0f, CrossPlatformInputManager.GetAxis("Vertical")*speed);
	}
}
