using UnityEngine;

/// <summary>
/// Awards XP at the end of a match. Points carry over into the next level, and every level needs
/// more points than the one before.
/// </summary>
public static class PlayerXPCounter
{
	public const int WinXP = 100;
	public const int LoseXP = 25;
	// Each level needs half as many points again as the one before: 304, 456, 684, ...
	public const int RequiredXPGrowthPercent = 150;

	public static int currentRequiredXP
	{
		get { return PlayerPrefs.GetInt("currentRequiredXP", 0);  }
		set { PlayerPrefs.SetInt("currentRequiredXP", value); PlayerPrefs.Save();}
	}

	public static void MatchWin(int level, int points)
	{
		AddXP(level, points, WinXP);
	}

	public static void MatchLose()
	{
		AddXP(GameConstants.MyXPLevel, GameConstants.MyXPPoints, LoseXP);
	}

	static void AddXP(int level, int points, int earned)
	{
		points += earned;
		while(points >= currentRequiredXP)
		{
			points -= currentRequiredXP;
			level++;
			currentRequiredXP = currentRequiredXP * RequiredXPGrowthPercent / 100;
			GameConstants.hasLevelUp = true;
		}
		GameConstants.MyXPLevel = level;
		GameConstants.MyXPPoints = points;
		Debug.Log("XP: level " + level + ", " + points + "/" + currentRequiredXP);
	}
}
