/*
 * Keeps the game's shared settings and player state in one MonoBehaviour that any script can reach
 * without a reference. Public static fields hold per-session values such as the current opponent,
 * match scores and which menu is open. They are mutable, not const, and they reset when the app
 * restarts. Most static properties map a value onto a PlayerPrefs key of the same name, so it
 * survives restarts. Start grants coins on first launch, repairs an out-of-range balance or level,
 * and seeds the big match toggle keys. A few properties swap a value for a default on read, or
 * refuse it on write.
 */
using UnityEngine;
using System.Linq;
using Prime31;

public class GameConstants : MonoBehaviour {

	// Android
	public static string moreGamesURL = "http://www.ralnovan.example/?utm_source=game&utm_medium=cricket_battle_android&utm_campaign=android_more_games";
	public static string RateUsURL = "market://details?id=com.ralnovan.cricketbattles";

	// iOS
	public static string RateUsURL_IOS = "itms-apps://itunes.apple.com/en/app/idAPP_STORE_ID";

	// Android
	public static string MOPUB_ANDROID_PHONE_BANNER_ID = "MOPUB_ANDROID_PHONE_BANNER_ID";
	public static string MOPUB_ANDROID_PHONE_INTER_ID = "MOPUB_ANDROID_PHONE_INTER_ID";
	
	public static string MOPUB_ANDROID_TAB_BANNER_ID = "MOPUB_ANDROID_TAB_BANNER_ID";
	public static string MOPUB_ANDROID_TAB_INTER_ID = "MOPUB_ANDROID_TAB_INTER_ID";
	
	//iOS
	public static string MOPUB_IOS_PHONE_BANNER_ID = "MOPUB_IOS_PHONE_BANNER_ID";
	public static string MOPUB_IOS_TAB_BANNER_ID = "MOPUB_IOS_TAB_BANNER_ID";
	
	public static string MOPUB_IOS_PHONE_INTER_ID = "MOPUB_IOS_PHONE_INTER_ID";
	public static string MOPUB_IOS_TAB_INTER_ID = "MOPUB_IOS_TAB_INTER_ID";
	
	public static string MAIL_SHARE = "http://bit.ly/cbmulti_andr";


	
	// AdColony - This will be the same across Android / iOS
	public static string AD_COLONY_ZONE_ID = "AD_COLONY_ZONE_ID";
	public static string AD_COLONY_APP_ID = "AD_COLONY_APP_ID";
	
	/// <summary>
	/// Despite the class name this is a plain static field, so any script can change it at runtime,
	/// and the new value stays in effect for the rest of the session.
	/// </summary>
	public static int playersPerRoom = 2;
	
	//Versioning
	public static int mp_version_number = 1;
	
	/// <summary>
	/// Opponent data for the current match, kept only in memory. Each value keeps whatever was last
	/// assigned, so details from an earlier match remain until something overwrites them.
	/// </summary>
	public static string OpponentPlayerID = string.Empty;
	public static string OppParticipantID = string.Empty;
	public static string oppName = string.Empty; // Name of opponent to Show on screen
	public static string oppCountry = string.Empty;
	
	public static string Inters_Freq_Link = "http://s01.pelbero.example/games/init?game_id=cb_multiplr_android";
	
	public static string FLURRY_ANDROID_ID = "FLURRY_ANDROID_API_KEY";
	public static string FLURRY_IOS_ID = "FLURRY_IOS_API_KEY";
	
	public static string GAMESERVICES_ANDROID_ID = "GAMESERVICES_CLIENT_ID.apps.googleusercontent.com";
	public static string GAMESERVICES_ANDROID_LBOARD_MULTIPLAYER_WINS = "GAMESERVICES_LEADERBOARD_ID";
	
	public static string GameCenter_iOS_LeaderBoard_MultiPlayerWins = "cb_m";

	/// <summary>
	/// Fallback used by the PracticeModeCoinMultiplier getter when the stored value is 0.
	/// </summary>
	public static int DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER = 3;
	/// <summary>
	/// Fallback used by the BotRematchFrequency getter when no value is stored or the stored value
	/// is negative.
	/// </summary>
	public static int DEFAULT_BOT_REMATCH_FREQUENCY = 3;

	public static bool bBigMatchOverLose = false;
	public static bool bBigMatchWicketLose = false;
	/// <summary>
	/// Unity WWW request objects kept in static fields, so a download started in one scene can
	/// still be read in another.
	/// </summary>
	public static WWW MyProfileImg;
	public static WWW OpponentProfileImg;

