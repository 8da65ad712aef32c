using System;
using System.Text;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Holds a program password in memory under the limits copied from another manager. Operations
    /// on the password stored in the device or the document always throw.
    /// </summary>
    public class DeviceProgramPasswordManager : ICAProgramPasswordManager
    {
        #region Data Members.
        private int maxPasswordLength;
        private PasswordFormat passwordFormat;
        private bool passwordAllowed;
        private bool transferAllowed;
        /// <summary>
        /// <para>Gets device program password.</para>
        /// </summary>
        private string devicePassword;
        private char[] reservedChars;
        private char[] reservedPaddingChars;
        #endregion

        /// <summary>
        /// <para>
        /// Constructor for device password manager
        /// </para>
        /// </summary>
        /// <param name="manager">device password.</param>
        public DeviceProgramPasswordManager(ICAProgramPasswordManager manager)
        {
            // The limits are copied once, when the object is built, so later changes to the source
            // manager are not seen here.
            this.passwordAllowed = manager.Allowed;
            this.passwordFormat = manager.Format;
            this.maxPasswordLength = manager.MaxPasswordLength;
            this.reservedChars = manager.ReservedChars;
            this.reservedPaddingChars = manager.ReservedPaddingChars;
            this.transferAllowed = manager.TransferAllowed;
            // Starts with no password; GetPassword with Ascii format then yields an empty array.
            this.devicePassword = string.Empty;
        }

        #region Properties
        /// <summary>
        /// <para>Gets maximum password length of the device program.</para>
        /// </summary>
        public int MaxPasswordLength { get { return this.maxPasswordLength; } }

        /// <summary>
        /// <para>Gets the format of the device program password.</para>
        /// </summary>
        public PasswordFormat Format { get { return this.passwordFormat; } }

        /// <summary>
        /// <para>Gets a value indicating whether the device program password is verified.</para>
        /// </summary>
        public bool Verified
        {
            get
            {
                // This manager never reports the password as verified.
                return false;
            }
        }

        /// <summary>
        /// <para>Gets a value indicating whether the device program password is allowed.</para>
        /// </summary>
        public bool Allowed { get { return this.passwordAllowed; } }

        /// <summary>
        /// <para>Gets a value indicating whether the device program password is allowed to transfer.</para>
        /// </summary>
        public bool TransferAllowed { get { return this.transferAllowed; } }

        /// <summary>
        /// <para>Gets a value indicating whether the password is in Document.</para>
        /// </summary>
        /// <exception cref="CAException">If the method is not supported by device.</exception>
        public bool HasPasswordInDocument { get { throw new CAException("Operation not allowed"); } }

        /// <summary>
        /// <para>Gets a value indicating whether the password is in device.</para>
        /// </summary>
        /// <exception cref="CAException">If the method is not supported by device.</exception>
        public bool HasPasswordInDevice { get { throw new CAException("Operation not allowed"); } }

        #endregion
        
        /// <summary>
        /// Gets a char array which contains the characters that cannot be part of a password string.
        /// </summary>
        public char[] ReservedChars { get { return this.reservedChars; } }

        /// <summary>
        /// Gets a char array which contains the characters which when used as trailing characters are removed.
        /// </summary>
        public char[] ReservedPaddingChars { get { return this.reservedPaddingChars; } }

        /// <summary>
        /// <para>
        /// Changes device.
        /// </para>
        /// </summary>
        /// <param name="newPassword">New password</param>
        /// <param name="verified">Value indicating whether the password is verified</param>
        /// <returns>Result, if password is not changed.
        /// ChangePasswordResult.Ok, if the password is changed.</returns>
        public ChangePasswordResult Change(string newPassword, bool verified)
        {
            // The new password is stored without passing through VerifyPasswordRules. The result
            // is always Ok, and the verified flag is ignored.
            this.devicePassword = newPassword;
            return ChangePasswordResult.Ok;
        }

        /// <summary>
        /// <para>
        /// Resets the program password it to emptyString.
        /// </para>
        /// </summary>
        public void Reset()
        {
            this.devicePassword = string.Empty;
        }

        /// <summary>
        /// Sets the protection by password in the device.
        /// </summary>
        /// <param name="devicePassword">Current device password.</param>
        /// <returns>Returns true if the protection by password was set.</returns>
        /// <exception cref="CAException">If device password is null or empty, or the operation is not supported by device.</exception>
        public bool SetDevicePassword(string devicePassword)
        {
            throw new CAException("Operation not allowed");
        }

        /// <summary>
        /// Clears the password in the device.
        /// </summary>
        /// <param name="devicePassword">Current device password.</param>
        /// <returns>Returns true if the password was cleared.</returns>
        /// <exception cref="CAException">If device password is null or empty, or the operation is not supported by device.</exception>
        public bool ClearDevicePassword(string devicePassword)
        {
            throw new CAException("Operation not allowed");
        }

        /// <summary>
        /// <para>
        /// Validates program password.
        /// </para>
        /// </summary>
        /// <param name="password">Password</param>
        /// <returns>The result of validation.</returns>
        public bool Validate(string password)
        {
            // Validation always succeeds, and the given password replaces the stored one.
            this.devicePassword = password;
            return true;
        }

        /// <summary>
        /// <para>
        /// Gets the password.
        /// </para>
        /// </summary>
        /// <returns>The device password.</returns>
        public byte[] GetPassword()
        {
            // Bytes are produced only for the Ascii format. Any other format returns null, so
            // callers must handle null.
            switch (this.passwordFormat)
            {
                case PasswordFormat.Undefined:
                    return null;
                case PasswordFormat.Ascii:
                    ASCIIEncoding enc = new ASCIIEncoding();
                    // ASCIIEncoding replaces characters outside 0-127 with '?'. The bytes may
                    // therefore differ from PasswordAsString.
                    return enc.GetBytes(this.devicePassword);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the password as a string.
        /// </summary>
        public string PasswordAsString
        {
            get
            {
                return this.devicePassword;
            }
        }

        /// <summary>
        /// <para>Check the probided password if it violates the device program passwords rules.</para>
        /// </summary>
        /// <param name="password">password to verify</param>
        /// <returns>
        /// ChangePasswordResult.Ok, if the password passed.
        /// ChangePasswordResult.Denied, if the password not passed.
        /// </returns>
        public ChangePasswordResult VerifyPasswordRules(string password)
        {
            // A null or empty password is accepted before any other rule is checked, even when
            // passwords are not allowed; empty means no password.
            if (string.IsNullOrEmpty(password))
            {
                return ChangePasswordResult.Ok;
            }

            // Any password that is not empty is refused if the device does not allow passwords.
            if (!this.passwordAllowed)
            {
                return ChangePasswordResult.Denied;
            }

            // An Undefined format is denied. Any other value besides Ascii skips the length check
            // and continues to the character checks.
            switch (this.passwordFormat)
            {
                case PasswordFormat.Undefined:
                    return ChangePasswordResult.Denied;
                case PasswordFormat.Ascii:
                    ASCIIEncoding enc = new ASCIIEncoding();
                    // The limit applies to the ASCII byte count, which is one byte per char, so
                    // with a maximum of 8, "abcdefghi" (9) is TooLong.
                    if (enc.GetByteCount(password) > this.maxPasswordLength)
                    {
                        return ChangePasswordResult.TooLong;
                    }
                    break;
            }

            // A null reserved set means no characters are forbidden.
            if (this.reservedChars != null && password.IndexOfAny(this.reservedChars) > -1)
            {
                return ChangePasswordResult.ContainsReservedChars;
            }

            if (this.reservedPaddingChars != null)
            {
                foreach (char c in this.reservedPaddingChars)
                {
                    // Only the last character is checked. For example, with the padding set {' '},
                    // "abc " is rejected and " abc" passes. Ignoring case lets a letter in the
                    // padding set match either case.
                    if (password.EndsWith(c.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        return ChangePasswordResult.EndsWithReservedPaddingChars;
                    }
                }
            }

            return ChangePasswordResult.Ok;
        }

    }
}
