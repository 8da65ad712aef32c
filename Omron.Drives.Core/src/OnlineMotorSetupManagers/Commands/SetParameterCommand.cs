namespace Omron.Drives.Core.OnlineMotorSetupManagers.Commands
{
  using System;

  using Omron.Common.DataModel;

  /// <summary>
  /// Will read the given parameter, save the previous value, write the new in the parameter setting a sensible event
  /// so the application is informed about the device change.
  /// </summary>
  public class SetParameterCommand : ParameterCommand, IOnlineSetupCommand
  {
    /// <summary>
    /// Index of the result to assign.
    /// </summary>
    private int resultIndex;

    /// <summary>
    /// Gets the value of the parameter.
    /// </summary>
    private double value;

    /// <summary>
    /// Command to set the value on the parameter.
    /// </summary>
    private ExecuteCalcCommand command;

    /// <summary>
    /// Initializes a new instance of the SetParameterCommand class who sets the parameter.
    /// </summary>
    /// <param name="device">The device owner of the parameter</param>
    /// <param name="parameterCode">The unique parameter code.</param>
    /// <param name="value">Value to be set</param>
    public SetParameterCommand(Device device, string parameterCode, double value)
        : base(device, parameterCode)
    {
      this.value = value;
    }

    /// <summary>
    /// Initializes a new instance of the SetParameterCommand class who sets the parameter to one of the results
    /// of the given ExecuteCalcCommand. It does not check that the given command has been executed previously, so this
    /// must be done externally. The parameter to set is referenced by its code rather than a reference.
    /// </summary>
    /// <param name="device">The device owner of the parameter</param>
    /// <param name="parameterCode">The unique parameter code.</param>
    /// <param name="command">The command to set the parameter</param>
    /// <param name="resultIndex">Index of the result array to use to set the parameter.</param>
    public SetParameterCommand(Device device, string parameterCode, ExecuteCalcCommand command, int resultIndex)
        : base(device, parameterCode)
    {
      this.command = command;
      this.resultIndex = resultIndex;
    }

    /// <summary>
    /// Assign the value specified to the address on the device.
    /// </summary>
    public void Execute()
    {
      // The parameter is read first so that PreviousValue holds the value Undo will write back.
      this.ReadParameter();
      if (this.command != null)
      {
        // A result index that is past the end, or a missing result array, means nothing is written
        // and no error is raised.
        if (this.command.Value != null && this.command.Value.Length > this.resultIndex)
        {
          // Value is assigned as double because low level API works with double precision values.
          this.WriteParameter(this.command.Value[this.resultIndex]);
        }
      }
      else
      {
        this.WriteParameter((double)value);
      }
    }

    /// <summary>
    /// Method for reversing the action using the previous value assigned that is saved when the command is executed.
    /// </summary>
    public void Undo()
    {
      // Undo writes back whatever PreviousValue holds, which is only meaningful after Execute has
      // run.
      this.WriteParameter(this.PreviousValue);
    }
  }
}
