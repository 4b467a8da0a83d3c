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
	/// Scales the marker to 0.7 x 0.5 and back to its own size, over and over.
	/// </summary>
	IEnumerator blinkMarker()
	{
		Vector3 size = transform.localScale;
		while (true) {
						iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.7f, "y", 0.5f, "time", 0.5f, "islocal", true));
						yield return new WaitForSeconds (0.5f);
						iTween.ScaleTo (gameObject, iTween.Hash ("x", size.x, "y", size.y, "time", 0.5f, "islocal", true));
						yield return new WaitForSeconds (0.3f);
				}
	}
}
