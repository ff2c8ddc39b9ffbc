/*
 * Encrypts strings into Base64 text and decrypts such text back, using DES in CBC mode with PKCS7
 * padding. The public Encrypt and Decrypt overloads get one shared, lazily built cipher object
 * through the Key property and pass it to private stream helpers that convert between text and raw
 * cipher bytes. Since the key and IV never change after setup, equal inputs give equal outputs.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace rallario.tur
{
    /// <summary>
    /// Define the Turing class which is used to encript
    /// and decript texts
    /// </summary>
    public class Turing
    {
        /// <summary>
        /// Built on the first Key access and then reused by every later call.
        /// </summary>
        private static DESCryptoServiceProvider _key;

        private static DESCryptoServiceProvider Key
        {
            get
            {
                try
                {
                    if (_key == null)
                    {
                        _key = new DESCryptoServiceProvider();
                        // DES takes an 8-byte key, and ASCII gives one byte per character, so this
                        // eight-character string yields exactly 8 bytes; the IV below works the
                        // same way.
                        byte[] key = ASCIIEncoding.ASCII.GetBytes("KEY_HERE");
                        _key.Padding = PaddingMode.PKCS7;
                        _key.Mode = CipherMode.CBC;
                        _key.Key = key;
                        key = ASCIIEncoding.ASCII.GetBytes("IV__HERE");
                        _key.IV = key;
                    }
                    return _key;
                }
                catch
                {
                    // Clearing the cache means the next access retries setup instead of returning
                    // a half-configured provider.
                    _key = null;
                    throw;
                }
            }
        }

        private static byte[] Encrypt(string plainText, SymmetricAlgorithm key)
        {
            try
            {
                MemoryStream outputStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(outputStream, key.CreateEncryptor(), CryptoStreamMode.Write);
                StreamWriter writer = new StreamWriter(cryptoStream);
                // WriteLine adds a newline that Decrypt's ReadLine strips, so text containing a
                // line break comes back only up to the first break.
                writer.WriteLine(plainText);
                // Closing the writer flushes the final padded block into the memory stream;
                // ToArray still works after that stream is closed.
                writer.Close();
                cryptoStream.Close();
                byte[] output = outputStream.ToArray();
                outputStream.Close();
                return output;
            }
            catch
            {
                throw;
            }
        }

        private static string Decrypt(byte[] cypherText, SymmetricAlgorithm key)
        {
            try
            {
                MemoryStream outputStream = new MemoryStream(cypherText);
                CryptoStream cryptoStream = new CryptoStream(outputStream, key.CreateDecryptor(), CryptoStreamMode.Read);
                StreamReader reader = new StreamReader(cryptoStream);
                string output = reader.ReadLine();
                reader.Close();
                cryptoStream.Close();
                outputStream.Close();
                return output;
            }
            catch
            {
                throw;
            }
        }

        public static string Encrypt(string value)
        {
            try
            {
                // For example, "abc" plus the newline is 4 or 5 bytes, padded to one 8-byte block,
                // which gives 12 Base64 characters.
                return Convert.ToBase64String(Encrypt(value, Key));
            }
            catch
            {
                throw;
            }
        }

        public static string Decrypt(string value)
        {
            try
            {
                return Decrypt(Convert.FromBase64String(value), Key);
            }
            catch
            {
                throw;
            }
        }
    }
}
