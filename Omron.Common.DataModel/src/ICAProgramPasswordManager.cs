namespace Omron.Common.DataModel
{
    public interface ICAProgramPasswordManager
    {        
        PasswordFormat Format { get; }
        bool HasPasswordInDocument { get; }
        bool HasPasswordInDevice { get; }
        /// <summary>
        /// Reserved characters may not appear in a password, and the padding characters fill it up
        /// to MaxPasswordLength.
        /// </summary>
        char[] ReservedChars { get; }
        char[] ReservedPaddingChars { get; }
        int MaxPasswordLength { get; }
        
        // Allowed: Password is entered (used when writting password on drive or reading)
        bool Allowed { get; }
                
        // Verified: Confirmation of the current password (and current incoming password if exists)
        bool Verified { get; }
        
        bool TransferAllowed { get; }
        string PasswordAsString { get; }

        /// <summary>
        /// verified tells whether the current password was already confirmed.
        /// </summary>
        ChangePasswordResult Change( string newPassword, bool verified );
        void Reset();
		/// <summary>
		/// Setting or clearing on the device needs the current device password and returns false
		/// when refused.
		/// </summary>
		bool SetDevicePassword(string devicePassword);
		bool ClearDevicePassword(string devicePassword);
		bool Validate(string password);
		ChangePasswordResult VerifyPasswordRules(string password);
		/// <summary>
		/// The password as bytes in Format.
		/// </summary>
		byte[] GetPassword();
    }       
}
