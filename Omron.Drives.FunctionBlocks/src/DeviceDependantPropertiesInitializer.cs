/*
 * Supplies device-specific limits and feature flags for the function block editor, chosen by the
 * firmware series name of the given device. Initialize overwrites the field defaults for the
 * series it recognises, and the read-only properties then return those values. Read the properties
 * only after Initialize; before it, or for an unrecognised series, they return the field defaults.
 * Fields are never reset, so a second Initialize call on the same instance keeps any values the
 * first call set and the second does not overwrite.
 */
#region Using Directives
using Omron.Common.DataModel;
using PasswordFormat = Omron.Common.DataModel.PasswordFormat;
using System;
#endregion

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Provide properties that depends on the type of device
    /// </summary>
    public class DeviceDependantPropertiesInitializer
    {
        #region Members
        /// <summary>
        /// Defaults used for any series the switch does not match, for example 0 blocks, 1 task and
        /// no password.
        /// </summary>
        private int maxBlocks = 0;
        private int maxTasks = 1;
        private bool editorSupported = true;
        private bool allowSubroutines = false;
        private bool allowPassword = false;
        private bool allowFixedBlockNumber = false;
        /// <summary>
        /// With no initializer, these fields start at the enum's zero value, 0, null and false.
        /// </summary>
        private PasswordFormat passwordFormat;
        private int maxPasswordLength;
        private char[] passwordReservedChars;
        private char[] passwordReservedPaddingChars;
        private bool allowTransferWithPassword = false;
        private bool isTextEditorSupported;
        private int maximumBytecodeLength;
        #endregion

        #region Public Methods

        public void Initialize(ICADevice device)
        {
            // A null anywhere along this chain throws NullReferenceException before any field
            // changes.
            string seriesName = device.Connection.Firmware.Model.Family.Series;
            // The match is exact and case-sensitive, so "mx2" falls through and keeps the
            // defaults.
            switch (seriesName)
            {
                case "MX2":
                case "3G3MX2":
                case "RX":
                case "3G3RX":
                case "3G3LX":
                    maxBlocks = 1024;
                    maxTasks = 5;
                    allowSubroutines = true;
                    allowPassword = true;
                    passwordFormat = PasswordFormat.Restricted;
                    maxPasswordLength = 8;
                    // The reserved set is null rather than an empty array, so callers must handle
                    // null.
                    passwordReservedChars = null;
                    passwordReservedPaddingChars = new char[] { '0' };
                    allowTransferWithPassword = false;
                    isTextEditorSupported = true;
                    maximumBytecodeLength = 6144;
                    break;
                case "R88D-KT":
                case "R88D-KN":
                    // These series keep 1 task and no subroutines or password, because only these
                    // three fields change.
                    maxBlocks = 32;
                    allowFixedBlockNumber = true;
                    maximumBytecodeLength = 192;
                    break;
                case "V1000":
                    // Only the editor flag changes here; every other value stays at its default.
                    editorSupported = false;
                    break;
            }
        }

        #endregion

        #region Public Properties

        public int MaxBlocks
        {
            get { return maxBlocks; }
        }

        public int MaxTasks
        {
            get { return maxTasks; }
        }

        public bool EditorSupported
        {
            get { return editorSupported; }
        }

        public Boolean IsTextEditorSupported
        {
            get { return isTextEditorSupported; }
        }

        public bool SubroutinesAllowed
        {
            get { return allowSubroutines; }
        }

        public bool FixedBlockNumbersAllowed
        {
            get { return allowFixedBlockNumber; }
        }

        public bool PasswordAllowed
        {
            get { return allowPassword; }
        }

        /// <summary>
        /// Returns the transfer-with-password flag, which is false for every listed series.
        /// </summary>
        public bool TransferAllowed
        {
            get { return allowTransferWithPassword; }
        }

        public PasswordFormat PasswordFormat
        {
            get { return passwordFormat; }
        }

        public int MaxPasswordLength
        {
            get { return maxPasswordLength; }
        }

        public Int32 MaximumBytecodeLength
        {
            get { return maximumBytecodeLength; }
        }

        public char[] PasswordReservedChars
        {
            get { return passwordReservedChars; }
        }

        public char[] PasswordReservedPaddingChars
        {
            get { return passwordReservedPaddingChars; }
        }

        #endregion
    }
}
