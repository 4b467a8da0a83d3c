/*
 * Keeps two players' real-time match in step. DoItforMultiplayer puts every incoming peer message
 * on messageQueue. A payload whose byte length equals the marshalled size of BallData is read as a
 * ball record; any other payload is a comma-separated text command. Update takes one message per
 * frame and either replays a ball through timed coroutines on the bowler, batsman, stump and
 * collider components, or handles commands for bowler type, uniform, heartbeat and match end. A
 * ten-second heartbeat both pings the peer and ends the match as a win when none has arrived for
 * over 20 seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

public class MultiplayerSetting: MonoBehaviour {
	private BatsManFunctionality m_oBat;
	private BowlerFunctionality m_oBall;
	private cleanBowled m_oStump;
	private CheckCollsionBall m_oColBall;
	private changeHost m_oChangeHost;
	/// <summary>
	/// Seconds without a received HeartBeat before sendheartbeat treats the opponent as gone.
	/// </summary>
	float cTimeOutLimit = 20f;
	/// <summary>
	/// Only Start and the HeartBeat case set this, so ball records and other commands do not keep
	/// the link alive.
	/// </summary>
	float lastMessageTS;
	/// <summary>
	/// Reset to 0 on SetBowler and after the interval, and raised before each throw, so the first
	/// ball counts as 1.
	/// </summary>
	int ballNumber;	//For the client to count of deliveries
	/// <summary>
	/// Delayed coroutines such as animateBatsman read this field when their wait ends, so they see
	/// whatever it holds at that moment.
	/// </summary>
	public BallData ballData;
	/// <summary>
	/// DoItforMultiplayer only enqueues and Update only dequeues, which keeps game logic out of the
	/// network event.
	/// </summary>
	Queue<string> messageQueue;
	/// <summary>
	/// Becomes true only when a SetBowlerACK echoes the bowler type this side holds.
	/// </summary>
	public bool controlDataAcked;
	// Use this for initialization
	void Start () {
		m_oBat = GameObject.Find("BatsmanStrike").GetComponent<BatsManFunctionality>();
		m_oBall = GameObject.Find("Bowler").GetComponent<BowlerFunctionality>();
		m_oStump = GameObject.Find("Stump_strike").GetComponent<cleanBowled>();
		m_oColBall = GameObject.Find("BatCollider").GetComponent<CheckCollsionBall>();
		m_oChangeHost = GameObject.Find ("scriptObject2").GetComponent<changeHost>();

		// The first heartbeat comes after 10 s and then every 10 s, and each call also runs the
		// timeout check.
		InvokeRepeating("sendheartbeat", 10f, 10f);
		// Starts the timeout clock at scene start, so the first check measures from here and not
		// from time zero.
		lastMessageTS = Time.time;

		controlDataAcked = false;

		messageQueue = new Queue<string>();

	}

	void OnEnable()
	{
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += DoItforMultiplayer;
		GPGMultiplayerManager.onPeerLeftEvent += onDisconnectedOrLeftRoomPeerLeft;

	}
	void OnDisable()
	{
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= DoItforMultiplayer;
		GPGMultiplayerManager.onPeerLeftEvent -= onDisconnectedOrLeftRoomPeerLeft;
	}

	// Update is called once per frame
	void Update ()
	{
		// Only one message is handled per frame, so a backlog drains one entry per Update.
		if(messageQueue.Count  > 0)
		{

			string smessage = messageQueue.Dequeue();
			// Commands look like "SetBowler,2"; parts[1] is parsed only by commands that carry an
			// argument, and here that sets typeOfBowler to 2.
			string[] parts = smessage.Split(',');
			switch (parts[0])
			{
			case "ProcessBallData":
				StartCoroutine(processBallData());
				break;
			case "SetBowler":
				ballNumber = 0;
				GameConstants.typeOfBowler = int.Parse(parts[1]);

				PlayerPrefs.SetInt("TypeOfBowler", GameConstants.typeOfBowler);
				Debug.Log ("BOWLER : Set Bowler " + GameConstants.typeOfBowler);
		

				Debug.Log ("BOWLER : Acknowledge Set Bowler");

				// Echoes the received value so the sender can compare it with its own.
				GameServicesHelper.sendTextMessage("SetBowlerACK," + GameConstants.typeOfBowler.ToString());
				break;

			case "SetBowlerACK":
				// For example, the host sent SetBowler,2 and receives SetBowlerACK,2, so
				// controlDataAcked becomes true; any other value only logs.
				if(GameConstants.typeOfBowler == int.Parse(parts[1]))
				{

					controlDataAcked = true;
					Debug.Log ("BOWLER : ACKNOWLEDGED");
				}
				else
				{
					Debug.Log ("BOWLER : WRONG SETBOWLER DATA CONFIGURED");
				}
				break;
			 case "BallThrown":
				break;
			
			  case "PutRunOnBoard":
				break;
	
			case "ShotHit":
				break;
			
			case "BowledOnClient":
				break;
			
			case "ShowShot":
				break;
			
			case "RunOnClient":
				break;
			
			case "GameInterval":

				Debug.Log ("SCHED QUERY : GameInterval");
				break;

			case "GameOver":
				Debug.Log ("SCHED QUERY : GameOver");
				// GameOver from the peer counts as a loss here and GameOverNormal as a win;
				// parts[1] becomes the displayed winner name.
				StartCoroutine(showGameOver("lose", parts[1]));
				break;
			
			case "GameOverNormal":
				Debug.Log ("SCHED QUERY : GameOverNormal");
				StartCoroutine(showGameOver("win", parts[1]));
				break;
			
			case "Draw":
				Debug.Log ("SCHED QUERY : Draw");
				StartCoroutine(showGameOver("draw", parts[1]));
				break;
				case "Uniform":
				Debug.Log ("SCHED QUERY : Uniform " + int.Parse(parts[1]).ToString());
				GameConstants.OppcolorCode = int.Parse(parts[1]);
				break;

			case "GameInterrupt1":
				Debug.Log ("SCHED QUERY : GameInterrupt1");
				// Handled as if the peer had left, so this player is given the win.
				onDisconnectedOrLeftRoomPeerLeft(string.Empty);
				break;

			case "HeartBeat":
				Debug.Log("SCHED QUERY : HeartBeat");
				lastMessageTS = Time.time;
				Debug.Log("MP: Heartbeat recevied @ " + lastMessageTS);
				break;
				
			default:
				break;
			}
		}
	  }
		
 	/// <summary>
 	/// The kind of message is decided only by byte length, and the UTF-8 decode runs first either
 	/// way, so for a ball record parts[0] only feeds the log line.
 	/// </summary>
 	public void DoItforMultiplayer(string senderParticipantId, byte[] message) 
	{
			string strMessage = Encoding.UTF8.GetString(message);
			string[] parts = strMessage.Split(',');

		if(message.Length == Marshal.SizeOf(ballData))
		{
		

			Debug.Log("BOWLER : Message in " + parts[0]);

			// Overwrites the shared ballData at once, before Update handles the queued
			// ProcessBallData.
			ballData = fromBytes(message);
		
			messageQueue.Enqueue ("ProcessBallData");
		
		}
		else
		{
			
			//This is a control message
			messageQueue.Enqueue(strMessage);
		
		}
		


	}

	/// <summary>
	/// Acts only in multiplayer mode: grants this player the win, XP and winner name, then loads
	/// GameOver. Peer-left events, GameInterrupt1 and heartbeat timeout all reach it.
	/// </summary>
	void onDisconnectedOrLeftRoomPeerLeft(string participantId)
	{

		if(GameConstants.gameModeID == GameModeName.MultiPlayer)
		{
			Debug.Log ("WIN Peer Left ");
			GameConstants.OpponentNotAvailable = true;
			PlayerXPCounter.MatchWin(GameConstants.MyXPLevel,GameConstants.MyXPPoints);
			GameConstants.matchStatus = "normal";
			GameConstants.winnerName = GameConstants.myName;
			Application.LoadLevel("GameOver");
		}
	
	}


	IEnumerator showWarning()
	{

		yield return new WaitForSeconds(10);
		

		m_oBall.warning.SetActive (false);

	}



	/// <summary>
	/// For example, if the last HeartBeat arrived at 15 s, the check at 40 s sees 25 &gt; 20 and
	/// ends the match as a win.
	/// </summary>
	void sendheartbeat()
	{

		
		Debug.Log ("MP: Sending heartbeat " + Time.time);
		GameServicesHelper.sendTextMessage("HeartBeat");

		Debug.Log("MP: Check Heartbeat, missed by " + (Time.time - lastMessageTS));

		if(Time.time - lastMessageTS > cTimeOutLimit)
		{
			onDisconnectedOrLeftRoomPeerLeft(string.Empty);
		}


	}

	/// <summary>
	/// A differing bowler type replaces the local one, shows the dead-ball toast and notification,
	/// and waits 4 s. After that, bowling, the stroke and either the wicket or the run animation
	/// start as parallel coroutines, each with its own delay from the record.
	/// </summary>
	IEnumerator processBallData()
	{

		if(ballData.bd_bowlerType != GameConstants.typeOfBowler)
		{
			Debug.Log ("BOWLER : Need to change bowler Type");

			GameConstants.typeOfBowler = ballData.bd_bowlerType;
			PlayerPrefs.SetInt("TypeOfBowler", ballData.bd_bowlerType);
			
			Prime31.EtceteraAndroid.showToast("Whoops!  Deadball!" , true);
			
			StartCoroutine(m_oBall.ShowBowlerNotification());
			
			yield return new WaitForSeconds(4);
			
		}
		
		
		Debug.Log("BOWLER : Process Ball Data");

		StartCoroutine(bowlBallWithDelay(ballData.bd_ballType));

		StartCoroutine(strokeBall(ballData.bd_batsmanStroke, ballData.bd_time_Stroke));
	
		if (ballData.bd_wicket)
		{

		    // ballIndex is bd_ballNo - 1, so ball 3 passes index 2.
		    StartCoroutine(showBowled(ballData.bd_ballNo, ballData.bd_ballNo - 1, ballData.bd_time_Wicket));
		}
		else
		{
		    StartCoroutine(animateBatsman(ballData.bd_ballDirection, ballData.bd_time_Direction));
		}

		// Ball 6 schedules the interval, which carries the record's total.
		if (ballData.bd_ballNo == 6)
		{
		    StartCoroutine(showDelayedInterval(ballData.bd_total));
		}
	}

	IEnumerator bowlBallWithDelay(int num)
	{

		// A zero wait still yields once before the throw.
		yield return new WaitForSeconds (0);

		ballNumber ++;

		m_oBall.ThrowBall(num);

		// Passes the sender's bd_ballNo together with the locally counted ballNumber.
		StartCoroutine(m_oBall.PutRunForClient(ballData.bd_ballNo, ballNumber));

		Debug.Log ("SCHED RECD:1 Ballthrown after delay, " + num);
	}

	IEnumerator strokeBall(int shotNum, float timing)
	{
		// A timing of zero or less runs the action in the same frame the coroutine starts.
		if(timing > 0)
		{
			yield return new WaitForSeconds(timing);
		}
		
		m_oBat.HitShotForClient(shotNum);
	}
	
	IEnumerator animateBatsman(int shotNum, float timing)
	{
		if(timing > 0)
		{
			yield return new WaitForSeconds(timing);
		}

		// The hit sound plays only when sounds are on and the ball scored runs.
		if(GameConstants.soundsEnabled && ballData.bd_runs > 0)
		{
			SoundManager.PlayHit();
		}
		
		
		m_oColBall.ActionafterShot(shotNum);

		Debug.Log ("CLIENT RUN : RunOnClient ");
		m_oBat.ClientRun(ballData.bd_runs, ballData.bd_total, ballData.bd_ballNo);
	}
	
	
	IEnumerator showBowled(int ballNo, int ballIndex, float timing)
	{
		if(timing > 0)
		{
			yield return new WaitForSeconds(timing);
		}
		
		Debug.Log ("SCHED EXEC RESULT  : BowledOnClient ");
		
		// Passes bd_ballNo for both arguments, where bowlBallWithDelay passes the local count as
		// the second.
		StartCoroutine(m_oBall.PutRunForClient(ballData.bd_ballNo, ballData.bd_ballNo));
		
		m_oStump.BowledOnClient(ballNo, ballIndex);
		
	}
	
	
	IEnumerator showDelayedInterval(int runs)
	{
		yield return new WaitForSeconds(4.5f);
		
		// Resets the local count so the next ball after the interval counts as 1.
		ballNumber = 0;
		m_oBall.intervalAtClient(runs);
		m_oChangeHost.StartAfterInterval();
	}
	
	
	
	/// <summary>
	/// "lose" records a loss, "win" records a win with XP, and "draw" sets Draw status and settles
	/// roomBet through GameCurrency; any other string only waits.
	/// </summary>
	IEnumerator showGameOver(string sWinOrLoseorDraw, string winnerName)
	{
		//Fix for drawWin showing shot after game over
		yield return new WaitForSeconds(3.5f);

		switch (sWinOrLoseorDraw) {
		case "lose":
			GameConstants.matchStatus = "normal";
			GameConstants.winnerName = winnerName;

			PlayerXPCounter.MatchLose();
			Application.LoadLevel("GameOver");
			break;
		case "win":
			GameConstants.winnerName = winnerName;

			GameConstants.matchStatus = "normal";
			PlayerXPCounter.MatchWin(GameConstants.MyXPLevel,GameConstants.MyXPPoints);

			Application.LoadLevel("GameOver");
			break;
		case "draw":
			GameConstants.matchStatus = "Draw";
			GameCurrency.MatchDraw(GameConstants.roomBet);
			Application.LoadLevel("GameOver");
			break;
		}



	}
	



	public void sendBallData()
	{

		GameServicesHelper.sendNonTextMessage(getBytes(ballData));
	}

	/// <summary>
	/// Marshals the struct into unmanaged memory of Marshal.SizeOf bytes, copies it out and frees
	/// it. The resulting length is what the receiver uses to recognise ball records.
	/// </summary>
	byte[] getBytes(BallData data) {
	    int size = Marshal.SizeOf(data);
	    byte[] arr = new byte[size];

	    IntPtr ptr = Marshal.AllocHGlobal(size);
	    Marshal.StructureToPtr(data, ptr, true);
	    Marshal.Copy(ptr, arr, 0, size);
	    Marshal.FreeHGlobal(ptr);

	    return arr;
	}

	/// <summary>
	/// Copies exactly Marshal.SizeOf bytes from arr, so arr must be at least that long; the length
	/// check in DoItforMultiplayer ensures this.
	/// </summary>
	BallData fromBytes(byte[] arr)
	{
		BallData data = new BallData();
		
		int size = Marshal.SizeOf(data);
		IntPtr ptr = Marshal.AllocHGlobal(size);
		
		Marshal.Copy(arr, 0, ptr, size);
		
		data = (BallData)Marshal.PtrToStructure(ptr, data.GetType());
		Marshal.FreeHGlobal(ptr);

		return data;
	}

	/// <summary>
	/// Zeroes the per-ball fields and stamps the multiplayer version; bd_bowlerType is not reset.
	/// </summary>
	public void clearBallData()
	{
		ballData.mp_version_number = GameConstants.mp_version_number;
		ballData.bd_ballNo = 0;
		ballData.bd_ballType = 0;
		ballData.bd_batsmanStroke = 0;
		ballData.bd_time_Stroke = 0;
		ballData.bd_ballDirection = 0;
		ballData.bd_time_Direction = 0;
		ballData.bd_runs = 0;
		ballData.bd_time_Runs = 0;
		ballData.bd_total= 0;
		ballData.bd_wicket = false;
		ballData.bd_time_Wicket = 0;
	}

	/// <summary>
	/// Only the player whose ID matches the stored host sends SetBowler; the peer's SetBowlerACK
	/// reply then sets controlDataAcked.
	/// </summary>
	public void sendGameControlData()
	{


		//Work only at game start
		if(GameConstants.MyPlayerID == PlayerPrefs.GetString("host", null))
		{
			Debug.Log("On Host Side type of bowler set  " + GameConstants.typeOfBowler);
		    GameServicesHelper.sendTextMessage ("SetBowler," + GameConstants.typeOfBowler.ToString());
		}
		
	}

	

}
