/*
 * Settings panel for sound, sharing, rating, more games and the store. Awake uses the scene name
 * to pick the GameOverManager or the MainMenuManager on the object named Main Camera, and Store
 * later calls that manager. The shared GameConstants.flurryButtonTapped flag blocks a second
 * MoreGames, WhatsApp or rate tap. OnEnable clears it, losing focus sets it, regaining focus
 * clears it, and WhatsAppShare also clears it after one second. Back and Escape restore backID and
 * destroy the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SettingsScreen : MonoBehaviour
{
	public UISprite 		soundSprite;
	public UILabel			soundLabel;

	GameOverManager 		m_oGameOver;
	MainMenuManager 		m_oMainMenu;

    public UILabel      coins;
	public GameObject       NoNetworkPopup;

	// Use this for initialization
	void Awake()
	{
		if (Application.loadedLevelName == "GameOver")
		{
			m_oGameOver = GameObject.Find("Main Camera").GetComponent<GameOverManager>();
		}
		else
		{
			m_oMainMenu = GameObject.Find("Main Camera").GetComponent<MainMenuManager>();
		}

		// The label and sprite follow the stored sound state on load, and Sound sets them again
		// after each toggle.
		if (!GameConstants.soundsEnabled)
		{
			soundLabel.text = "SOUND OFF";
			soundSprite.spriteName = "Sound_Off_L";
		}
		else
		{
			soundLabel.text = "SOUND ON";
			soundSprite.spriteName = "Sound_On_L";
		}
	}
    void OnEnable()
	{
		GameConstants.flurryButtonTapped = false;
	}
    void Start()
    {
		// For example, 1234 coins shows as 001234; values above six digits print in full.
		coins.text = string.Format("{0:000000}",GameConstants.MyCoins); // 6 digits
    }


	public void MoreGames()
	{
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The flag stays set after the URL opens until focus returns or the panel is enabled
            // again, so repeated taps while the browser opens do nothing.
            if (!GameConstants.flurryButtonTapped)
            {
                Dictionary<string, string> submitDatas = new Dictionary<string, string>();
                submitDatas.Add("Source", "Settings Screen");

                GameConstants.isBadgeClcked = true;
                FlurryHelper.logEventWithParameters("More Games", submitDatas);
				GameConstants.flurryButtonTapped = true;
                Application.OpenURL(GameConstants.moreGamesURL);

            }
        }
        else
        {
            NoNetworkPopup.SetActive(true);
        }
    }

	public void Sound()
	{
		// ToggleSound flips GameConstants.soundsEnabled, so the check below sees the new state.
		SoundManager.ToggleSound();

		if (!GameConstants.soundsEnabled)
		{
			soundLabel.text = "SOUND OFF";
			soundSprite.spriteName = "Sound_Off_L";
		}
		else
		{
			soundLabel.text = "SOUND ON";
			soundSprite.spriteName = "Sound_On_L";
		}
	}

    public void FBShare()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://s01.pelbero.com/appsharer/index.php?appID=com.ralnovan.cricketbattles&feed=FB&source=android");

            FlurryHelper.logEvent("FB Share");
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

    public void TwitterShare()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://s01.pelbero.com/appsharer/index.php?appID=com.ralnovan.cricketbattles&feed=Tweet&source=android");
            FlurryHelper.logEvent("Twitter Share");
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

	public void MailShare()
	{
	}

    public void WhatsAppShare()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (!GameConstants.flurryButtonTapped)
            {
                FlurryHelper.logEvent("Share - Whatsapp");
                GameConstants.flurryButtonTapped = true;
                StartCoroutine(FalsifyTap());
                Application.OpenURL("whatsapp://send?text=Dude%2C%20Look%20what%20I%20have%20found!%20An%20awesome%20Real-time%20Multiplayer%20Cricket%20Game!%0AI%20can%20compete%20with%20anyone%20in%20the%20world!%20Download%20Cricket%20Battles%20from%20the%20Google%20Play%20Store%20now!%20http%3A%2F%2Fbit.ly%2Fcbmulti_andr%0A%0ALet%27s%20play%20dude!");
            }
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

	public void Back()
	{
		GameConstants.isSettingsOpen = false;
		// Restores the back target saved when the panel opened, then removes the panel itself.
		GameConstants.backID = GameConstants.backIDPrevious;
		Destroy(this.gameObject);
	}

	public void Store()
	{
		if (Application.loadedLevelName == "GameOver")
		{
			// m_oGameOver is set only when Awake ran in the GameOver scene.
			m_oGameOver.Shop();
		}
		else
		{
			// m_oMainMenu is set only when Awake ran in any other scene.
			m_oMainMenu.Shop();
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			GameConstants.isSettingsOpen = false;
			Back();
		}
    }

    public void SettingRateUs() {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (!GameConstants.flurryButtonTapped)
            {
                FlurryHelper.logEvent("Rate Us - Setting");
                GameConstants.flurryButtonTapped = true;
                Application.OpenURL(GameConstants.RateUsURL);
            }
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

	/// <summary>
	/// Only WhatsAppShare uses this, to release the guard after one second even if focus never
	/// changes.
	/// </summary>
	IEnumerator FalsifyTap()
	{
		yield return new WaitForSeconds(1.0f);
		GameConstants.flurryButtonTapped = false;
	}

	/// <summary>
	/// Losing focus marks a button as tapped; returning clears the flag and reopens every guarded
	/// button.
	/// </summary>
	void OnApplicationFocus(bool focus)
		{
			if (!focus)
			{
				GameConstants.flurryButtonTapped = true;
			}
			else
			{
				GameConstants.flurryButtonTapped = false;
			}
			Debug.Log("Flurry Buttons Status: " + GameConstants.flurryButtonTapped);
		}
}
