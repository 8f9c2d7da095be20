/*
 * Hides cheatButton on wake and reveals it for good once more than four touches are on the screen
 * at a physics step.
 */
using UnityEngine;

public class Cheat : MonoBehaviour {

    public GameObject cheatButton;
    void Awake()
    {
        cheatButton.gameObject.SetActive(false);
    }


    void FixedUpdate()
    {
        if (Input.touchCount > 4)
        {
            cheatButton.gameObject.SetActive(true);
        }
    }
}