	//Opponent details
	public static int OppXPLevel;
	public static int OppXPPoints;
	public static int OppMatchesPlayed;
	
	public static int OppMatchesWon;
	public static int OppWinningStreak;
	public static int OppCoins;
	public static int OppCurrentReqXP;
	
	public static int backID = 0;
	public static int backIDPrevious = 0;
	
	public static bool isSettingsOpen = false;
	public static bool isShopOpen = false;
	public static bool isFeedbackOpen = false;
	public static int gameModeID;
	
	public static bool isURLOpened = false;
	public static bool isBadgeClcked = false;

	public static bool isPaused = false;
	
	public static WWW prizesSignPopupLink;
	public static WWW prizesSigninYoyo;
	
	//Match Outcome
	public static string winnerName;
	
	// Current Inning Number
	public static int InningNo;
	
	// Type Of Bowler
	public static int typeOfBowler;
	
	// MyTeam ColorCode
	public static int mycolorCode;    
	
	// Oppponent TeamColor Code
	public static int OppcolorCode;
	
	public static bool OpponentNotAvailable = false;
	
	public static int roomBet;
	
	public static bool isBotWin; // If won from Bot
	
	public static string matchStatus;
	
	//Test
	public static bool Aus_BotDiff;
	

	
	public static bool hasLevelUp = false;

	public static bool isTestMatch;

	public static bool isPlayerLeading;
	public static int testLead;

	/// <summary>
	/// Runs for each player in each of two innings, all held only for the current session.
	/// </summary>
	public static int testP1_Inn01_Score;
	public static int testP1_Inn02_Score;
	public static int testP2_Inn01_Score;
	public static int testP2_Inn02_Score;
	
	public static int bigMatchTargetOver;
	public static int bigMatchTargetRuns;
	public static int bigMatchTargetWickets;
	public static int bigMatchID;
	public static string bigMatchMyCountry;
	public static string bigMatchOppCountry;
	
	public static bool wasbigMatchWon;
	
	//Flurry
	public static bool flurryButtonTapped;
	
	void Awake()
	{
	}
	
	
	// Use this for initialization
	void Start () 
	{
		
		// The AllotCoin flag makes the 350 starting coins a one-time grant. Once the flag is 1,
		// later launches skip this block, even if the balance has since dropped to 0.
		if(PlayerPrefs.GetInt("AllotCoin",0)==0)
		{
			// The MyCoins setter saves PlayerPrefs immediately, so the grant and the flag below
			// are both written together.
			MyCoins = 350;
			PlayerPrefs.SetInt("AllotCoin", 1);
		}
		
		// Brings back to 0 a negative balance left in storage by any earlier write.
		if(MyCoins < 0)
		{
			MyCoins = 0;
		}
		
		// The MyXPLevel getter returns 0 when the key is missing, so a fresh install starts at
		// level 1.
		if(MyXPLevel == 0)
		{
			MyXPLevel = 1;
		}
		
		// Seeds a starting value on PlayerXPCounter when it still holds 0.
		if(PlayerXPCounter.currentRequiredXP == 0)
		{
			PlayerXPCounter.currentRequiredXP = 304;
		}

		// Big match toggle 0 is forced on at every start.
		PlayerPrefs.SetInt("BigMatchToggles0",1);
		for(int i=1;i<30;i++)
		{
			// Writes toggles 1 to 29 back with their own current value. GetInt returns 0 for a
			// missing key, so this creates each absent key as 0 and leaves existing values
			// unchanged.
			PlayerPrefs.SetInt("BigMatchToggles"+i.ToString(), PlayerPrefs.GetInt("BigMatchToggles"+i.ToString()));
		}

	}


	
	public static void NoNetworkAvailable(){

		// Uses the Prime31 Android plugin to show a native alert with a single OK button. It is an
		// Android-specific call.
		Prime31.EtceteraAndroid.showAlert( "Not Connected", "Network not available", "OK" );
	}
	
	//PARAMETERS
	public static int MyXPPoints
	{
		// Returns 0 when the key is absent. The setter calls PlayerPrefs.Save straight away, and
		// most int properties below follow the same pattern.
		get { return PlayerPrefs.GetInt("MyXPPoints", 0);  }
		set { PlayerPrefs.SetInt("MyXPPoints", value); PlayerPrefs.Save();}
	}
	
