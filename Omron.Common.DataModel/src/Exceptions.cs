#region using

using System;
using System.Globalization;
using System.Runtime.Serialization;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Base of the program's own exceptions.
	/// </summary>
	[Serializable]
	public class CAException : Exception
	{
		public CAException()
		{
		}

		public CAException(string message)
			: base(message)
		{
		}

		public CAException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected CAException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Base of the exceptions thrown by the middleware providers; carries the middleware's error
	/// code and the data it received, if any.
	/// </summary>
	[Serializable]
	public class MiddlewareProviderException : CAException
	{
		public MiddlewareProviderException()
		{
		}

		public MiddlewareProviderException(string message)
			: base(message)
		{
		}

		public MiddlewareProviderException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public MiddlewareProviderException(string message, Exception innerException, long errorCode, byte[] dataReceivedFromMiddleware)
			: base(message, innerException)
		{
			this.ErrorCode = errorCode;
			this.DataReceivedFromMiddleware = dataReceivedFromMiddleware;
		}

		protected MiddlewareProviderException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public long ErrorCode { get; private set; }

		public byte[] DataReceivedFromMiddleware { get; private set; }
	}

	/// <summary>
	/// An option board refused a command.
	/// </summary>
	[Serializable]
	public class OptionBoardException : MiddlewareProviderException
	{
		public OptionBoardException(string message)
			: base(message)
		{
		}

		public OptionBoardException(string message, long errorCode)
			: base(message, null, errorCode, null)
		{
		}

		public OptionBoardException(string message, long errorCode, byte[] dataReceivedFromMiddleware)
			: base(message, null, errorCode, dataReceivedFromMiddleware)
		{
		}
	}

	/// <summary>
	/// The middleware reported an error.
	/// </summary>
	[Serializable]
	public class CXServerException : MiddlewareProviderException
	{
		public CXServerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public CXServerException(string message, long errorCode)
			: base(message, null, errorCode, null)
		{
		}

		public CXServerException(string message, long errorCode, byte[] dataReceivedFromMiddleware)
			: base(message, null, errorCode, dataReceivedFromMiddleware)
		{
		}
	}

	/// <summary>
	/// The NEX service reported an error.
	/// </summary>
	[Serializable]
	public class NexException : MiddlewareProviderException
	{
		public NexException(string message)
			: base(message)
		{
		}

		public NexException(string message, long errorCode)
			: base(message, null, errorCode, null)
		{
		}
	}

	/// <summary>
	/// A direct (USB or serial) connection failed.
	/// </summary>
	[Serializable]
	public class DirectException : MiddlewareProviderException
	{
		public DirectException(string message)
			: base(message)
		{
		}

		public DirectException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A reply was shorter or longer than the command expects.
	/// </summary>
	[Serializable]
	public class InvalidReplyLengthException : MiddlewareProviderException
	{
		public InvalidReplyLengthException(string message, byte[] dataReceived)
			: base(message, null, 0, dataReceived)
		{
		}
	}

	/// <summary>
	/// The connection to the device could not be made or was lost.
	/// </summary>
	[Serializable]
	public class ConnectionErrorException : CAException
	{
		public ConnectionErrorException(string message)
			: base(message)
		{
		}

		public ConnectionErrorException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// No device answered at the address.
	/// </summary>
	[Serializable]
	public class DriveNotFoundException : CAException
	{
		public DriveNotFoundException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The device is in a state that does not allow the command.
	/// </summary>
	[Serializable]
	public class DeviceStateException : CAException
	{
		public DeviceStateException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// An online motor setup step failed.
	/// </summary>
	[Serializable]
	public class OnlineMotorSetupException : CAException
	{
		public OnlineMotorSetupException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The device answered with an alarm.
	/// </summary>
	[Serializable]
	public class AlarmDetectedException : CAException
	{
		public AlarmDetectedException(string message)
			: base(message)
		{
			this.AlarmType = AlarmType.Alarm;
		}

		public AlarmType AlarmType { get; private set; }
	}

	/// <summary>
	/// The connected device or the file is of another model or family than expected.
	/// </summary>
	[Serializable]
	public class WrongDeviceModelException : CAException
	{
		public WrongDeviceModelException(string message)
			: base(message)
		{
		}

		public WrongDeviceModelException(string family, string firmware, string motorName, string motorNumber)
			: base(string.Format(CultureInfo.CurrentCulture, "The connected device {0} (firmware {1}{2}) is not the expected model.", family, firmware,
				string.IsNullOrEmpty(motorName) ? string.Empty : string.Format(CultureInfo.CurrentCulture, ", motor {0} {1}", motorName, motorNumber)))
		{
			this.Family = family;
		}

		/// <summary>
		/// Family of the device or file that did not match.
		/// </summary>
		public string Family { get; set; }
	}

	/// <summary>
	/// A comparison was asked between a document and a drive in different modes.
	/// </summary>
	[Serializable]
	public class WrongComparisonModeException : CAException
	{
		public WrongComparisonModeException(string message)
			: base(message)
		{
		}
	}
}
