/*
 * Copies the stored Difficulty setting, which is 0 when missing, into a public field during Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameDifficulty : MonoBehaviour {

	public float _currDifficulty;

	void Awake ()
	{
	PlayerPrefs.GetFloat ("Difficulty");
	_currDifficulty = PlayerPrefs.GetFloat ("Difficulty");
 	}	
 }
