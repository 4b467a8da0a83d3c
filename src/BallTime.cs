using UnityEngine;

/// <summary>
/// How long the current delivery has been under way, from the bowlStartTime of the bowler on
/// "Bowler" (BowlerFunctionality, its bot version, or BigMatchBowler).
/// </summary>
public static class BallTime
{
	public static float DeliveryStartTime()
	{
		GameObject bowlerObject = GameObject.Find("Bowler");
		BowlerFunctionality bowler = bowlerObject.GetComponent<BowlerFunctionality>();
		if(bowler != null)
		{
			return bowler.bowlStartTime;
		}
		return bowlerObject.GetComponent<BigMatchBowler>().bowlStartTime;
	}

	/// <summary>
	/// Whole seconds of game time from the start of the delivery to now (the tap).
	/// </summary>
	public static int GetBallTime()
	{
		return (int)(Time.time - DeliveryStartTime());
	}
}
