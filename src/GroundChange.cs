/*
 * Picks the background sprite once at scene start from the static groundID, which must be set
 * before the scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroundChange : MonoBehaviour {
	public SpriteRenderer BG;
	public static int groundID;
	public List<Sprite> Grounds = new List<Sprite>();
	// Use this for initialization
	void Start () {
		SetGround();
	}

	private void SetGround()
	{
		// Ids 1 to 4 map to Grounds[0] to Grounds[3], id 5 reuses Grounds[0], and any other id,
		// including 0, falls back to Grounds[1].
		switch(groundID)
		{
		case 1:
			BG.sprite = Grounds[0];
			break;
		case 2:
			BG.sprite = Grounds[1];
			break;
		case 3:
			BG.sprite = Grounds[2];
			break;
		case 4:
			BG.sprite = Grounds[3];
			break;
		case 5:
			BG.sprite = Grounds[0];
			break;
		default:
			BG.sprite = Grounds[1];
			break;
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