	public static int MyMatchesPlayed
	{
		get { return PlayerPrefs.GetInt("MyMatchesPlayed", 0);  }
		set { PlayerPrefs.SetInt("MyMatchesPlayed", value); PlayerPrefs.Save();}
	}

	public static int MyXPLevel
	{
		get { return PlayerPrefs.GetInt("MyXPLevel", 0);  }
		set { PlayerPrefs.SetInt("MyXPLevel", value); PlayerPrefs.Save();}
	}
	
	public static int MyCoins
	{
		get { return PlayerPrefs.GetInt("MyCoins", 0);  }
		set { PlayerPrefs.SetInt("MyCoins", value); PlayerPrefs.Save();}
	}
	
	public static int MyTotalMatches
	{
		get { return PlayerPrefs.GetInt("MyTotalMatches", 0);  }
		set { PlayerPrefs.SetInt("MyTotalMatches", value); PlayerPrefs.Save();}
	}
	
	public static int MyMatchesWon
	{
		get { return PlayerPrefs.GetInt("MyMatchesWon", 0);  }
		set { PlayerPrefs.SetInt("MyMatchesWon", value); PlayerPrefs.Save();}
	}
	
	public static int MyWinningStreak
	{
		get { return PlayerPrefs.GetInt("MyWinningStreak", 0);  }
		set { PlayerPrefs.SetInt("MyWinningStreak", value); PlayerPrefs.Save();}
	}
	
	//Login Parameters
	
	public static string myName
	{
		// A player who has never set a name reads back as "Guest".
		get { return PlayerPrefs.GetString("myName", "Guest");  }
		set { PlayerPrefs.SetString("myName", value); PlayerPrefs.Save();}
	}
	
	public static string MyPlayerID
	{
		get { return PlayerPrefs.GetString("MyPlayerID", string.Empty);  }
		set { PlayerPrefs.SetString("MyPlayerID", value); PlayerPrefs.Save();}
	}
	
	public static string MyEmailID
	{
		get { return PlayerPrefs.GetString("MyEmailID", string.Empty);  }
		set { PlayerPrefs.SetString("MyEmailID", value); PlayerPrefs.Save();}
	}
	
	public static string myProfileImgLink
	{
		get { return PlayerPrefs.GetString("myProfileImgLink", string.Empty);  }
		set { PlayerPrefs.SetString("myProfileImgLink", value); PlayerPrefs.Save();}
	}
	
	public static int intersFrequency
	{
		// Defaults to 3 when nothing has been stored yet.
		get { return PlayerPrefs.GetInt("intersFrequency", 3);  }
		set { PlayerPrefs.SetInt("intersFrequency", value); PlayerPrefs.Save();}
	}
	
	public static int SpinCount
	{
		get { return PlayerPrefs.GetInt("SpinCount", 0);  }
		set { PlayerPrefs.SetInt("SpinCount", value); PlayerPrefs.Save();}
	}

	public static int hasRatedGame
	{
		get { return PlayerPrefs.GetInt("hasRatedGame", 0);  }
		set { PlayerPrefs.SetInt("hasRatedGame", value); PlayerPrefs.Save();}
	}
	
	public static int RemoveAds
	{
		get { return PlayerPrefs.GetInt("RemoveAds", 0);  }
		set { PlayerPrefs.SetInt("RemoveAds", value); PlayerPrefs.Save();}
	}
	
	public static int MultiplayerWins
	{
		get { return PlayerPrefs.GetInt("MultiplayerWins", 0);  }
		set { PlayerPrefs.SetInt("MultiplayerWins", value); PlayerPrefs.Save();}
	}
	
	public static int HighScore_Fast
	{
		// GetInt with no default returns 0 for a missing key, so an unplayed mode reads as a high
		// score of 0. The same holds for the other HighScore and Reported properties.
		get { return PlayerPrefs.GetInt("HighScore_Fast");  }
		set { PlayerPrefs.SetInt("HighScore_Fast", value); PlayerPrefs.Save();}
	}
	
	public static int HighScore_Leg
	{
		get { return PlayerPrefs.GetInt("HighScore_Leg");  }
		set { PlayerPrefs.SetInt("HighScore_Leg", value); PlayerPrefs.Save();}
	}
	
	public static int HighScore_Off
	{
		get { return PlayerPrefs.GetInt("HighScore_Off");  }
		set { PlayerPrefs.SetInt("HighScore_Off", value); PlayerPrefs.Save();}
	}
	
