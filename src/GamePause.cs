/*
 * Drives the pause-screen buttons. Start matches the sound icon to the global sound flag, and
 * Sound toggles that flag through SoundManager and redraws the icon. LevelSelections and Replay
 * both unpause shared state and reload the MainMenu scene, each with a different redirect code.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {
	public UISprite soundSprite;
	// Use this for initialization
	void Start () {
		if(GameConstants.soundsEnabled == false){
			soundSprite.spriteName = "Sound_Off_L";
		}else{
			soundSprite.spriteName = "Sound_On_L";
		}
	}
	
	/// <summary>
	/// Sounds the button on pause screen
	/// </summary>
	public void Sound(){
		// ToggleSound runs before the flag is read, so the branch below sees the new state; the
		// crowd sound plays only when sound has just been turned on.
		SoundManager.ToggleSound();
		if(GameConstants.soundsEnabled){
			SoundManager.PlayCrowd();
			soundSprite.spriteName = "Sound_On_L";
		}else{
			soundSprite.spriteName = "Sound_Off_L";
		}
	}
	/// <summary>
	/// Levels the selections of team
	/// </summary>
	public void LevelSelections(){
		Time.timeScale = 0.9f;
		BigMatchBatsman.popUpOn = false;
		GameConstants.isPaused = false;
		FlurryHelper.logEvent("Big Matches Pause - Select Level");
		MainMenuManager.isRedirect = 6;
		Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Replay the same match
	/// </summary>
	public void Replay(){
		Time.timeScale = 0.9f;
		BigMatchBatsman.popUpOn = false;
		GameConstants.isPaused = false;
		FlurryHelper.logEvent("Big Matches Pause - Replay");
		MainMenuManager.isRedirect = 8;
		Application.LoadLevel("MainMenu");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
