/*
 * Fills the in-game name labels, avatars and profile popups from GameConstants once in Awake,
 * choosing the practice or multiplayer header by game mode. Names are cut to seven characters
 * everywhere they are shown. The open and close buttons show or hide the two profile panels.
 * Opening a panel sets the popup flags in BatsManFunctionality and batsmanForBot, and closing
 * clears them, so those scripts can tell when a popup is up.
 */
using UnityEngine;

public class InGamePlayerData : MonoBehaviour {
	public UIPanel myProfile;
	public UIPanel oppProfile;
	public UILabel Practice_MyName;
	public UILabel Multi_MyName;
	public UILabel Multi_OppName;
	public UITexture Practice_MyPic;
	public UITexture Multi_MyPic;
	public UITexture Multi_OppPic;

	public UITexture Profile_MyPic;
	public UITexture Profile_OppPic;
	public UILabel Profile_MyName;
	public UILabel Profile_MyTotalMatches;
	public UILabel Profile_MyGamesWon;
	public UILabel Profile_MyWinPercent;
	public UILabel Profile_MyWinStreak;
	public UILabel Profile_MyCoins;
	public UILabel Profile_MyXPLevel;
	public UILabel Profile_OppName;
	public UILabel Profile_OppTotalMatches;
	public UILabel Profile_OppGamesWon;
	public UILabel Profile_OppWinPercent;
	public UILabel Profile_OppWinStreak;
	public UILabel Profile_OppCoins;
	public UILabel Profile_OppXPLevel;
	public UIProgressBar Profile_MyXPPoints;
	public UIProgressBar Profile_OppXPPoints;
	public UILabel oppHeaderXPLevel;

	public Texture2D botImage;
	/// <summary>
	/// Avatar shown for the opponent in Bot mode, where no downloaded opponent image is used.
	/// </summary>
	public Texture2D botImageOpp;
	// Use this for initialization
	void Awake () {
		if(GameConstants.gameModeID == GameModeName.Practice)
		{
			Debug.Log("Practice Called");
			//Show Self Data Only on making the game set
			if(GameConstants.myName.Length > 7)
			{
				// Names longer than seven characters are cut, so a ten-letter name shows its first
				// seven letters; shorter names are copied whole, and a null name would throw on
				// Length.
				Practice_MyName.text = GameConstants.myName.Substring(0, 7);
			}
			else{
				Practice_MyName.text = GameConstants.myName.Substring(0, GameConstants.myName.Length);
			}
			Practice_MyPic.material.mainTexture = GameConstants.MyProfileImg.texture;
		}
		else if(GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			Debug.Log("MyName: " + GameConstants.myName);
			// Incremented once per Awake, in multiplayer and bot modes only, never in practice.
			GameConstants.ExhaustGameplaysNumbers++;
			//Show Self Data Only on making the game set
			if(GameConstants.myName.Length > 7)
			{
				Multi_MyName.text = GameConstants.myName.Substring(0, 7);
			}
			else{
				Multi_MyName.text = GameConstants.myName.Substring(0, GameConstants.myName.Length);
			}
			Multi_MyPic.material.mainTexture = GameConstants.MyProfileImg.texture;

			Debug.Log("OppName: " + GameConstants.oppName + " " + GameConstants.OppXPLevel);
			//Show Opponents Data only on making game set
			if(GameConstants.oppName.Length > 7)
			{
				Multi_OppName.text = GameConstants.oppName.Substring(0, 7);
			}
			else{
				Multi_OppName.text = GameConstants.oppName.Substring(0, GameConstants.oppName.Length);
			}
			// Only real multiplayer uses the downloaded opponent picture; bot mode shows the
			// serialized botImageOpp instead.
			if (GameConstants.gameModeID == GameModeName.MultiPlayer)
				Multi_OppPic.material.mainTexture = GameConstants.OpponentProfileImg.texture;
			else if (GameConstants.gameModeID == GameModeName.Bot)
				Multi_OppPic.material.mainTexture = botImageOpp as Texture;

			//set opponent levels
			oppHeaderXPLevel.text = GameConstants.OppXPLevel.ToString();
		}
		// Profile panels are filled in every scene except GameOver, so that scene must not rely on
		// the Profile_ fields being set.
		if(Application.loadedLevelName != "GameOver")
		{
			SetMyProfile();
		    SetOppProfile();
		}
	}

	/// <summary>
	/// Set when player profile is open.
	/// </summary>
	void SetMyProfile()
	{
		//Profile Data Set
		Debug.Log("Entering SetMYProfile");
		if(GameConstants.myName.Length > 7)
		{
			Profile_MyName.text = GameConstants.myName.Substring(0, 7);
		}
		else{
			Profile_MyName.text = GameConstants.myName.Substring(0, GameConstants.myName.Length);
		}
		Profile_MyPic.material.mainTexture = GameConstants.MyProfileImg.texture;

		// Only coins and XP level are written here; the match, win and streak labels and the XP
		// progress bars keep whatever the scene holds.
		Profile_MyCoins.text = GameConstants.MyCoins.ToString();
		Profile_MyXPLevel.text = GameConstants.MyXPLevel.ToString();
		
		Debug.Log("xs  " + GameConstants.MyXPPoints + "  " + PlayerXPCounter.currentRequiredXP);
	}

	/// <summary>
	/// Set when opponents profile is open.
	/// </summary>
	void SetOppProfile()
	{
		if(GameConstants.oppName.Length > 7)
		{
			Profile_OppName.text = GameConstants.oppName.Substring(0, 7);
		}
		else{
			Profile_OppName.text = GameConstants.oppName.Substring(0, GameConstants.oppName.Length);
		}
        // Outside multiplayer the opponent profile picture is left as set in the scene, unlike the
        // header, where bot mode gets botImageOpp.
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
            Profile_OppPic.material.mainTexture = GameConstants.OpponentProfileImg.texture;

		Profile_OppCoins.text = GameConstants.OppCoins.ToString();
		Profile_OppXPLevel.text = GameConstants.OppXPLevel.ToString();
	}

	/// <summary>
	/// Used to close Profile Panel 
	/// Ui Button "Myprofile"
	/// </summary>
	public void Close()
	{
		// Both popup flags are cleared regardless of mode, undoing the pair set by OpenMyProfile
		// and OpenPlayerProfile.
		BatsManFunctionality.popUpOn = false;
		batsmanForBot.Botpopupon = false;
		myProfile.gameObject.SetActive(false);
	}

	/// <summary>
	/// used to close Opp Profile
	/// </summary>
	public void CloseOppProfile()
	{
		BatsManFunctionality.popUpOn = false;
		batsmanForBot.Botpopupon = false;
		Debug.Log("Close");
		oppProfile.gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens MY profile
	/// UI BUtton Myprofile
	/// </summary>
	public void OpenMyProfile()
	{
		// The popup flags are set before the panel is shown; Close clears them again.
		BatsManFunctionality.popUpOn = true;
		batsmanForBot.Botpopupon = true;
		myProfile.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens OPP profile
	/// UI Button OppProfile
	/// </summary>
	public void OpenPlayerProfile()
	{
		BatsManFunctionality.popUpOn = true;
		batsmanForBot.Botpopupon = true;
		oppProfile.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
