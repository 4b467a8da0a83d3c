// The ball's flight, which the engine's physics would give: once the bowler's BallID is set, a
// batsman's Shot within the delivery sends the ball into the bat collider shortly after; with no
// Shot the ball reaches the stumps.
using System;
using UnityEngine;

public class Flight
{
	// From the bowler's BallID to the stumps, when no shot is played.
	public const float StumpsAfter = 1.8f;
	// From the batsman's Shot to the bat's contact with the ball.
	public const float ContactAfterShot = 0.15f;

	readonly Func<Animator> bowler, batsman;
	readonly Func<GameObject> ball;
	readonly GameObject bat, stumps;
	float deliveryAt = -1, shotAt = -100, contactAt = -1;
	int lastBallID;

	public Flight(Func<Animator> bowler, Func<Animator> batsman, Func<GameObject> ball, GameObject bat, GameObject stumps)
	{
		this.bowler = bowler; this.batsman = batsman; this.ball = ball; this.bat = bat; this.stumps = stumps;
		Host.FrameEnded += Update;
	}

	public void Stop() { Host.FrameEnded -= Update; }

	void Update()
	{
		if (!bat) { Stop(); return; }
		int ballID = bowler().GetInteger("BallID");
		if (ballID != 0 && lastBallID == 0) { deliveryAt = Time.time; contactAt = -1; }
		lastBallID = ballID;
		if (batsman().GetInteger("Shot") != 0) shotAt = Time.time;
		if (deliveryAt < 0) return;
		if (contactAt < 0 && shotAt >= deliveryAt - 0.5f) contactAt = Math.Max(shotAt + ContactAfterShot, deliveryAt + 0.05f);
		GameObject flying = ball();
		if (contactAt >= 0 && Time.time >= contactAt)
		{
			deliveryAt = -1;
			if (flying.activeInHierarchy) Host.Trigger(bat, flying);
		}
		else if (contactAt < 0 && Time.time >= deliveryAt + StumpsAfter)
		{
			deliveryAt = -1;
			if (flying.activeInHierarchy) Host.Trigger(stumps, flying);
		}
	}
}
