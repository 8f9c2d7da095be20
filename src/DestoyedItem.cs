/*
 * Plays sound1 when it spawns and again on each TakeDamage message, each time with a one-in-three
 * chance of adding sound2, then removes itself about two seconds after its first frame.
 */
using UnityEngine;

public class DestoyedItem : MonoBehaviour {

    public AudioClip sound1;
    public AudioClip sound2;
 

	void Start () {
        gameObject.AddComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().PlayOneShot(sound1);
        SoundRandom();
    }

    void SoundRandom() {

        int result = Random.Range(1, 4);
        if (result == 3)
        {
            GetComponent<AudioSource>().PlayOneShot(sound2);
        }
    }

    void TakeDamage()
    {
        GetComponent<AudioSource>().PlayOneShot(sound1);
        SoundRandom();
    }

    void Update () {
        Destroy(gameObject, 2);
	}
}
