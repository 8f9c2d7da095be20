/*
 * Pushes the spawned object once toward its local left, then destroys it two seconds later.
 */
using UnityEngine;

public class Gilza : MonoBehaviour {

	public float speed = 2f;

	void Start () 
    {
	GetComponent<Rigidbody>().AddForce (-transform.right * speed, ForceMode.Impulse);
	Destroy (this.gameObject, 2f);
	}

}
