namespace Omron.Drives.Comm.SocketManagers
{
	#region using

	using System;
	using System.Net.Sockets;
	using System.Linq;
	using System.Globalization;

	#endregion

	/// <summary>
	/// Same byte[] contract as the UDP variant but over a stream socket, so a reply may arrive in
	/// several reads.
	/// </summary>
	public class TcpSocketManager : BaseSocketManager
	{
		/// <summary>
		/// Initialize a new instance of Tcp socket manager
		/// </summary>
		/// <param name="host">host name of the endpoint</param>
		/// <param name="port">port number of the endpoint </param>
		public TcpSocketManager(string host, int port)
			: base(host, port, SocketType.Stream, ProtocolType.Tcp)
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
			byte[] sendBytes;
			try
			{
				sendBytes = message.GetMessage<byte[]>();
			}
			catch (InvalidOperationException ex)
			{
				// The text names the UDP class, so the same message comes from both byte[]
				// transports.
				throw new ArgumentException("FinsSocketManager can only send byte[] messages", "message", ex);
			}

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
			byte[] sendBytes;
			try
			{
				sendBytes = message.GetMessage<byte[]>();
			}
			catch (InvalidOperationException ex)
			{
				throw new ArgumentException("FinsSocketManager can only send byte[] messages", "message", ex);
			}

			// Send must succeed before receive is tried; either failure is reported with the
			// endpoint address and port.
			if (!this.SendMessage(sendBytes))
			{
				throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot send message to endpoint {0}:{1}. Timeout expired", this.Endpoint.Address.ToString(), this.Endpoint.Port));
			}

			if (!this.ReceiveMessage())
			{
				throw new SocketManagerException(string.Format(CultureInfo.CurrentCulture, "Cannot receive message from endpoint {0}:{1}. Timeout expired", this.Endpoint.Address.ToString(), this.Endpoint.Port));
			}

			var responseMessage = new SocketMessage();
			// ToArray gives the caller its own copy of the bytes gathered by the last receive.
			responseMessage.SetMessage(this.LastResponseReceived.ToArray());

			return responseMessage;
		}
	}
}