	public static int HighScore_Medium
	{
		get { return PlayerPrefs.GetInt("HighScore_Medium");  }
		set { PlayerPrefs.SetInt("HighScore_Medium", value); PlayerPrefs.Save();}
	}
	
	public static int MultiWinsReported
	{
		get { return PlayerPrefs.GetInt("MultiWinsReported");  }
		set { PlayerPrefs.SetInt("MultiWinsReported", value); PlayerPrefs.Save();}
	}
	
	public static int HS_FastReported
	{
		get { return PlayerPrefs.GetInt("HS_FastReported");  }
		set { PlayerPrefs.SetInt("HS_FastReported", value); PlayerPrefs.Save();}
	}
	
	public static int HS_LegReported
	{
		get { return PlayerPrefs.GetInt("HS_LegReported");  }
		set { PlayerPrefs.SetInt("HS_LegReported", value); PlayerPrefs.Save();}
	}
	
	public static int HS_OffReported
	{
		get { return PlayerPrefs.GetInt("HS_OffReported");  }
		set { PlayerPrefs.SetInt("HS_OffReported", value); PlayerPrefs.Save();}
	}
	
	public static int HS_MediumReported
	{
		get { return PlayerPrefs.GetInt("HS_MediumReported");  }
		set { PlayerPrefs.SetInt("HS_MediumReported", value); PlayerPrefs.Save();}
	}
	
	
	/// <summary>
	/// Plain auto-property, not backed by PlayerPrefs, so it starts at 0 on every launch.
	/// </summary>
	public static int RematchesThisBot { get; set; }
	
	public static int PracticeModeCoinMultiplier
	{
		get 
		{ 
			// A missing key reads as 10, not as DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER. Only a
			// stored 0 is replaced with 3, and that 3 is written back through the setter.
			int returnable = PlayerPrefs.GetInt("PracticeModeCoinMultiplier", 10);
			if(returnable == 0)
			{
				PracticeModeCoinMultiplier = DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER;
				returnable = DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER;
			}
			return returnable;
		} 
		
		set 
		{	
			// Zero and negative values are ignored, so the previous stored value stays. For
			// example, setting -2 leaves an earlier 5 in place.
			if(value > 0)
			{
				PlayerPrefs.SetInt("PracticeModeCoinMultiplier", value); 
				PlayerPrefs.Save();
			}
		}
		
	}
	
	public static int BotRematchFrequency
	{
		get 
		{ 
			// A missing key and a stored negative both yield 3. A negative is also overwritten in
			// storage with 3 through the setter.
			int returnable = PlayerPrefs.GetInt("BotRematchFrequency", DEFAULT_BOT_REMATCH_FREQUENCY);
			if(returnable < 0)
			{
				BotRematchFrequency = DEFAULT_BOT_REMATCH_FREQUENCY;
				returnable = DEFAULT_BOT_REMATCH_FREQUENCY;
			}
			return returnable;
		} 
		
		set 
		{	
			// Unlike the multiplier, 0 is accepted here. Only negatives are dropped.
			if(value >= 0)
			{
				PlayerPrefs.SetInt("BotRematchFrequency", value); 
				PlayerPrefs.Save();
			}
		}
		
	}
	
	public static bool FreeCoinsAvailable
	{
		// Bool flags go through PlayerPrefsX instead of PlayerPrefs, and these setters call no
		// Save of their own.
		get { return PlayerPrefsX.GetBool("FreeCoinsAvailable", false);  }
		set { PlayerPrefsX.SetBool("FreeCoinsAvailable", value);}
	}
	
	public static bool FreeSpinsAvailable
	{
		get { return PlayerPrefsX.GetBool("FreeSpinsAvailable", false);  }
		set { PlayerPrefsX.SetBool("FreeSpinsAvailable", value);}
	}
	
	public static bool EmailDataSent
	{
		get { return PlayerPrefsX.GetBool("EmailDataSent", false);  }
		set { PlayerPrefsX.SetBool("EmailDataSent", value);}
	}
	
	// API - Coins, Spins & Levels
	public static int ExhaustGameplaysNumbers
	{
		get { return PlayerPrefs.GetInt("ExhaustGameplaysNumbers", 0);  }
		set { PlayerPrefs.SetInt("ExhaustGameplaysNumbers", value); PlayerPrefs.Save();}
	}
	
	public static bool CoinsExhaustTime1
	{
		get { return PlayerPrefsX.GetBool("CoinsExhaustTime1", false);  }
		set { PlayerPrefsX.SetBool("CoinsExhaustTime1", value);}
	}
	
