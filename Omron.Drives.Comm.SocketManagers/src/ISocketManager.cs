namespace Omron.Drives.Comm.SocketManagers
{
	#region using

	using System;

	#endregion

	/// <summary>
	/// Common contract for all transports; each one accepts only its own payload type and throws
	/// ArgumentException for any other.
	/// </summary>
	public interface ISocketManager : IDisposable
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets Timeout to wait for a socket operation before timing out
		/// </summary>
		int Timeout { get; set; }

		/// <summary>
		/// Gets a value indicating whether the socket is connected
		/// </summary>
		bool IsConnected { get; }

		#endregion

		/// <summary>
		/// Initialize a new instance of the socket with the configured parameters
		/// </summary>
		/// <exception cref="SocketManagerException">Exception thrown when something wrong happens</exception>
		bool Connect();

		/// <summary>
		/// Send a message to the client 
		/// </summary>
		/// <param name="message">Message to send.</param>
		/// <exception cref="ArgumentException">thrown if the message type is not supported</exception>
		/// <exception cref="SocketManagerException">thrown when the sending is not successfull</exception> 
		void SendMessageToServer(SocketMessage message);

		/// <summary>
		/// Send a message to the client and receive the response
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException">thrown if the message type is not supported</exception>
		/// <exception cref="SocketManagerException">thrown when the sending is not successfull</exception> 
		SocketMessage SendMessageAndReceive(SocketMessage message);

		/// <summary>
		/// Disconnect the socket
		/// </summary>
		void Disconnect();
	}
}
