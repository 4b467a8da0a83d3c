// Stand-in for Prime31's real-time multiplayer room (GPGMultiplayer and its events). A room pairs
// two copies of the game on this machine through the loopback port that the setting GPG_ROOM_PORT
// names (18500 by default): the first copy to create a room waits on the port, the second joins
// it, and they pair when both asked for the same room variant. Each side then gets
// onRoomConnectedEvent (OK) and onPeerConnectedEvent with the other's player id; messages go
// both ways and arrive on the frame loop; leaving gives the other side onPeerLeftEvent. With no
// second copy nothing arrives.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
	// Frame kinds on the wire: a kind byte, a length, the payload.
	const byte Hello = 1, Data = 2, Leave = 3;
	static readonly object gate = new object();
	static TcpListener listener;
	static TcpClient peer;
	static int session;

	static int Port
	{
		get { return int.TryParse(Environment.GetEnvironmentVariable("GPG_ROOM_PORT"), out int p) ? p : 18500; }
	}

	public static void createRoomProgrammatically(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant)
	{
		Debug.Log("[GPGMultiplayer] create room, variant " + variant);
		Close(false);
		int mine;
		lock (gate) mine = ++session;
		string me = PlayGameServices.getLocalPlayerInfo().playerId;
		var room = new GPGRoom { roomId = "room-" + variant };
		Host.Post(() => GPGMultiplayerManager.RoomConnecting(room));
		new Thread(() => Pair(mine, me, variant, room)) { IsBackground = true, Name = "GPGRoom" }.Start();
	}

	static void Pair(int mine, string me, int variant, GPGRoom room)
	{
		TcpClient client = null;
		while (client == null)
		{
			client = new TcpClient();
			try { client.Connect(IPAddress.Loopback, Port); break; }
			catch (SocketException) { client.Dispose(); client = null; }
			var waiting = new TcpListener(IPAddress.Loopback, Port);
			lock (gate) { if (mine != session) return; listener = waiting; }
			try { waiting.Start(); }
			catch (SocketException) { Thread.Sleep(200); continue; }
			try { client = waiting.AcceptTcpClient(); }
			catch (Exception) { return; }
			waiting.Stop();
		}
		try
		{
			var stream = client.GetStream();
			Write(stream, Hello, Encoding.UTF8.GetBytes(variant + "," + me));
			string[] hello = Encoding.UTF8.GetString(Read(stream, out byte kind)).Split(',', 2);
			lock (gate)
			{
				if (kind != Hello || hello[0] != variant.ToString() || mine != session) { client.Dispose(); return; }
				peer = client;
			}
			string other = hello[1];
			Host.Post(() => { GPGMultiplayerManager.RoomConnected(room, GPGRoomUpdateStatus.OK); GPGMultiplayerManager.PeerConnected(other); });
			while (true)
			{
				byte[] data = Read(stream, out kind);
				if (kind == Leave) break;
				Host.Post(() => GPGMultiplayerManager.MessageReceived(other, data));
			}
			Host.Post(() => GPGMultiplayerManager.PeerLeft(other));
		}
		catch (Exception)
		{
			// The connection dropped: a peer that was still in the room has left it.
			bool left;
			lock (gate) left = peer == client;
			if (left) Host.Post(() => GPGMultiplayerManager.PeerLeft(""));
		}
		lock (gate) if (peer == client) peer = null;
		client.Dispose();
	}

	static void Write(Stream stream, byte kind, byte[] payload)
	{
		var frame = new byte[5 + payload.Length];
		frame[0] = kind;
		BitConverter.GetBytes(payload.Length).CopyTo(frame, 1);
		payload.CopyTo(frame, 5);
		lock (stream) stream.Write(frame, 0, frame.Length);
	}

	static byte[] Read(Stream stream, out byte kind)
	{
		byte[] head = ReadExactly(stream, 5);
		kind = head[0];
		return ReadExactly(stream, BitConverter.ToInt32(head, 1));
	}

	static byte[] ReadExactly(Stream stream, int count)
	{
		var buffer = new byte[count];
		stream.ReadExactly(buffer, 0, count);
		return buffer;
	}

	public static void leaveRoom()
	{
		Debug.Log("[GPGMultiplayer] leave room");
		Close(true);
	}

	static void Close(bool tellPeer)
	{
		TcpClient old;
		lock (gate)
		{
			session++;
			listener?.Stop();
			listener = null;
			old = peer;
			peer = null;
		}
		if (old == null) return;
		try { if (tellPeer) Write(old.GetStream(), Leave, new byte[0]); }
		catch (Exception) { }
		old.Dispose();
	}

	public static void sendReliableRealtimeMessageToAll(byte[] message)
	{
		TcpClient to;
		lock (gate) to = peer;
		if (to == null) return;
		try { Write(to.GetStream(), Data, message); }
		catch (Exception) { }
	}
}
