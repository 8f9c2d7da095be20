using UnityEngine;

public class MuzzleShake : MonoBehaviour {

	void Start () 
    {
     // The int overload gives -5 to 4 whole degrees on X. This replaces the whole world rotation,
     // so the prefab's Y and Z are dropped.
     transform.rotation = Quaternion.Euler(Random.Range(-5, 5),0,0);
    }

}
