/*
 * Marks a spawn point busy. Deactivate sets trigger and clears it after a delay chosen by
 * difficulty: 15, 10 or 7 seconds for 0, 1 or 2.
 */
using UnityEngine;
using System.Collections;

public class SpawnActivator : MonoBehaviour {

	[HideInInspector]
	public bool trigger;
	private float activeTime;

	void Start () {
		float i = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameDifficulty> ()._currDifficulty;
		if (i == 0) {activeTime = 15;}
		if (i == 1) {activeTime = 10;}
		if (i == 2) {activeTime = 7;}
	}

	IEnumerator Activate () {
		yield return new WaitForSeconds (activeTime);
		trigger = false;
	}

	public void Deactivate() {
		trigger = true;
		StartCoroutine (Activate ());
	}
}
