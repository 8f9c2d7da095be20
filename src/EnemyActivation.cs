/*
 * Raises a lowered EnemyStay target again after a random pause: while it is down, one delay of 1
 * to 5 seconds is drawn and timed, and the wait ends by sending Activate to the object.
 */
using UnityEngine;

public class EnemyActivation : MonoBehaviour {

	private float reactivateTime;
    private float timer = 0;
    
    private int random;
    private bool startTimer = false;
    private EnemyStay enst;

    void Start()
    {
        enst = GetComponent<EnemyStay>();
    }

    void Update() 
    {
		// The timer runs before the check; Activate arrives synchronously, so EnemyStay is already
		// up when CheckActivation runs and no extra delay is drawn.
		ActivationTimer();
        CheckActivation();
	}

    void RandomTime ()
    {
        random = Random.Range(1,6);
        if(random == 1){
		reactivateTime = 1f;
		}
        if(random == 2){
		reactivateTime = 2f;
        }
        if(random == 3){
		reactivateTime = 3f;
        }
        if(random == 4){
		reactivateTime = 4f;
        }
        if(random == 5){
		reactivateTime = 5f;
        }
    }

    void CheckActivation ()
    {
        // One delay is drawn when the target goes down; the timer then runs until it raises it.
        if(!enst.isActivated && !startTimer)
        {
            RandomTime();
            startTimer = true;
        }
    }

	void ActivationTimer ()
	{
		if(startTimer)
		{
			timer += Time.deltaTime;
		if(timer > reactivateTime)
		{
			timer = 0;
			startTimer = false;
			gameObject.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
		}
		
		}
	}
}
