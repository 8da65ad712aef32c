#region using

using System.Collections.ObjectModel;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Answer of the middleware to one message: its error code and the bytes received.
	/// </summary>
	public class CXServerResponse
	{
		public CXServerResponse(uint errorCode, byte[] dataReceivedFromMessage)
		{
			this.ErrorCode = errorCode;
			this.DataReceivedFromMessage = dataReceivedFromMessage == null ? null : new ReadOnlyCollection<byte>(dataReceivedFromMessage);
		}

		public uint ErrorCode { get; private set; }

		public ReadOnlyCollection<byte> DataReceivedFromMessage { get; private set; }
	}
}
