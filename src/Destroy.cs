/*
 * Removes the object it sits on two seconds after its first frame update.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	
	void Update () {
        Destroy(gameObject, 2);
	}
}
