/*
 * Finds the BowlerFunctionality on the object named Bowler at start and forwards MoveLast to its
 * MoveBowler.
 */
using UnityEngine;

public class MoveBowler : MonoBehaviour {
	private BowlerFunctionality m_oBall;

	// Use this for initialization
	void Start () {
		m_oBall = GameObject.Find("Bowler").GetComponent<BowlerFunctionality>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	/// <summary>
	/// Needs Start to have run first, or m_oBall is still null.
	/// </summary>
	void MoveLast()
	{
		m_oBall.MoveBowler();
	}

}
