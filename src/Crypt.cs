using System;
using System.Security.Cryptography;
using System.Text;

namespace SmartRezultate.common
{
    /// <summary>
    /// Encrypts the lines of settings.ini: AES with a key and IV derived from a fixed passphrase,
    /// so the same text always gives the same Base64 line.
    /// </summary>
    public static class Crypt
    {
        const string passPhrase = "SmartRezultate.settings";
        static readonly byte[] salt = Encoding.UTF8.GetBytes("SmartRezultate.common");

        public static string Encrypt(string plainText)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(passPhrase, salt, 1000))
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(keyBytes.GetBytes(32), keyBytes.GetBytes(16)))
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }
    }
}
