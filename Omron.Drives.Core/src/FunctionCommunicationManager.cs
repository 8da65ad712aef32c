/*
 * Every operation reaches the drive through the device's CommManager. It uses either the device's
 * FunctionBlockCode list or the parameters that ParameterHelper finds by role among the device's
 * parameters. Drive-side bytes come from each parameter's DriveValue after a read, and
 * document-side bytes come from CurrentValue. Both are packed by ToBytes. The password methods
 * read the whole program from the drive on every call and write back only the four words that hold
 * the password. Apart from the device, no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Transfers the drive program through the device's CommManager: the program bytecode is held by the
    /// parameters of role FBCODE, which the device keeps apart from its parameters (two bytes each, low byte
    /// first, in parameter order), the run switch by the
    /// FBSTART parameter and the trace by the FBMON parameters. The program password is the eight characters
    /// of the bytecode header at PasswordOffset, "00000000" when there is none.
    /// </summary>
    public class FunctionCommunicationManager : IFunctionCommunicationManager
    {
        /// <summary>
        /// 0xF4 is byte 244, so the password fills bytes 244 to 251, which are code words 122 to
        /// 125.
        /// </summary>
        private const int PasswordOffset = 0xF4;
        private const int PasswordLength = 8;
        /// <summary>
        /// Pads a short password on the right and is trimmed off again when passwords are tested or
        /// compared.
        /// </summary>
        private const char PasswordPadding = '0';

        private readonly Device device;

        public FunctionCommunicationManager(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            this.device = device;
        }

        /// <summary>
        /// Writes 1 to every FBSTART parameter found; with none, nothing is written.
        /// </summary>
        public void Start()
        {
            this.WriteRole(ParameterRoleConstants.FunctionStart, 1);
        }

        public void Stop()
        {
            this.WriteRole(ParameterRoleConstants.FunctionStart, 0);
        }

        public void StartTrace()
        {
            // Each FBMON parameter is handed to the CommManager for monitoring; StopTrace undoes
            // this for the same list.
            this.Role(ParameterRoleConstants.FunctionBlockMonitor).ForEach(p => this.device.CommManager.MonitorParameter(p));
        }

        public void StopTrace()
        {
            this.Role(ParameterRoleConstants.FunctionBlockMonitor).ForEach(p => this.device.CommManager.UnmonitorParameter(p));
        }

        /// <summary>
        /// Reads the program from the drive into the FBCODE parameters; null when the drive has none.
        /// </summary>
        public byte[] Upload()
        {
            // When the drive holds only zeros, code is null, and SetFBBytecode then sets every
            // FBCODE parameter's CurrentValue to 0.
            byte[] code = this.ReadDriveCode();
            this.SetFBBytecode(code);
            return code;
        }

        public void Download(byte[] code)
        {
            this.SetFBBytecode(code);
            // Bytes past twice the parameter count are dropped, and a short array leaves the
            // remaining words 0, so every FBCODE parameter is written.
            this.Code.ForEach(p => this.device.CommManager.WriteParameter(p));
        }

        public ProgramsComparisonResult Compare()
        {
            // A null result on either side counts as empty, so an all-zero drive and an all-zero
            // document compare as identical.
            byte[] drive = this.ReadDriveCode() ?? new byte[0];
            byte[] document = this.GetFBBytecode() ?? new byte[0];
            return drive.SequenceEqual(document) ? ProgramsComparisonResult.Identical : ProgramsComparisonResult.CodeDiffers;
        }

        public bool HasDriveProgram()
        {
            // Counts the FBCODE parameters the device has; the drive itself is not read.
            return this.Code.Count > 0;
        }

        public bool HasDocumentProgram()
        {
            return this.Code.Any(p => p.CurrentValue != 0);
        }

        public bool SupportsRunMonitoring()
        {
            return this.Role(ParameterRoleConstants.FunctionBlockMonitor).Count > 0;
        }

        public bool IsProgramRunning()
        {
            // Only the first FBSTART parameter is read, and any nonzero drive value means running.
            Parameter start = this.Role(ParameterRoleConstants.FunctionStart).FirstOrDefault();
            if (start == null)
            {
                return false;
            }

            this.device.CommManager.ReadParameter(start);
            return start.DriveValue != 0;
        }

        /// <summary>
        /// True when the drive holds programs and its FBCODE parameters take effect only after a power cycle.
        /// </summary>
        public bool NeedsPowerCycleWhenClearingProgram()
        {
            return this.HasDriveProgram() && this.Code.Any(p => p.NeedsRestart);
        }

        public byte[] GetFBBytecode()
        {
            return this.HasDocumentProgram() ? ToBytes(this.Code.Select(p => p.CurrentValue)) : null;
        }

        public void SetFBBytecode(byte[] code)
        {
            List<Parameter> parameters = this.Code;
            for (int i = 0; i < parameters.Count; i++)
            {
                // For code {0x34, 0x12, 0x56} and two parameters, word 0 is 0x34 | 0x12 << 8 =
                // 0x1234 and word 1 is 0x56 with a high byte of 0.
                int low = (code != null && 2 * i < code.Length) ? code[2 * i] : 0;
                int high = (code != null && 2 * i + 1 < code.Length) ? code[2 * i + 1] : 0;
                parameters[i].CurrentValue = low | (high << 8);
            }
        }

        public void RepaintWorkspace(ICAModule module)
        {
            // The positions are shown by the program editor, which repaints on BytecodeUploaded.
        }

        public void RepaintWorkspace(int compilationUnit)
        {
        }

        public bool HasDevicePassword()
        {
            string password = this.ReadDevicePassword();
            // Padding and NUL characters are trimmed from both ends, so a stored "00000000" counts
            // as no password.
            return password != null && password.Trim(PasswordPadding, '\0').Length > 0;
        }

        public bool SetDevicePassword(string devicePassword)
        {
            // Rejects an empty password, one longer than eight characters, or any call while a
            // password is already set; "abc" is written as "abc00000".
            if (string.IsNullOrEmpty(devicePassword) || devicePassword.Length > PasswordLength || this.HasDevicePassword())
            {
                return false;
            }

            return this.WriteDevicePassword(devicePassword.PadRight(PasswordLength, PasswordPadding));
        }

        public bool ClearDevicePassword(string devicePassword)
        {
            string password = this.ReadDevicePassword();
            // Both sides lose their trailing '0' padding, so "abc" matches a stored "abc00000"; a
            // null argument compares as empty.
            if (password == null || password.TrimEnd(PasswordPadding, '\0') != (devicePassword ?? string.Empty).TrimEnd(PasswordPadding))
            {
                return false;
            }

            return this.WriteDevicePassword(new string(PasswordPadding, PasswordLength));
        }

        private List<Parameter> Code
        {
            get { return this.device.FunctionBlockCode; }
        }

        private List<Parameter> Role(string role)
        {
            return ParameterHelper.FindParametersByRole(role, this.device.Parameters.Values);
        }

        private void WriteRole(string role, long value)
        {
            this.Role(role).ForEach(p => this.device.CommManager.WriteParameter(p, value));
        }

        private byte[] ReadDriveCode()
        {
            List<Parameter> parameters = this.Code;
            parameters.ForEach(p => this.device.CommManager.ReadParameter(p));
            // Returns null when every DriveValue is 0; otherwise every word is returned, trailing
            // zeros included.
            return parameters.Any(p => p.DriveValue != 0) ? ToBytes(parameters.Select(p => p.DriveValue)) : null;
        }

        private string ReadDevicePassword()
        {
            byte[] code = this.ReadDriveCode();
            // The code must reach byte 252, that is at least 126 FBCODE parameters, or there is no
            // password.
            return (code == null || code.Length < PasswordOffset + PasswordLength) ? null : Encoding.ASCII.GetString(code, PasswordOffset, PasswordLength);
        }

        private bool WriteDevicePassword(string password)
        {
            byte[] code = this.ReadDriveCode();
            if (code == null || code.Length < PasswordOffset + PasswordLength)
            {
                return false;
            }

            // Patches the freshly read copy; because the offset is even, words 122 to 125 each
            // take two password bytes, low byte first.
            Encoding.ASCII.GetBytes(password, 0, PasswordLength, code, PasswordOffset);
            List<Parameter> parameters = this.Code;
            for (int i = PasswordOffset / 2; i < (PasswordOffset + PasswordLength) / 2; i++)
            {
                this.device.CommManager.WriteParameter(parameters[i], code[2 * i] | (code[2 * i + 1] << 8));
            }

            return true;
        }

        private static byte[] ToBytes(IEnumerable<double> words)
        {
            // Each value is truncated to a long and split into a low and a high byte, so 0x1234
            // gives 0x34, 0x12, and bits above 16 are dropped.
            return words.SelectMany(w => new[] { (byte)((long)w & 0xFF), (byte)(((long)w >> 8) & 0xFF) }).ToArray();
        }
    }
}
