using Omron.Common.DataModel;
using System;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Class manages the password policy used in a <see cref="IFunctionCommunicationManager"/>.
    /// </summary>
    /// <remarks>
    /// Don't create instances of this class, they will be provided by the drive.
    /// </remarks>
    public class ProgramPasswordManager : ICAProgramPasswordManager
    {
        private int maxPasswordLength;
        private PasswordFormat passwordFormat;
        private bool passwordAllowed;
        /// <summary>
        /// Set by Change or a successful Validate; Reset clears it.
        /// </summary>
        private bool passwordVerified;
        private bool transferAllowed;
        private string documentPassword;
        private char[] reservedChars;
        private char[] reservedPaddingChars;
        private IFunctionCommunicationManager functionCommunicationManager;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="initializer">Device-dependent initializer.</param>
        /// <param name="manager">The FCommunicationManager which provides the device password and handles communication to the drive.</param>
        public ProgramPasswordManager(DeviceDependantPropertiesInitializer initializer, IFunctionCommunicationManager manager)
        {
            this.passwordAllowed = initializer.PasswordAllowed;
            this.passwordFormat = initializer.PasswordFormat;
            this.maxPasswordLength = initializer.MaxPasswordLength;
            this.reservedChars = initializer.PasswordReservedChars;
            this.reservedPaddingChars = initializer.PasswordReservedPaddingChars;
            this.transferAllowed = initializer.TransferAllowed;
            this.functionCommunicationManager = manager;
            // An empty document password means no password; see HasPasswordInDocument.
            this.documentPassword = string.Empty;
        }

        /// <summary>
        /// Gets the maximum allowed length of a program password.
        /// </summary>
        public int MaxPasswordLength
        {
            get { return maxPasswordLength; }
        }

        /// <summary>
        /// Gets the password format.
        /// </summary>
        public PasswordFormat Format
        {
            get { return passwordFormat; }
        }

        /// <summary>
        /// Gets the value indicating whether the password has been verified or not.
        /// </summary>
        public bool Verified
        {
            get { return passwordVerified; }
        }

        /// <summary>
        /// Gets the value indicating whether password protection is allowed or not.
        /// </summary>
        /// <returns>True if password protection is allowed, false if not.</returns>
        public bool Allowed
        {
            get { return passwordAllowed; }
        }

        /// <summary>
        /// Gets the value indicating whether transfer is allowed or not.
        /// </summary>
        /// <returns>True if transfer, is allowed, false if not.</returns>
        public bool TransferAllowed
        {
            get { return transferAllowed; }
        }

        /// <summary>
        /// Gets the value indicating whether a password exists.
        /// </summary>
        public bool HasPasswordInDocument
        {
            get
            {
                return !string.IsNullOrEmpty(this.documentPassword);
            }
        }

        /// <summary>
        /// Gets the value indicating whether a password exists.
        /// </summary>
        public bool HasPasswordInDevice
        {
            get
            {
                return this.functionCommunicationManager.HasDevicePassword();
            }
        }

        /// <summary>
        /// Gets an array of characters that aren't allowed in the password.
        /// </summary>
        public char[] ReservedChars
        {
            get { return reservedChars; }
        }

        /// <summary>
        /// Gets an array of character that are reserved for padding.
        /// </summary>
        public char[] ReservedPaddingChars
        {
            get { return reservedPaddingChars; }
        }

        /// <summary>
        /// Change password and ask for verification from drive if <paramref name="verified"/> is false.
        /// </summary>
        /// <param name="newPassword">The new password.</param>
        /// <param name="verified">True if password verification should be skipped, false otherwise.</param>
        /// <returns>Returns <see cref="ChangePasswordResult.OK">ChangePasswordResult.OK</see> if the password was successfully changed, otherwise another <see cref="ChangePasswordResult"/> value is returned.</returns>
        public ChangePasswordResult Change(string newPassword, bool verified)
        {
            // A null or empty password passes the rules, so Change can clear the document
            // password.
            ChangePasswordResult result = VerifyPasswordRules(newPassword);
            if (result != ChangePasswordResult.OK)
            {
                return result;
            }

            // The new password is stored only when every rule passes; a failed attempt leaves the
            // old one and its verified state unchanged.
            this.documentPassword = newPassword;
            this.passwordVerified = verified;
            return result;
        }

        /// <summary>
        /// Clear document password and verification state
        /// </summary>
        public void Reset()
        {
            this.documentPassword = string.Empty;
            this.passwordVerified = false;
        }

        /// <summary>
        /// Asks the drive to change password using the function manager.
        /// </summary>
        /// <param name="devicePassword">The password to set in the drive.</param>
        /// <returns>True if the drive has accepted the new password, false otherwise.</returns>
        public bool SetDevicePassword(string devicePassword)
        {
            return this.functionCommunicationManager.SetDevicePassword(devicePassword);
        }

        /// <summary>
        /// Asks the drive to revoke password using the function manager.
        /// </summary>
        /// <param name="devicePassword">The password to remove from the drive.</param>
        /// <returns>True if the drive has accepted the revokation, false otherwise.</returns>
        public bool ClearDevicePassword(string devicePassword)
        {
            return this.functionCommunicationManager.ClearDevicePassword(devicePassword);
        }

        /// <summary>
        /// Validates whether a password matches the one in the document.
        /// </summary>
        /// <param name="password">The  password to check,</param>
        /// <returns>True if validation was successful, false otherwise.</returns>
        public bool Validate(string password)
        {
            // A drive that does not allow passwords never validates, not even an empty input.
            if (!passwordAllowed)
            {
                return false;
            }

            switch (passwordFormat)
            {
                case PasswordFormat.Unknown:
                    return false;

                case PasswordFormat.StringAndByteFormat:
                    // An empty document password matches an empty or null input, which counts as
                    // verified.
                    if (string.IsNullOrEmpty(this.documentPassword) && string.IsNullOrEmpty(password))
                    {
                        this.passwordVerified = true;
                        return true;
                    }

                    // Plain ordinal-style match on the characters; a null input with a non-empty
                    // document password fails here.
                    if (this.documentPassword.Equals(password, StringComparison.InvariantCulture))
                    {
                        this.passwordVerified = true;
                        return true;
                    }

                    // A mismatch does not clear an earlier verified state.
                    break;
            }

            return false;
        }

        /// <summary>
        /// Get the current password.
        /// </summary>
        /// <returns>The password in bytes, null if the password format is unknown.</returns>
        public byte[] GetPassword()
        {
            switch (passwordFormat)
            {
                case PasswordFormat.Unknown:
                    return null;

                case PasswordFormat.StringAndByteFormat:
                    // convert to ASCII
                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    // Characters outside ASCII become '?' here; VerifyPasswordRules rejects only
                    // some of them.
                    return enc.GetBytes(this.documentPassword);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string PasswordAsString
        {
            get
            {
                return documentPassword;
            }
        }

        /// <summary>
        /// Validates a password against the drives password rules.
        /// </summary>
        /// <param name="password">The new password to be changed.</param>
        /// <returns>Any of <see cref="ChangePasswordResult"/> enumeration values</returns>
        public ChangePasswordResult VerifyPasswordRules(string password)
        {
            // An empty password is accepted before the allowed and format checks run.
            if (string.IsNullOrEmpty(password))
            {
                return ChangePasswordResult.OK;
            }

            if (!this.passwordAllowed)
            {
                return ChangePasswordResult.PasswordNotSupported;
            }

            switch (passwordFormat)
            {
                case PasswordFormat.Unknown:
                    return ChangePasswordResult.PasswordNotSupported;

                case PasswordFormat.StringAndByteFormat:
                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    // The length limit is in ASCII bytes, which is one byte per character, e.g.
                    // with a limit of 8 a 9-character password is too long.
                    if (enc.GetByteCount(password) > this.maxPasswordLength)
                    {
                        return ChangePasswordResult.PasswordToLong;
                    }

                    break;
            }

            if (this.reservedChars != null && password.IndexOfAny(this.reservedChars) > -1)
            {
                return ChangePasswordResult.PasswordContainsReservedChars;
            }

            foreach (char c in password.ToCharArray())
            {
                System.Globalization.UnicodeCategory category = System.Char.GetUnicodeCategory(c);
                // Only OtherLetter is rejected; other non-ASCII characters pass this check.
                if (category == System.Globalization.UnicodeCategory.OtherLetter)
                {
                    // E.g. double-wide letter.
                    return ChangePasswordResult.PasswordContainsReservedChars;
                }
            }

            if (this.reservedPaddingChars != null)
            {
                foreach (char c in this.reservedPaddingChars)
                {
                    // Only the last character is checked against the padding set, so padding
                    // characters inside the password are allowed.
                    if (password.EndsWith(c.ToString(), false, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        return ChangePasswordResult.PasswordEndsWithReservedPaddingChars;
                    }
                }
            }

            return ChangePasswordResult.OK;
        }
    }
}
