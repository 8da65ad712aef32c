/*
 * Answers the program password interface with fixed values: access is always allowed, the format
 * is a character access code, the limit is 16 characters, and a space is the reserved and padding
 * character. The only state is the last password given to SetDevicePassword, and Validate compares
 * input against it. Until that call, Validate rejects every input. Change reports success without
 * storing anything, and GetPassword and PasswordAsString hand back no stored value.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Implementation of the program password management
    /// that automatically covers NX drives.
    /// </summary>
    public class AccessCodePasswordManager : ICAProgramPasswordManager
    {

        /// <summary>
        /// Set only by SetDevicePassword. While it is still null, Validate returns false for any
        /// argument.
        /// </summary>
        string password;

        #region ICAProgramPasswordManager Members

        /// <summary>
        /// Always allowed within this class.
        /// </summary>
        public bool Allowed
        {
            get { return true; }
        }

        /// <summary>
        /// Always use character access code format.
        /// </summary>
        public PasswordFormat Format
        {
            get { return PasswordFormat.CharacterAccessCode; }
        }

        public bool HasPasswordInDevice
        {
            get { return true; }
        }

        public bool HasPasswordInDocument
        {
            get { return true; }
        }

        /// <summary>
        /// Always use the maximum of 16 characters.
        /// </summary>
        public int MaxPasswordLength
        {
            get { return 16; }
        }

        public string PasswordAsString
        {
            get { return string.Empty; }
        }

        public char[] ReservedChars
        {
            // A new array is built on each read, so a caller that changes the returned array does
            // not affect later reads.
            get { return new char[] { ' ' }; }
        }

        public char[] ReservedPaddingChars
        {
            get { return new char[] { ' ' }; }
        }

        public bool TransferAllowed
        {
            get { return true; }
        }

        public bool Verified
        {
            get { return true; }
        }
        
        /// <summary>
        /// Leaves the stored password unchanged, so Validate keeps comparing against the value from
        /// SetDevicePassword.
        /// </summary>
        public ChangePasswordResult Change(string newPassword, bool verified)
        {
            return ChangePasswordResult.Success;
        }
        
        public bool ClearDevicePassword(string devicePassword)
        {
            return false;
        }
        
        /// <summary>
        /// Does not clear the stored password; Validate keeps its current result.
        /// </summary>
        public void Reset()
        {
           
        }
        
        public byte[] GetPassword()
        {
            return null;
        }
        
        public bool SetDevicePassword(string devicePassword)
        {
            SymmetricEncryptionHelper.Encrypt(devicePassword);
            password = devicePassword;
            return true;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. For example, after
        /// SetDevicePassword("AB"), Validate("AB") is true and Validate("ab") is false. An empty
        /// stored value matches nothing, not even an empty argument.
        /// </summary>
        public bool Validate(string password)
        {
            if (!string.IsNullOrEmpty(this.password) && this.password.Equals(password, StringComparison.Ordinal))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Any non-zero length is accepted for the access code password.
        /// </summary>
        public ChangePasswordResult VerifyPasswordRules(string password)
        {
            // Length is read directly, so a null argument throws NullReferenceException instead of
            // returning PasswordEmpty.
            if (password.Length == 0)
                return ChangePasswordResult.PasswordEmpty;
            else
                return ChangePasswordResult.Success;
        }

        #endregion
    }
}
