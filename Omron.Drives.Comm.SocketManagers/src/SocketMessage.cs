/*
 * Carries one message of any type, which the socket managers read back as byte[] or string.
 */
namespace Omron.Drives.Comm.SocketManagers
{
	#region using

	using System;

	#endregion

	public class SocketMessage
	{
		private object message;

		public void SetMessage<T>(T message)
		{
			this.message = message;
		}

		public T GetMessage<T>()
		{
			// A null message never passes this check, so reading before any SetMessage call
			// throws.
			if (!(this.message is T))
			{
				throw new InvalidOperationException("The type of the message is incorrect");
			}

			return (T)this.message;
		}
	}
}
