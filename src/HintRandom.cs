/*
 * Shows exactly one of three hint objects, picked at random each time the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HintRandom : MonoBehaviour {

	public GameObject hint1;
	public GameObject hint2;
	public GameObject hint3;

	void Start () 
    {
	// The int overload excludes 3, so Rnd is 0, 1 or 2 with equal odds, and each value has a
	// branch below.
	int Rnd = Random.Range(0,3);

	if (Rnd == 0)
        {
		hint1.gameObject.SetActive(true);
		hint2.gameObject.SetActive(false);
		hint3.gameObject.SetActive(false);
		}
		if (Rnd == 1)
        {
		hint1.gameObject.SetActive(false);
		hint2.gameObject.SetActive(true);
		hint3.gameObject.SetActive(false);
		}
		if (Rnd == 2)
        {
		hint1.gameObject.SetActive(false);
		hint2.gameObject.SetActive(false);
		hint3.gameObject.SetActive(true);
		}
	}
}
