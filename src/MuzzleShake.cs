using UnityEngine;

public class MuzzleShake : MonoBehaviour {

	void Start () 
    {
     // The int overload gives -5 to 4 whole degrees on X, turned on top of the rotation the flash
     // was spawned with.
     transform.rotation *= Quaternion.Euler(Random.Range(-5, 5),0,0);
    }

}
