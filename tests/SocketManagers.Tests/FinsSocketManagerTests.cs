/*
 * Exercises FinsSocketManager over UDP on the loopback address with three cases: a peer that
 * answers, a peer that never answers, and a message that is not a byte array.
 */
namespace SocketManagers.Tests
{
	using System.Net;
	using System.Net.Sockets;
	using System.Threading.Tasks;
	using Omron.Drives.Comm.SocketManagers;
	using Xunit;

	public class FinsSocketManagerTests
	{
		[Fact]
		public void ExchangeReturnsThePeersReply()
		{
			using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
				// Receive blocks, so the peer runs on another task while the manager sends, and it
				// replies to the sender endpoint that Receive filled in.
				var answer = Task.Run(() =>
				{
					var from = new IPEndPoint(IPAddress.Any, 0);
					byte[] request = peer.Receive(ref from);
					// The reply is a copy with its first byte set to 0xC0, so the request returned
					// for the first assertion still has its 0x80.
					byte[] reply = (byte[])request.Clone();
					reply[0] = 0xC0;
					peer.Send(reply, reply.Length, from);
					return request;
				});

				using (var manager = new FinsSocketManager("127.0.0.1", port))
				{
					Assert.True(manager.Connect());
					var message = new SocketMessage();
					message.SetMessage(new byte[] { 0x80, 0x00, 0x07, 0x00, 0x00, 0x00, 0x00, 0xB1, 0x00, 0x05, 0x34, 0x05 });

					byte[] received = manager.SendMessageAndReceive(message).GetMessage<byte[]>();

					Assert.Equal(0x80, answer.Result[0]);
					Assert.Equal(new byte[] { 0xC0, 0x00, 0x07, 0x00, 0x00, 0x00, 0x00, 0xB1, 0x00, 0x05, 0x34, 0x05 }, received);
				}
			}
		}

		[Fact]
		public void SilentPeerEndsInSocketManagerException()
		{
			// The peer is bound but never reads or answers.
			using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			using (var manager = new FinsSocketManager("127.0.0.1", ((IPEndPoint)peer.Client.LocalEndPoint).Port))
			{
				manager.Connect();
				var message = new SocketMessage();
				message.SetMessage(new byte[] { 0x80, 0x00, 0x07 });

				Assert.Throws<SocketManagerException>(() => manager.SendMessageAndReceive(message));
			}
		}

		[Fact]
		public void OnlyByteFramesAreSent()
		{
			using (var manager = new FinsSocketManager("127.0.0.1", 9))
			{
				var message = new SocketMessage();
				message.SetMessage("text");

				Assert.Throws<System.ArgumentException>(() => manager.SendMessageAndReceive(message));
			}
		}
	}
}
