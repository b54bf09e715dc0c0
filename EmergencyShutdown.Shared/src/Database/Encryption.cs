using System;
using System.Security.Cryptography;
using System.Text;

namespace EmergencyShutdown.Shared.Database
{
    /// <summary>
    /// Reversible encryption of the texts stored in the database (passwords, license).
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("EmergencyShutdown.Shared.DbKey32");
        private static readonly byte[] Iv = Encoding.UTF8.GetBytes("EmergencyShutdwn");

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }

            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, Iv))
            {
                var bytes = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }

            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, Iv))
            {
                var bytes = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
