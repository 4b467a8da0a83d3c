// Stand-in for Prime31's real-time multiplayer room (GPGMultiplayer and its events).
using System;
using UnityEngine;

public class GPGRoom
{
	public string roomId;
	public override string ToString() { return "GPGRoom " + roomId; }
}

public enum GPGRoomUpdateStatus { OK, CLIENT_RECONNECT_REQUIRED, INTERNAL_ERROR, NETWORK_ERROR }

public static class GPGMultiplayerManager
{
	public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
	public static event Action<GPGRoom> onRoomConnectingEvent;
	public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;
	public static event Action<string> onDisconnectedFromRoomEvent;
	public static event Action<string> onLeftRoomEvent;
	public static event Action<string> onPeerLeftEvent;
	public static event Action<string> onPeerDisconnectedEvent;
	public static event Action<string> onPeerConnectedEvent;

	internal static void RoomConnected(GPGRoom room, GPGRoomUpdateStatus status) { onRoomConnectedEvent?.Invoke(room, status); }
	internal static void RoomConnecting(GPGRoom room) { onRoomConnectingEvent?.Invoke(room); }
	internal static void MessageReceived(string sender, byte[] data) { onRealTimeMessageReceivedEvent?.Invoke(sender, data); }
	internal static void LeftRoom(string room) { onLeftRoomEvent?.Invoke(room); }
	internal static void PeerLeft(string participant) { onPeerLeftEvent?.Invoke(participant); }
	internal static void PeerConnected(string participant) { onPeerConnectedEvent?.Invoke(participant); }
}

public static class GPGMultiplayer
{
	public static void createRoomProgrammatically(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant)
	{
		Debug.Log("[GPGMultiplayer] create room, variant " + variant);
	}

	public static void leaveRoom()
	{
		Debug.Log("[GPGMultiplayer] leave room");
	}

	public static void sendReliableRealtimeMessageToAll(byte[] message)
	{
	}
}
