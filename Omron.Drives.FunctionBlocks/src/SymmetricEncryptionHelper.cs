using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// Encrypts the texts of a protected program file (unit names and code) so that they can be kept in
    /// XML: AES with a key of the program, the result written as Base64.
    /// </summary>
    public static class SymmetricEncryptionHelper
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("DriveProgramFile");

        private const string Passphrase = "DriveProgrammingEditor";

        public static string Encrypt(string text)
        {
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            using (ICryptoTransform encryptor = algorithm.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string text)
        {
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            using (ICryptoTransform decryptor = algorithm.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(text ?? string.Empty);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            var algorithm = Aes.Create();
            using (var keys = new Rfc2898DeriveBytes(Passphrase, Salt, 1000))
            {
                algorithm.Key = keys.GetBytes(32);
                algorithm.IV = keys.GetBytes(16);
            }

            return algorithm;
        }
    }
}
