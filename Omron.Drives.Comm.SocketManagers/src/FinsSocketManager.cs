namespace Omron.Drives.Comm.SocketManagers
{
	#region using

	using System;
	using System.Net.Sockets;
	using System.Linq;
	using System.Globalization;
	#endregion

	public class FinsSocketManager : BaseSocketManager
	{
		/// <summary>
		/// Initialize a new instance of FINS udp socket manager
		/// </summary>
		/// <param name="address">ip address of the endpoint</param>
		/// <param name="port">port number of the endpoint </param>
		public FinsSocketManager(string address, int port)
			: base(address, port, SocketType.Dgram, ProtocolType.Udp)
		{
		}

		/// <summary>
		/// Send a message to the client 
		/// The message type supported is byte[]
		/// </summary>
		/// <param name="message">Message to send. The message must be a byte[]</param>
		/// <exception cref="ArgumentException">thrown if the message is not a byte[]</exception>
		/// <exception cref="SocketManagerException">thrown when the sending is not successfull</exception> 
		public override void SendMessageToServer(SocketMessage message)
		{
			// Only byte[] frames are sent as they are; the caller builds the whole binary command,
			// this class adds nothing.
			byte[] sendBytes;
			try
			{
				sendBytes = message.GetMessage<byte[]>();
			}
			catch (InvalidOperationException ex)
			{
				// The type failure is rethrown as an argument error so callers see the message as
				// bad input, not as a broken manager.
				throw new ArgumentException("FinsSocketManager can only send byte[] messages", "message", ex);
			}

			// A false result is treated as a timeout; no partial send is reported to the caller.
			if (!this.SendMessage(sendBytes))
			{
				throw new SocketManagerException("Cannot send message to endpoint. Timeout expired", this.Endpoint);
			}
		}

		/// <summary>
		/// Send a message to the client and receive the response.
		/// The message type supported is byte[]
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException">thrown if the message is not a byte[]</exception>
		/// <exception cref="SocketManagerException">thrown when the receiving or sending are not successfull</exception> 

public override SocketMessage SendMessageAndReceive(SocketMessage message)
		{
			// Same type rule as the one-way send: anything but byte[] is rejected before any bytes
			// go out.
			byte[] sendBytes;
			try
			{
				sendBytes = message.GetMessage<byte[]>();
			}
			catch (InvalidOperationException ex)
			{
				throw new ArgumentException("FinsSocketManager can only send byte[] messages", "message", ex);
			}

			if (!this.SendMessage(sendBytes))
			{
				throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot send message to endpoint {0}:{1}. Timeout expired", this.Endpoint.Address.ToString(), this.Endpoint.Port));
			}

			// Called only after a successful send, so a reply is never read for a request that did
			// not leave.
			if (!this.ReceiveMessage())
			{
				throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot receive message from endpoint {0}:{1}. Timeout expired", this.Endpoint.Address.ToString(), this.Endpoint.Port));
			}

			// The reply is copied into a new array, so the caller keeps it even after the next
			// exchange replaces the last response.
			var responseMessage = new SocketMessage();
			responseMessage.SetMessage(this.LastResponseReceived.ToArray());

			return responseMessage;
		}
	}
}
