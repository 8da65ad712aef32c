/*
 * Turns a command code and its arguments into one line of ASCII text for a Telnet console. The
 * constructor stores both, then CreateTelnetCommand validates and parses the arguments into
 * integer fields, formats the line and encodes it with Environment.NewLine appended. The bytes do
 * not change after that. CommandText holds the line without the terminator.
 */
using System;
using System.Text;
using Omron.Drives.Comm.Protocols;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Omron.Drives.Comm.Protocols
{
    #region TelnetCommand Class

    public class TelnetCommand : IBaseCommand
    {
        /// <summary>
        /// Second argument of mechatrolink(): 20 for the running state and 21 for commissioning.
        /// </summary>
        private const int MLIIValueForRunState = 20;
        private const int MLIIValueForCommisioningState = 21;
        private byte[] commandData;
        private object[] arguments;
        private TelnetCommandCode commandCode;
        /// <summary>
        /// Parsed argument fields, filled by ValidateParameters before the text is formatted. Codes
        /// that take no arguments leave them at 0.
        /// </summary>
        private int rotatoryParameter;
        private int masterNumberParameter;
        private int slaveNumberParameter;

        public TelnetCommand(TelnetCommandCode commandCode, params object[] commandArguments)
        {
            this.commandCode = commandCode;
            this.arguments = commandArguments;
            this.CreateTelnetCommand();
        }

        /// <summary>
        /// Passing null binds to the params array itself, so arguments is null and any code that
        /// needs arguments throws ArgumentException.
        /// </summary>
        public TelnetCommand(TelnetCommandCode commandCode)
            : this(commandCode, null)
        {
        }

        public int CommandCode
        {
            get { return (int)this.commandCode; }
        }

        public ReadOnlyCollection<byte> CommandData
        {
            get
            {
                if (this.commandData == null)
                {
                    return null;
                }
                return new ReadOnlyCollection<byte>(this.commandData);
            }
        }

        public ProtocolType ProtocolType
        {
            get { return ProtocolType.Telnet; }
        }

        /// <summary>
        /// Assigning this later does not re-encode CommandData, which keeps the bytes built in the
        /// constructor.
        /// </summary>
        public string CommandText { get; set; }

        private void CreateTelnetCommand()
        {
            // Validation must run first, because it fills masterNumberParameter,
            // slaveNumberParameter and rotatoryParameter, which the formats below use.
            this.ValidateParameters();
            StringBuilder command = new StringBuilder();
            switch (this.commandCode)
            {
                case TelnetCommandCode.SetDeviceStateCommissioningMLII:
                    {
                        // Example: arguments (0, 3) give "mechatrolink(0,21,3)" here and
                        // "mechatrolink(0,20,3)" for the running state. SetBase 2 gives "base(2)",
                        // and GetDriveInputsMLII 1 gives "print drive_inputs axis(1)".
                        command.AppendFormat(CultureInfo.CurrentCulture, "mechatrolink({0},{1},{2})", this.masterNumberParameter, MLIIValueForCommisioningState, this.slaveNumberParameter);
                        break;
                    }
                case TelnetCommandCode.SetDeviceStateRunningMLII:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "mechatrolink({0},{1},{2})", this.masterNumberParameter, MLIIValueForRunState, this.slaveNumberParameter);
                        break;
                    }
                case TelnetCommandCode.SetBase:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "base({0})", this.rotatoryParameter);
                        break;
                    }
                case TelnetCommandCode.DriveReset:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "drive_reset");
                        break;
                    }
                case TelnetCommandCode.DriveClear:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "drive_clear");
                        break;
                    }

                case TelnetCommandCode.GetDriveInputsMLII:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "print drive_inputs axis({0})", this.rotatoryParameter);
                        break;
                    }
                case TelnetCommandCode.GetDriveStatusMLII:
                    {
                        command.AppendFormat(CultureInfo.CurrentCulture, "print drive_status axis({0})", this.rotatoryParameter);
                        break;
                    }
            }
            // A code value with no case yields empty text, so the bytes are only the newline.
            // Environment.NewLine is "\r\n" on Windows and "\n" elsewhere.
            this.CommandText = command.ToString();
            this.commandData = Encoding.ASCII.GetBytes(this.CommandText + Environment.NewLine);
        }

        /// <summary>
        /// Arguments are read through ToString and int.TryParse with the current culture, so the
        /// int 3 and the string "3" pass but "3.5" fails. A null element throws
        /// NullReferenceException rather than ArgumentException. Arguments past the needed count
        /// are ignored.
        /// </summary>
        private void ValidateParameters()
        {
            switch (this.commandCode)
            {
                case TelnetCommandCode.SetDeviceStateCommissioningMLII:
                case TelnetCommandCode.SetDeviceStateRunningMLII:
                    {
                        if (this.arguments == null || this.arguments.Length < 2 || !int.TryParse(this.arguments[0].ToString(), out this.masterNumberParameter) || !int.TryParse(this.arguments[1].ToString(), out this.slaveNumberParameter))
                        {
                            // The message names the code through ToString. Because several names
                            // share each value, it may show an alias such as ChangeToStop instead
                            // of SetDeviceStateCommissioningMLII.
                            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Two integer parameters must be provided to the TelnetCommand class to send the {0} command", this.commandCode.ToString()));
                        }
                        break;
                    }
                case TelnetCommandCode.GetDriveInputsMLII:
                case TelnetCommandCode.GetDriveStatusMLII:
                case TelnetCommandCode.SetBase:
                    {
                        if (this.arguments == null || this.arguments.Length < 1 || !int.TryParse(this.arguments[0].ToString(), out this.rotatoryParameter))
                        {
                            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "An integer parameter must be provided to the TelnetCommand class to send the {0} command", this.commandCode.ToString()));
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Value 2 is not assigned. The later names alias the first seven, so ChangeToStop and
    /// Device_Reserve, for example, both build the commissioning command.
    /// </summary>
    public enum TelnetCommandCode
    {
        SetDeviceStateCommissioningMLII = 0,
        SetDeviceStateRunningMLII = 1,
        GetDriveInputsMLII = 3,
        GetDriveStatusMLII = 4,
        SetBase = 5,
        DriveReset = 6,
        DriveClear = 7,
        // Names the providers use for the commands above.
        ChangeToRun = SetDeviceStateRunningMLII,
        ChangeToStop = SetDeviceStateCommissioningMLII,
        Device_Release = SetDeviceStateRunningMLII,
        Device_Reserve = SetDeviceStateCommissioningMLII,
        DriveInputs = GetDriveInputsMLII,
        Drive_Inputs = GetDriveInputsMLII,
        DriveStatus = GetDriveStatusMLII,
        Device_Status = GetDriveStatusMLII,
        Drive_Setup = SetBase,
        PowerCycle = SetBase,
        Power_Cycle = DriveReset,
        ConfirmPowerCycle = DriveReset,
        Soft_Reset = DriveClear,
        DriveRun = DriveClear
    }
    #endregion
}
