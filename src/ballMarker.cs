using UnityEngine;
using System.Collections;

public class ballMarker : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Both tweens use the same target scale, so after the first pass the size no longer changes.
	/// </summary>
	IEnumerator blinkMarker()
	{
		while (true) {
						iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.7f, "y", 0.5f, "time", 0.5f, "islocal", true));
						yield return new WaitForSeconds (0.5f);
						iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.7f, "y", 0.5f, "time", 0.5f, "islocal", true));
						yield return new WaitForSeconds (0.3f);
				}
	}
}
