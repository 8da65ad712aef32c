using System.Security.Cryptography;
using System.Text;

namespace Omron.Drives
{
    /// <summary>
    /// Class containing all the logic needed to hash and validate the Password.
    /// </summary>
    public class PasswordHelper
    {
        private HashAlgorithm hashAlgorithm = new MD5CryptoServiceProvider();

         /// <summary>
        /// Gets the Hash Algorithm to be used to hash the Password.
        /// </summary>
        /// <value>
        /// The Hash Algorithm to be used.
        /// </value>
        public HashAlgorithm HashAlgorithm
        {
            get { return this.hashAlgorithm; }
        }

        /// <summary>
        /// Hash the password.
        /// </summary>
        /// <param name="plainPwd">Password to Hash.</param>
        /// <returns>The Hashed password.</returns>
        public string HashPassword(string plainPwd)
        {
            // Empty input hashes to empty, so validating an empty password against an empty hash
            // returns true.
            if (plainPwd == string.Empty)
            {
                return string.Empty;
            }
            // Encoding.Default depends on the platform and code page, so non-ASCII passwords can
            // hash differently between machines.
            byte[] pwdBytes = this.hashAlgorithm.ComputeHash(Encoding.Default.GetBytes(plainPwd));
            StringBuilder hashedPwdStringBuilder = new StringBuilder();
            foreach (byte b in pwdBytes)
            {
                // Two hex digits per byte, so a 16-byte MD5 digest gives 32 characters.
                hashedPwdStringBuilder.Append(b.ToString("x2").ToLower());
            }

            return hashedPwdStringBuilder.ToString();
        }

        /// <summary>
        /// Validate a hashed password with its plain representation.
        /// </summary>
        /// <param name="plainPwd">Plain password.</param>
        /// <param name="hashedPwd">Hashed password.</param>
        /// <returns><c>true</c> if the password is valid, <c>false</c> otherwise.</returns>
        public bool Validate(string plainPwd, string hashedPwd)
        {
            // Exact, case-sensitive compare against the lowercase hex form.
            return hashedPwd == this.HashPassword(plainPwd);
        }
    }
}
