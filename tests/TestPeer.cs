// The other player's copy of the game, as the room stand-in sees it: it waits on the room's port,
// answers the hello, and keeps every message the game sends.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class TestPeer : IDisposable
{
	public const int Port = 18650;
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
	NetworkStream stream;
	// Set once this side has answered the hello: no message goes out before it.
	readonly ManualResetEventSlim paired = new ManualResetEventSlim();
	public readonly List<byte[]> received = new List<byte[]>();

	public TestPeer(string playerId, int variant)
	{
		Environment.SetEnvironmentVariable("GPG_ROOM_PORT", Port.ToString());
		listener.Start();
		new Thread(() =>
		{
			try
			{
				var client = listener.AcceptTcpClient();
				stream = client.GetStream();
				Read(out _);
				Write(1, Encoding.UTF8.GetBytes(variant + "," + playerId));
				paired.Set();
				while (true)
				{
					byte[] data = Read(out byte kind);
					lock (received) received.Add(data);
					// The other copy's own heartbeat, so that neither side takes the other for gone.
					if (Encoding.UTF8.GetString(data) == "HeartBeat") Write(2, data);
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	byte[] Read(out byte kind)
	{
		var head = new byte[5];
		stream.ReadExactly(head, 0, 5);
		kind = head[0];
		var data = new byte[BitConverter.ToInt32(head, 1)];
		stream.ReadExactly(data, 0, data.Length);
		return data;
	}

	void Write(byte kind, byte[] payload)
	{
		if (kind != 1) paired.Wait();
		var frame = new byte[5 + payload.Length];
		frame[0] = kind;
		BitConverter.GetBytes(payload.Length).CopyTo(frame, 1);
		payload.CopyTo(frame, 5);
		lock (listener) stream.Write(frame, 0, frame.Length);
	}

	public void Send(byte[] message) { Write(2, message); }

	public void Leave() { Write(3, new byte[0]); }

	public List<byte[]> Received() { lock (received) return new List<byte[]>(received); }

	public void Dispose() { listener.Stop(); stream?.Dispose(); }
}
