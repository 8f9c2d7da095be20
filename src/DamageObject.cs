/*
 * A breakable prop that dies on its first hit, since health starts at 1: TakeDamage pays 10,
 * spawns effects and swaps in the destroy prefab. In game_camera it also expires after a lifetime
 * set by difficulty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DamageObject : MonoBehaviour {

	public GameObject destroy;
	int health = 1;
	public GameObject FX;
	public GameObject fx_10;
	private float activeTime;
	// Use this for initialization
	void Start () {
		if(SceneManager.GetActiveScene().name == "game_camera"){
		// Difficulty 0, 1 and 2 give 15, 10 and 7 seconds; any other value leaves activeTime at 0,
		// so the object goes at once.
		float dif = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameDifficulty>()._currDifficulty;
        if (dif == 0)
        {
            activeTime = 15;
        }
        if (dif == 1)
        {
            activeTime = 10;
        }
        if (dif == 2)
        {
            activeTime = 7;
        }
		}
        if(SceneManager.GetActiveScene().name == "game_camera"){
            Destroy(gameObject, activeTime);
		}
	}

	
	public void TakeDamage()
	{
        health -= 1;
        GameManager.currentMoney += 10;
		if (FX != null)
		{
			Instantiate(FX, transform.position, Quaternion.identity);
		}
		Instantiate(fx_10, transform.position, transform.rotation);
        if (health <= 0)
        {
            Instantiate(destroy, transform.position, transform.rotation);
			Destroy(gameObject, 0);
        }

    }
    
  


}
