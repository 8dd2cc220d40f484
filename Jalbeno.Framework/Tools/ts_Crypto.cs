using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Reversible encoding of passwords that are stored in the database (e.g. the FTP password of
    /// an export profile): AES with a key fixed in the program, written as Base64. It keeps the
    /// value from being read at a glance; it is no protection against anyone holding the program.
    /// </summary>
    public static class ts_Crypto
    {
        private static readonly byte[] s_salt = Encoding.ASCII.GetBytes("Jalbeno.ts_Crypto");

        /// <summary>Encodes a text; null or empty gives an empty string.</summary>
        public static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            using (Aes aes = CreateAes())
            using (var output = new MemoryStream())
            {
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>Decodes a text made by <see cref="Encrypt"/>; null or empty gives an empty string.</summary>
        public static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            using (Aes aes = CreateAes())
            using (var input = new MemoryStream(Convert.FromBase64String(text)))
            using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (var reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes("ts_Crypto", s_salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
            }
            return aes;
        }
    }
}
