/*
 * Static wrapper with no state of its own that forwards sign-in, leaderboard and real-time
 * multiplayer calls to the PlayGameServices and GPGMultiplayer plugins; init must run before the
 * other calls.
 */
using UnityEngine;
using System.Text;

public class GameServicesHelper : MonoBehaviour {
	public GameServicesHelper()
	{
	}
	
	public static void init()
	{
        PlayGameServices.init(GameConstants.GAMESERVICES_ANDROID_ID, true, true, true);
	}


    public static bool isAuthenticated()
    {
        return PlayGameServices.isSignedIn();
    }

	public static void authenticate()
	{
		PlayGameServices.authenticate();
	}
	
	
	public static void createRoomProgrammatically( int minPlayers, int maxPlayers, int typeOfPlayer, int roomType )
	{
		GPGMultiplayer.createRoomProgrammatically( minPlayers, maxPlayers, typeOfPlayer, roomType );
	}
	
	
	public static void cancelMatchMaking()
	{
		// Cancelling matchmaking is done by leaving the room, the same call that leaveRoom makes.
		GPGMultiplayer.leaveRoom();
	}
	
	
	public static void sendTextMessage( string str )
	{
		// Text is UTF-8 encoded and sent through the same reliable broadcast as
		// sendNonTextMessage, so receivers must decode the bytes as UTF-8.
		var bytes = System.Text.Encoding.UTF8.GetBytes( str );
		GPGMultiplayer.sendReliableRealtimeMessageToAll( bytes );
	}

    public static void sendNonTextMessage(byte[] bytes)
    {
        GPGMultiplayer.sendReliableRealtimeMessageToAll(bytes);
    }

	
	public static void leaveRoom()
	{
		GPGMultiplayer.leaveRoom();
	}

	public static void submitScore(string leaderboardId, int score){
        PlayGameServices.submitScore(leaderboardId, score);
	}

	public static void showLeaderboard(string leaderboardId){
        PlayGameServices.showLeaderboard(leaderboardId, GPGLeaderboardTimeScope.AllTime);
	}
}
