namespace Omron.Drives.Comm.SocketManagers
{
	using System;
	using System.Net.Sockets;
	using System.Text;
	using System.Linq;
	/// <summary>
	/// Exchanges text lines with the controller and treats a reply as finished only once the prompt
	/// text appears.
	/// </summary>
	public class TJ1TelnetSocketManager : BaseSocketManager
	{
		/// <summary>
		/// The prompt the controller prints after each reply; MessageCompleted waits for this exact
		/// text, so any change to it means replies never complete and time out.
		/// </summary>
		string endMessageString = "Control char : 0xA\r\n>>";

		/// <summary>
		/// Initialize a new instance of TJ1 telnet socket manager
		/// </summary>
		/// <param name="address">ip address of the endpoint</param>
		/// <param name="port">port number of the endpoint </param>
		public TJ1TelnetSocketManager(string address, int port)
			: base(address, port, SocketType.Stream, ProtocolType.Tcp)
		{
		}

		/// <summary>
		/// Send a message to the client
		/// The message type supported is string
		/// </summary>
		/// <param name="message">Message to send. The message must be a string</param>
		/// <exception cref="ArgumentException">thrown if the message is not a string</exception>
		/// <exception cref="SocketManagerException">thrown when the sending is not successfull</exception> 
		public override void SendMessageToServer(SocketMessage message)
		{
			string sendString;
			try
			{
				sendString = message.GetMessage<string>();
			}
			catch (InvalidOperationException ex)
			{
				throw new ArgumentException("TJ1TelnetSocketManager can only send string messages", "message", ex);
			}

			// A newline is added so the controller runs the command; characters outside ASCII
			// become '?' under this encoding.
			byte[] sendBytes = Encoding.ASCII.GetBytes(sendString + Environment.NewLine);

			if (!this.SendMessage(sendBytes))
			{
				throw new SocketManagerException("Cannot send message to endpoint. Timeout expired", this.Endpoint);
			}
		}
		/// <summary>
		/// Send a message to the client and receive the response.
		/// The message type supported is string
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException">thrown if the message is not a string</exception>
		/// <exception cref="SocketManagerException">thrown when the receiving or sending are not successfull</exception> 
		public override SocketMessage SendMessageAndReceive(SocketMessage message)
		{
			string sendString;
			try
			{
				sendString = message.GetMessage<string>();
			}
			catch (Exception ex)
			{
				// Unlike the one-way send, any exception while reading the payload is turned into
				// an argument error here.
				throw new ArgumentException("TJ1TelnetSocketManager can only send string messages", "message", ex);
			}

			byte[] sendBytes = Encoding.ASCII.GetBytes(sendString + Environment.NewLine);

			if (!this.SendMessage(sendBytes))
			{
				throw new SocketManagerException("Cannot send message to endpoint. Timeout expired", this.Endpoint);
			}

			if (!this.ReceiveMessage())
			{
				throw new SocketManagerException("Cannot receive message from endpoint. Timeout expired", this.Endpoint);

			}

			var responseMessage = new SocketMessage();
			// The whole raw reply, prompt included, is returned as ASCII text.
			responseMessage.SetMessage<string>(Encoding.ASCII.GetString(this.LastResponseReceived.ToArray()));

			return responseMessage;
		}

		/// <summary>
		/// The message is complete when the response contains the end-of-message marker
		/// </summary>
		/// <returns></returns>
		protected override bool MessageCompleted()
		{
			// The whole buffer is decoded again on each check, so the prompt is still found when
			// it is split across two reads.
			return Encoding.ASCII.GetString(this.LastResponseReceived.ToArray()).Contains(this.endMessageString);
		}
	}
}
