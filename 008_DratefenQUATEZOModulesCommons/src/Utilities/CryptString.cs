using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Encrypts text under a key text (AES, the key derived from the key text); the result is
    /// Base64 and decrypts only under the same key text.
    /// </summary>
    public class CryptString
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("QUATEZO.CryptString");

        public string Encrypt(string value, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string Decrypt(string value, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key ?? string.Empty, Salt, 1000))
            {
                Aes aes = Aes.Create();
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                return aes;
            }
        }
    }

    /// <summary>
    /// Encrypts the text that the user store keeps, such as the customer id, under the
    /// application's own key text.
    /// </summary>
    public static class SimpleCryptString
    {
        private const string StoreKey = "QUATEZO.UserStore";

        public static string Encrypt(string value)
        {
            return new CryptString().Encrypt(value, StoreKey);
        }

        public static string Decrypt(string value)
        {
            return new CryptString().Decrypt(value, StoreKey);
        }
    }
}
