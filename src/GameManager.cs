/*
 * Keeps settings and money in PlayerPrefs and wires them to the menu sliders and buttons. In the
 * main_menu scene, Awake loads the stored values into the sliders. In every scene, Awake loads the
 * saved money into the static currentMoney, which other scripts change during play. The Language
 * key doubles as a first-run marker, because 0 means no language was ever chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the value survives scene loads. It is written to "Money" only by Restart,
    /// GoToMenu and WeaponManager.PlayGame.
    /// </summary>
    public static int currentMoney;
    int Money; 
    public static float control;
    float difficulty;

    public Slider music_slider;
    public Slider gyroSlider;
    public Slider diff_slider;
    public Slider swipe_slider;

    void Awake()
    {
    	QualitySettings.SetQualityLevel (2, true);

        if (SceneManager.GetActiveScene().name == "main_menu") 
		{
			// GetInt returns 0 for a missing key, and Russian and English store 1 and 2. So these
			// defaults are written only until a language is picked, or again after DeleteAll.
			if(PlayerPrefs.GetInt ("Language") == 0)
			{
				PlayerPrefs.SetFloat ("Volume", 2f);
				PlayerPrefs.SetFloat ("Swipe", 5f);

				if(SystemInfo.supportsGyroscope == true)
				{
						PlayerPrefs.SetFloat ("Control", 2f);
				}

							
			}

			PlayerPrefs.GetFloat ("Difficulty");
			difficulty=PlayerPrefs.GetFloat ("Difficulty");
			diff_slider.value = difficulty;
			
			PlayerPrefs.GetFloat ("Swipe");
			swipe_slider.value = PlayerPrefs.GetFloat ("Swipe");
	         
			if(SystemInfo.supportsGyroscope == true)
			{
			PlayerPrefs.GetFloat ("Control");
			control=PlayerPrefs.GetFloat ("Control");
			gyroSlider.value = control;			
			}	
		}

		PlayerPrefs.GetInt ("Money");
		// Replaces the in-memory amount with the stored one. Money that Restart, GoToMenu or
		// PlayGame did not write back before the scene load is dropped here.
		currentMoney=PlayerPrefs.GetInt ("Money");

	}     

    public void SetMusicVolume(float volume) 
	{
		// The float argument is ignored; the slider's own value is stored and applied to the
		// listener.
		PlayerPrefs.SetFloat ("Volume", music_slider.value);
		AudioListener.volume= music_slider.value;
		PlayerPrefs.Save();
	}

    public void SetSwipeSens(float swipe)
	{
		PlayerPrefs.SetFloat ("Swipe", swipe_slider.value);
		PlayerPrefs.Save();
	}
		
    public void SetDifficulty(float difficulty)
	{
		PlayerPrefs.SetFloat ("Difficulty", diff_slider.value);
		
	}

    public void SetGyro(float control)
	{
		PlayerPrefs.SetFloat ("Control", gyroSlider.value);
	}

    public void Russian()
	{
		PlayerPrefs.SetInt ("Language", 1);
		Restart();
	}

    public void English()
	{
		PlayerPrefs.SetInt ("Language", 2);
		Restart ();
	}

    public void DeleteAll()
	{
        // Clears every key, Language included, so the next main_menu Awake writes the defaults
        // again.
        PlayerPrefs.DeleteAll();
        currentMoney=0;
		PlayerPrefs.SetInt ("Debug", 0);
		if(SystemInfo.supportsGyroscope == true)
		{
			PlayerPrefs.SetFloat ("Control", 2f);
		}

	}

	/// <summary>
	/// Fills only the field and the slider; the Control key in PlayerPrefs stays unchanged.
	/// </summary>
	public void LoadSettings()
	{

		if (SceneManager.GetActiveScene().name == "main_menu")
		{		
		if(SystemInfo.supportsGyroscope == true && (control == 0)) 
			{
				control = 2.0f;
				gyroSlider.value = (2.0f);
			}
		}
	}

    public void Restart()
	{
		PlayerPrefs.SetInt ("Money", currentMoney);
		PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoToMenu()
	{


					// control is the static copy set by the main_menu Awake or by LoadSettings; 2
					// is the mode in which GyroCheck turns the gyro on.
					if(SystemInfo.supportsGyroscope == true && control == 2) 
						{
						GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
						go.GetComponent<GyroController>().DisableGyro();
						}

		PlayerPrefs.SetInt ("Money", currentMoney);
		PlayerPrefs.Save();
        SceneManager.LoadScene("main_menu");
    }

	public void GoToMenuCam()
	{
		// Leaves without writing currentMoney, so the next Awake reloads the last saved amount.
		SceneManager.LoadScene("main_menu");
	}

	public void GetMoney()
	{
		// The int overload excludes the upper bound, so this adds 0 to 9999. It is stored only by
		// a later Restart, GoToMenu or PlayGame.
		currentMoney += Random.Range(0, 10000);
		PlayerPrefs.Save();
	}
	public void DebugON()
	{
		PlayerPrefs.SetInt ("Debug", 1);
		Restart();
	}
	public void DebugOFF()
	{
		PlayerPrefs.SetInt ("Debug", 0);
		Restart();
	}

    private void ExitApp()
	{
        Application.Quit();
     }
   
}
