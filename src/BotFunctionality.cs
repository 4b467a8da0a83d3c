/*
 * Drives an automated batsman. Each frame Update checks the static flags isBotOn and BotPlayable,
 * and when both are true it calls PlayBot and clears BotPlayable, so at most one shot is scheduled
 * each time other code sets that flag. Start copies the player's XP level into oppXPLevel and then
 * calls ChooseBotDifficulty, which has to run before PlayBot reads setDifficultySwitch and
 * isNewBot. PlayBot picks a base delay by GameConstants.typeOfBowler and a spread by difficulty,
 * and PlayShot waits a random time within base ± spread, then swings left or right at random if
 * bowlerForBot.ballThrow is still true. BotXP separately turns a level into a band from 1 to 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BotFunctionality : MonoBehaviour
{
    /// <summary>
    /// Shared statics: if BotPlayable is set while isBotOn is false it stays set, and a shot is
    /// scheduled on the first frame isBotOn becomes true.
    /// </summary>
    public static bool isBotOn, BotPlayable;

    /// <summary>
    /// Base delays for bowler types 1 to 4 and spreads for each difficulty, in seconds since they
    /// reach WaitForSeconds. With typeOfBowler 3 on hard, botForOff 1.0 and errorForHard 0.1 would
    /// give a wait drawn from 0.9 to 1.1.
    /// </summary>
    public float botForFast, botForLeg, botForOff, botForMed, errorForPuny, errorForEasy, errorForMed, errorForHard, errorForMaster;
    /// <summary>
    /// Read only when isNewBot is true. Its three spreads pair with med, hard and master in that
    /// order, as newErrorForEasy, newErrorForMedium and newErrorForHard.
    /// </summary>
    public float newBotForFast, newBotForLeg, newBotForOff, newBotForMed, newErrorForEasy, newErrorForMedium, newErrorForHard;

    public batsmanForBot batsman;

    enum BotDifficulty { puny, easy, med, hard, master }
    /// <summary>
    /// botDiffi is written only in the groundID 5 branch of ChooseBotDifficulty, 4 for hard and 5
    /// for master; being static, it otherwise keeps its last value.
    /// </summary>
    public static int botDiffi, botShotNo;
    public static bool isNewBot;

    /// <summary>
    /// Overwritten in Start with GameConstants.MyXPLevel, so its initial 0 holds only until the
    /// first Start.
    /// </summary>
    static public int oppXPLevel=0;

    /// <summary>
    /// Starts as puny, the first enum member, on each new instance. ChooseBotDifficulty leaves it
    /// there when Aus_BotDiff is true but groundID is not 1, 2 or 5, and the static isNewBot then
    /// keeps its previous value.
    /// </summary>
    BotDifficulty setDifficultySwitch;

    private void Start()
    {
        oppXPLevel = GameConstants.MyXPLevel;
        ChooseBotDifficulty();
    }

    /// <summary>
    /// If typeOfBowler is outside 1 to 4, or the new-bot switch has no branch for the difficulty
    /// (puny or easy), no coroutine starts. Because Update clears BotPlayable regardless, no shot
    /// is played for that trigger.
    /// </summary>
    void PlayBot()
    {
        if (!isNewBot)
        {
            Debug.Log("Old Bot   "+ setDifficultySwitch);
            switch (setDifficultySwitch)
            {
                case BotDifficulty.puny:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        // The window is symmetric about the base: botForFast 1.2 with errorForPuny
                        // 0.4 would give a wait between 0.8 and 1.6 seconds.
                        StartCoroutine(PlayShot(botForFast - errorForPuny, botForFast + errorForPuny));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(botForLeg - errorForPuny, botForLeg + errorForPuny));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(botForOff - errorForPuny, botForOff + errorForPuny));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(botForMed - errorForPuny, botForMed + errorForPuny));
                    }
                    break;

                case BotDifficulty.easy:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(botForFast - errorForEasy, botForFast + errorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(botForLeg - errorForEasy, botForLeg + errorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(botForOff - errorForEasy, botForOff + errorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(botForMed - errorForEasy, botForMed + errorForEasy));
                    }
                    break;

                case BotDifficulty.med:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(botForFast - errorForMed, botForFast + errorForMed));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(botForLeg - errorForMed, botForLeg + errorForMed));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(botForOff - errorForMed, botForOff + errorForMed));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(botForMed - errorForMed, botForMed + errorForMed));
                    }
                    break;

                case BotDifficulty.hard:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(botForFast - errorForHard, botForFast + errorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(botForLeg - errorForHard, botForLeg + errorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(botForOff - errorForHard, botForOff + errorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(botForMed - errorForHard, botForMed + errorForHard));
                    }
                    break;

                case BotDifficulty.master:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(botForFast - errorForMaster, botForFast + errorForMaster));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(botForLeg - errorForMaster, botForLeg + errorForMaster));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(botForOff - errorForMaster, botForOff + errorForMaster));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(botForMed - errorForMaster, botForMed + errorForMaster));
                    }
                    break;
            }
        }
        else if (isNewBot)
        {
            Debug.Log("New Bot   " + setDifficultySwitch);
            switch (setDifficultySwitch)
            {
                case BotDifficulty.med:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(newBotForFast - newErrorForEasy, newBotForFast + newErrorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(newBotForLeg - newErrorForEasy, newBotForLeg + newErrorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(newBotForOff - newErrorForEasy, newBotForOff + newErrorForEasy));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(newBotForMed - newErrorForEasy, newBotForMed + newErrorForEasy));
                    }
                    break;
                case BotDifficulty.hard:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(newBotForFast - newErrorForMedium, newBotForFast + newErrorForMedium));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(newBotForLeg - newErrorForMedium, newBotForLeg + newErrorForMedium));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(newBotForOff - newErrorForMedium, newBotForOff + newErrorForMedium));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(newBotForMed - newErrorForMedium, newBotForMed + newErrorForMedium));
                    }
                    break;
                case BotDifficulty.master:
                    if (GameConstants.typeOfBowler == 1)
                    {
                        StartCoroutine(PlayShot(newBotForFast - newErrorForHard, newBotForFast + newErrorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 2)
                    {
                        StartCoroutine(PlayShot(newBotForLeg - newErrorForHard, newBotForLeg + newErrorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 3)
                    {
                        StartCoroutine(PlayShot(newBotForOff - newErrorForHard, newBotForOff + newErrorForHard));
                    }
                    else if (GameConstants.typeOfBowler == 4)
                    {
                        StartCoroutine(PlayShot(newBotForMed - newErrorForHard, newBotForMed + newErrorForHard));
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads GameConstants.typeOfBowler only once, at Start. A later change of bowler type changes
    /// the base delay PlayBot picks but not the difficulty chosen here.
    /// </summary>
    void ChooseBotDifficulty()
    {
        if (GameConstants.Aus_BotDiff)
        {
            // Grounds 1 and 2 use the old delay table at puny, the same result as when Aus_BotDiff
            // is false.
            if (GroundChange.groundID == 1 || GroundChange.groundID == 2)
            {
                setDifficultySwitch = BotDifficulty.puny;
                isNewBot = false;
            }
            else if (GroundChange.groundID == 5)
            {
                isNewBot = true;
                // On ground 5 the new table is used: bowler type 3 gets hard with
                // newErrorForMedium, and any other type gets master with newErrorForHard.
                if (GameConstants.typeOfBowler == 3)
                {
                    setDifficultySwitch = BotDifficulty.hard;
                    botDiffi = 4;
                }
                else
                {
                    setDifficultySwitch = BotDifficulty.master;
                    botDiffi = 5;
                }
            }
        }
        else
        {
            setDifficultySwitch = BotDifficulty.puny;
            isNewBot = false;
        }
    }

    IEnumerator PlayShot(float minTime, float maxTime)
    {
        // Float Random.Range includes both ends, so the wait can be exactly minTime or maxTime.
        yield return new WaitForSeconds(Random.Range(minTime, maxTime));
        // Checked after the wait, so if the ball is no longer thrown when the delay ends, the
        // coroutine finishes without a shot.
        if (bowlerForBot.ballThrow == true)
        {
            // Integer Random.Range(0, 2) returns 0 or 1, giving an even chance of Left or Right.
            int randomFortoken = Random.Range(0, 2);
            if (randomFortoken == 0)
            {
                batsman.shotDir = batsmanForBot.ShotDirection.Left;
            }
            else
            {
                batsman.shotDir = batsmanForBot.ShotDirection.Right;
            }
            batsman.PlayShot(batsman.shotDir);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // PlayBot only starts a coroutine, so clearing the flag right after keeps later frames
        // from starting a second one for the same trigger.
        if (isBotOn && BotPlayable)
        {
            PlayBot();
            BotPlayable = false;
        }
    }

    /// <summary>
    /// Maps a level to bands of ten: 1 to 10 give 1, 11 to 20 give 2, and so on, with 41 and above
    /// giving 5. Levels of 0 or below pass the first test and give 1. For example, 25 gives 3 and
    /// 40 gives 4.
    /// </summary>
    public static int BotXP(int level)
    {
        int xpLevel;
        if (level <= 10)
        {
            xpLevel = 1;
        }
        else if (level > 10 && level <= 20)
        {
            xpLevel = 2;
        }
        else if (level > 20 && level <= 30)
        {
            xpLevel = 3;
        }
        else if (level > 30 && level <= 40)
        {
            xpLevel = 4;
        }
        else
        {
            xpLevel = 5;
        }
        return xpLevel;
    }
}
