/*
 * Builds an opponent profile in GameConstants from a random entry of botNames, a bot XP level kept
 * in PlayerPrefs, and fixed XP and coin figures. Start turns a missing level, which PlayerPrefs
 * reads as 0, into 1, then may raise it toward the player's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class BotProfiles : MonoBehaviour
{
    public List<string> botNames = new List<string>();

    private void Start()
    {
        if (botXPLevel == 0)
        {
            botXPLevel = 1;
        }
        IncreaseBotLevel();
    }
    public void GenerateProfile()
    {
     
        // The integer Random.Range excludes its maximum, so any index of the list can be picked.
        int randomName = Random.Range(0, botNames.Count);
        GameConstants.oppName = botNames[randomName];

        GameConstants.OppXPLevel = botXPLevel;
        GameConstants.OppXPPoints = 1000;
        GameConstants.OppCurrentReqXP = 1800;
        GameConstants.OppCoins = 1300;
    }
    public static int botXPLevel
    {
        get
        {
            return PlayerPrefs.GetInt("botXPLevel");
        }
        set
        {
            PlayerPrefs.SetInt("botXPLevel", value);
            PlayerPrefs.Save();
        }
    }

    void IncreaseBotLevel()
    {
        int myLevel = GameConstants.MyXPLevel;
        if (myLevel > 1 && botXPLevel < myLevel)
        {
            // Adds 1, 2 or 3 and can pass the player: a bot at 4 with the player at 5 can become
            // 7.
            int incrementBy = Random.Range(1, 4);
            botXPLevel += incrementBy;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
