#region using

using System;
using System.Collections.Generic;

#endregion

namespace Omron.Common.DataModel
{
	/// <summary>
	/// Carries the new state of a wizard, trace or tuning manager.
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
		public StateChangedEventArgs()
		{
		}

		public StateChangedEventArgs(StateType state, string message)
		{
			this.State = state;
			this.Message = message;
		}

		public StateType State { get; set; }

		public string Message { get; set; }
	}

	/// <summary>
	/// Carries the parameters whose values changed.
	/// </summary>
	public class ParameterChangedEventArgs : EventArgs
	{
		public ParameterChangedEventArgs(ICollection<ICAParameter> parameters)
		{
			this.Parameters = parameters;
		}

		public ICollection<ICAParameter> Parameters { get; private set; }

		public string Message { get; set; }
	}

	/// <summary>
	/// Carries the new state of the motor.
	/// </summary>
	public class MotorStateChangedEventArgs : EventArgs
	{
		public MotorState State { get; set; }

		public string Message { get; set; }
	}

	/// <summary>
	/// Carries the exception of a failed communication.
	/// </summary>
	public class CommunicationErrorEventArgs : EventArgs
	{
		public CommunicationErrorEventArgs(Exception exception)
		{
			this.Exception = exception;
		}

		public Exception Exception { get; private set; }
	}

	/// <summary>
	/// Carries the row of the compilation result the user picked.
	/// </summary>
	public class CompilationResultSelectedEventArgs : EventArgs
	{
		public int RowIndex { get; set; }
	}

	/// <summary>
	/// Carries how an online motor setup ended.
	/// </summary>
	public class OnlineMotorSetupFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// Ways an online motor setup ends.
		/// </summary>
		public enum FinishReason
		{
			Completed,
			FinishedSuccessfully,
			Canceled,
			UserCancel,
			Error,
			AbnormalFinished
		}

		public OnlineMotorSetupFinishedEventArgs(FinishReason result, string message)
		{
			this.Result = result;
			this.Message = message;
		}

		public FinishReason Result { get; private set; }

		public string Message { get; private set; }
	}

	/// <summary>
	/// Carries the parameters of a bulk upload or reset and the action taken.
	/// </summary>
	public class BulkActionEventArgs : EventArgs
	{
		public BulkActionEventArgs(ICollection<ICAParameter> parameters, ParameterAction action)
		{
			this.Parameters = parameters;
			this.Action = action;
		}

		public ICollection<ICAParameter> Parameters { get; private set; }

		public ParameterAction Action { get; private set; }
	}

	/// <summary>
	/// Carries the progress of a task, in percent.
	/// </summary>
	public class TaskProgressChangedEventArgs : EventArgs
	{
		public TaskProgressChangedEventArgs(int progress)
		{
			this.Progress = progress;
		}

		public int Progress { get; private set; }
	}

	/// <summary>
	/// Carries the module whose bytecode was uploaded from the drive.
	/// </summary>
	public class BytecodeUploadedEventArgs : EventArgs
	{
		public BytecodeUploadedEventArgs(ICAModule module)
		{
			this.Module = module;
		}

		public ICAModule Module { get; private set; }
	}

	/// <summary>
	/// Raised before the drive program is serialized or deserialized; handlers may replace the
	/// editor data or cancel.
	/// </summary>
	public class DriveProgramSerializingEventArgs : EventArgs
	{
		public DriveProgramSerializingEventArgs(DriveProgramSerializeOperation operation, DriveProgramSerializeOrigin origin, string editorSerializedData)
		{
			this.Operation = operation;
			this.Origin = origin;
			this.EditorSerializedData = editorSerializedData;
		}

		public DriveProgramSerializeOperation Operation { get; private set; }

		public DriveProgramSerializeOrigin Origin { get; private set; }

		public string EditorSerializedData { get; set; }

		public bool Cancelled { get; set; }
	}
}