	public static bool CoinsExhaustTime2
	{
		get { return PlayerPrefsX.GetBool("CoinsExhaustTime2", false);  }
		set { PlayerPrefsX.SetBool("CoinsExhaustTime2", value);}
	}
	
	public static bool CoinsExhaustTime3
	{
		get { return PlayerPrefsX.GetBool("CoinsExhaustTime3", false);  }
		set { PlayerPrefsX.SetBool("CoinsExhaustTime3", value);}
	}
	
	public static bool CoinsExhaustTime4
	{
		get { return PlayerPrefsX.GetBool("CoinsExhaustTime4", false);  }
		set { PlayerPrefsX.SetBool("CoinsExhaustTime4", value);}
	}
	
	public static bool CoinsExhaustTime5
	{
		get { return PlayerPrefsX.GetBool("CoinsExhaustTime5", false);  }
		set { PlayerPrefsX.SetBool("CoinsExhaustTime5", value);}
	}
	
	public static bool TestRoomNewTapped
	{
		get { return PlayerPrefsX.GetBool("TestRoomNewTapped", false);  }
		set { PlayerPrefsX.SetBool("TestRoomNewTapped", value);}
	}
	
	public static bool soundsEnabled
	{
		get { return PlayerPrefsX.GetBool("soundsEnabled", true);  }
		set { PlayerPrefsX.SetBool("soundsEnabled", value);}
	}
	
	public static bool autoSignIn
	{
		get { return PlayerPrefsX.GetBool("autoSignIn", false);  }
		set { PlayerPrefsX.SetBool("autoSignIn", value);}
	}
	
	public static bool tutorialShown
	{
		get { return PlayerPrefsX.GetBool("tutorialShown", false);  }
		set { PlayerPrefsX.SetBool("tutorialShown", value);}
	}
	
	
	public static string DynamicPrice_10000Coins
	{
		// Shows these fallback prices until a value is stored. The setter does not call Save, so
		// the value is written whenever PlayerPrefs is next saved or the app quits.
		get { return PlayerPrefs.GetString("DynamicPrice_10000Coins", "$0.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_10000Coins", value);}
	}
	
	public static string DynamicPrice_30000Coins
	{
		get { return PlayerPrefs.GetString("DynamicPrice_30000Coins", "$1.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_30000Coins", value);}
	}
	
	public static string DynamicPrice_50000Coins
	{
		get { return PlayerPrefs.GetString("DynamicPrice_50000Coins", "$3.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_50000Coins", value);}
	}
	
	public static string DynamicPrice_RM
	{
		get { return PlayerPrefs.GetString("DynamicPrice_RM", "$0.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_RM", value);}
	}
	
	public static string DynamicPrice_5Spins
	{
		get { return PlayerPrefs.GetString("DynamicPrice_5Spins", "$0.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_5Spins", value);}
	}
	
	public static string DynamicPrice_12Spins
	{
		get { return PlayerPrefs.GetString("DynamicPrice_12Spins", "$1.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_12Spins", value);}
	}
	
	public static string DynamicPrice_30Spins
	{
		get { return PlayerPrefs.GetString("DynamicPrice_30Spins", "$2.99");  }
		set { PlayerPrefs.SetString("DynamicPrice_30Spins", value);}
	}
	
	public static string DynamicCurrencyCode
	{
		get { return PlayerPrefs.GetString("DynamicCurrencyCode", "USD");  }
		set 
		{   
			// An incoming code of "INR" is stored as the display prefix "Rs.", so the getter
			// returns "Rs." rather than "INR". Any other value is stored as given.
			if(value == "INR")
			{
				value = "Rs.";
			}
			PlayerPrefs.SetString("DynamicCurrencyCode", value);
		}
	}
	
	public static bool prizesActive
	{
		get { return PlayerPrefsX.GetBool("prizesActive", false);  }
		set { PlayerPrefsX.SetBool("prizesActive", value);}
	}
	
	public static int gameplaysBeforePrizeSignin
	{
		get { return PlayerPrefs.GetInt("gameplaysBeforePrizeSignin", 0);  }
		// Defaults to 0. Like the other setters near the end of the class, it does not call Save
		// itself.
		set { PlayerPrefs.SetInt("gameplaysBeforePrizeSignin", value);}
	}
	
	public static string PNSRegistrationID
	{
		get { return PlayerPrefs.GetString("PNSRegistrationID", string.Empty);  }
		set { PlayerPrefs.SetString("PNSRegistrationID", value);}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
