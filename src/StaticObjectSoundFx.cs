/*
 * Holds a surface's impact effect and plays its sound through an AudioSource added at Start.
 */
using UnityEngine;

public class StaticObjectSoundFx : MonoBehaviour {

	public AudioClip sound;
	public Transform fx;

	void Start () {
		this.gameObject.AddComponent<AudioSource>().playOnAwake = false;
	}

	public void PlaySound() {
		GetComponent<AudioSource> ().PlayOneShot (sound);
	}
}
