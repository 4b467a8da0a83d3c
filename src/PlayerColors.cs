/*
 * Picks jersey and stripe colours from two parallel Inspector lists and stores them in static
 * fields other scripts read. MyColors maps a country name to a code from 1 to 16 and list index
 * code − 1, logs analytics, and then opens the practice or multiplayer menu. In practice mode it
 * also saves the colours. OppUniform and OppBowler take the same numeric code and write the same
 * static fields, so whichever runs last decides the colours.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerColors : MonoBehaviour {
	/// <summary>
	/// Indexed 0 to 15, so both lists need at least 16 entries, or a matching country throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public List<Color> JerseyColors = new List<Color>();
	public List<Color> StripeColors = new List<Color>();
	/// <summary>
	/// Static, so the last call of MyColors, OppUniform or OppBowler sets what every reader sees.
	/// </summary>
	public static Color myJersey;
	public static Color myStripes;
	public MainMenuManager mainMenu;
	/// <summary>
	/// Code of the last country picked in MyColors; unknown names leave the previous value, 0 if
	/// none was picked yet.
	/// </summary>
	public static int colorCode;

	// Use this for initialization
	void Start () {

		
	}


	public void MyColors (string country) 
	{
		// A fresh dictionary each call, so adding its single key cannot fail as a duplicate.
		Dictionary<string,string> dict = new Dictionary<string,string>();

		if (GameConstants.gameModeID == GameModeName.Practice)
		{
			FlurryHelper.logEvent("Select Practice Mode",false);
		}
		// Bot mode is logged under the multiplayer event too.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			FlurryHelper.logEvent("Select Multiplayer Mode",false);
		}


		// For example, "Can" gives colorCode 9 and index 8, while an unknown name such as "USA"
		// gets white jersey and stripes and keeps the old colorCode.
		switch (country)
		{
		case "India":	colorCode = 1;
						myJersey = JerseyColors[0];
						myStripes = StripeColors[0];
			break;
		case "Pak":	colorCode = 2;
						myJersey = JerseyColors[1];
						myStripes = StripeColors[1];
			break;
		case "Eng":	colorCode = 3;
						myJersey = JerseyColors[2];
						myStripes = StripeColors[2];
			break;
		case "Aus":	colorCode = 4;
						myJersey = JerseyColors[3];
						myStripes = StripeColors[3];
			break;
		case "NZ": colorCode = 5;
						myJersey = JerseyColors[4];
						myStripes = StripeColors[4];
						break;
		case "SA": colorCode = 6;
						myJersey = JerseyColors[5];
						myStripes = StripeColors[5];
			break;
		case "WI": colorCode = 7;
						myJersey = JerseyColors[6];
						myStripes = StripeColors[6];
						break;
		case "SL": colorCode = 8;
						myJersey = JerseyColors[7];
						myStripes = StripeColors[7];
						break;
		case "Can": colorCode = 9;
						myJersey = JerseyColors[8];
						myStripes = StripeColors[8];
						Debug.Log("Canada Chosen: " + myJersey.ToString());
						break;
		case "Bang": colorCode = 10;
						myJersey = JerseyColors[9];
						myStripes = StripeColors[9];
						break;
		case "Nether": colorCode = 11;
						myJersey = JerseyColors[10];
						myStripes = StripeColors[10];
						break;
		case "Scot": colorCode = 12;
						myJersey = JerseyColors[11];
						myStripes = StripeColors[11];
						break;
		case "Afghan": colorCode = 13;
						myJersey = JerseyColors[12];
						myStripes = StripeColors[12];
						break;
		case "Ire": colorCode = 14;
						myJersey = JerseyColors[13];
						myStripes = StripeColors[13];
						break;
		case "Kenya": colorCode = 15;
						myJersey = JerseyColors[14];
						myStripes = StripeColors[14];
						break;
		case "Zim": colorCode = 16;
						myJersey = JerseyColors[15];
						myStripes = StripeColors[15];
						break;
		default: 	myJersey = myStripes = new Color(1f, 1f, 1f, 1f);
			break;

		}

		// Logged after the switch, so an unknown country logs the previous code.
		dict.Add("Jersey Selected", colorCode.ToString());
		FlurryHelper.logEventWithParameters ("Select Jersey", dict, false);

		// Only practice mode saves the colours, under PraColorjers and PraColorstr; multiplayer
		// and bot modes go to room selection without saving.
		if (GameConstants.gameModeID == GameModeName.Practice)
		{

			mainMenu.PracticeModeBowler();
			PlayerPrefsX.SetColor("PraColorjers",myJersey);
			PlayerPrefsX.SetColor("PraColorstr",myStripes);

		}
		else if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			mainMenu.MultiplayerModeRooms();
		}

	}

	/// <summary>
	/// Code n maps to index n − 1, matching the codes MyColors assigns, and 0 or anything above 16
	/// gives white. Unlike MyColors, it logs no analytics and leaves colorCode unchanged.
	/// </summary>
	public void OppUniform(int country)
	{
		switch (country)
		{
		case 1:	myJersey = JerseyColors[0];
				myStripes = StripeColors[0];
			break;
		case 2:	myJersey = JerseyColors[1];
				myStripes = StripeColors[1];
			break;
		case 3:	myJersey = JerseyColors[2];
				myStripes = StripeColors[2];
			break;
		case 4:	myJersey = JerseyColors[3];
				myStripes = StripeColors[3];
			break;
		case 5:	myJersey = JerseyColors[4];
				myStripes = StripeColors[4];
			break;
		case 6:	myJersey = JerseyColors[5];
				myStripes = StripeColors[5];
			break;
		case 7:	myJersey = JerseyColors[6];
				myStripes = StripeColors[6];
			break;
		case 8:	myJersey = JerseyColors[7];
				myStripes = StripeColors[7];
			break;
		case 9:	myJersey = JerseyColors[8];
				myStripes = StripeColors[8];
						Debug.Log("Canada Chosen: " + myJersey.ToString());
						break;
		case 10: 	myJersey = JerseyColors[9];
				myStripes = StripeColors[9];
						break;
		case 11: 	myJersey = JerseyColors[10];
				myStripes = StripeColors[10];
						break;
		case 12: 	myJersey = JerseyColors[11];
				myStripes = StripeColors[11];
						break;
		case 13: 	myJersey = JerseyColors[12];
				myStripes = StripeColors[12];
						break;
		case 14: 	myJersey = JerseyColors[13];
				myStripes = StripeColors[13];
						break;
		case 15: 	myJersey = JerseyColors[14];
				myStripes = StripeColors[14];
						break;
		case 16: 	myJersey = JerseyColors[15];
				myStripes = StripeColors[15];
						break;
		default: 	myJersey = myStripes = new Color(1f, 1f, 1f, 1f);
			break;

		}
	}

	/// <summary>
	/// Uses the same mapping as OppUniform and writes the same static fields, so the two differ
	/// only in which caller uses them.
	/// </summary>
	public void OppBowler(int country)
	{
		switch (country)
		{
		case 1:	myJersey = JerseyColors[0];
				myStripes = StripeColors[0];
			break;
		case 2:	myJersey = JerseyColors[1];
				myStripes = StripeColors[1];
			break;
		case 3:	myJersey = JerseyColors[2];
				myStripes = StripeColors[2];
			break;
		case 4:	myJersey = JerseyColors[3];
				myStripes = StripeColors[3];
			break;
		case 5:	myJersey = JerseyColors[4];
				myStripes = StripeColors[4];
			break;
		case 6:	myJersey = JerseyColors[5];
				myStripes = StripeColors[5];
			break;
		case 7:	myJersey = JerseyColors[6];
				myStripes = StripeColors[6];
			break;
		case 8:	myJersey = JerseyColors[7];
				myStripes = StripeColors[7];
			break;
		case 9:	myJersey = JerseyColors[8];
				myStripes = StripeColors[8];
			Debug.Log("Canada Chosen: " + myJersey.ToString());
			break;
		case 10: 	myJersey = JerseyColors[9];
					myStripes = StripeColors[9];
			break;
		case 11: 	myJersey = JerseyColors[10];
					myStripes = StripeColors[10];
			break;
		case 12: 	myJersey = JerseyColors[11];
					myStripes = StripeColors[11];
			break;
		case 13: 	myJersey = JerseyColors[12];
					myStripes = StripeColors[12];
			break;
		case 14: 	myJersey = JerseyColors[13];
					myStripes = StripeColors[13];
			break;
		case 15: 	myJersey = JerseyColors[14];
					myStripes = StripeColors[14];
			break;
		case 16: 	myJersey = JerseyColors[15];
					myStripes = StripeColors[15];
			break;
		default: 	myJersey = myStripes = new Color(1f, 1f, 1f, 1f);
			break;

		}
	}

	void Update () {

	}
}
