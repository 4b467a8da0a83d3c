using UnityEngine;

/// <summary>
/// Timing of the bat's contact with the ball as a step from 0 (early) to 5 (very late). The ball
/// reaches the batsman about a second into the delivery, before the keeper takes it (1.9 s at the
/// earliest) and before PutRun marks the ball (3.5 s).
/// </summary>
public static class BatTime
{
	// A contact before this time of the delivery is step 0.
	public const float EarlyContact = 1.1f;
	// Each step after that is this much later; from 1.9 s on the contact is step 5, very late.
	public const float StepWidth = 0.2f;
	public const int VeryLate = 5;

	public static int GetBatTime()
	{
		float contactTime = Time.time - BallTime.DeliveryStartTime();
		if(contactTime < EarlyContact)
		{
			return 0;
		}
		int step = Mathf.FloorToInt((contactTime - EarlyContact) / StepWidth) + 1;
		return step > VeryLate ? VeryLate : step;
	}
}
