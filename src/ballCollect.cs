/*
 * Deactivates a ball object that enters this trigger after a delay taken from a static keeperTym
 * field, using BigMatchBowler's when GameConstants.gameModeID is 4 and BowlerFunctionality's
 * otherwise.
 */
using UnityEngine;
using System.Collections;

public class ballCollect : MonoBehaviour {
	private GameObject 	tempball;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "ball")
		{
			// Each coroutine reads tempball only after its wait, so a newer ball entering first
			// replaces the one that gets deactivated.
			tempball = col.gameObject;
			if(GameConstants.gameModeID != 4)
			{
			StartCoroutine(Deacti());
		}
		 else
        {
            StartCoroutine(Deact_BigMatch());
        }

			Debug.Log("Ball Collected by keeper");
			
		}
	}


	


	IEnumerator Deacti()
	{
		// Only a TypeOfBowler value of 1 or 4 deactivates the ball; with the default 0 the
		// coroutine ends and the ball stays active.
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 1)
			{
				Debug.Log("xxsacxcs  "+BowlerFunctionality.keeperTym +"  "+BowlerFunctionality.ballId);
				yield return new WaitForSeconds(BowlerFunctionality.keeperTym);
				tempball.SetActive(false);
			}
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 4)
			{
				Debug.Log("xxsacxcs  "+BowlerFunctionality.keeperTym);
				yield return new WaitForSeconds(BowlerFunctionality.keeperTym);
				tempball.SetActive(false);
			}
	
	}

	
	
	 /// <summary>
	 /// Same steps as Deacti, but the delay comes from BigMatchBowler.
	 /// </summary>
	 IEnumerator Deact_BigMatch()
    {
        if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1)
        {
            Debug.Log("xxsacxcs  " + BigMatchBowler.keeperTym +"  "+BigMatchBowler.ballID);
            yield return new WaitForSeconds(BigMatchBowler.keeperTym);
            tempball.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
        {
            Debug.Log("xxsacxcs  " + BigMatchBowler.keeperTym);
            yield return new WaitForSeconds(BigMatchBowler.keeperTym);
            tempball.SetActive(false);
        }

    }
	
	
}
