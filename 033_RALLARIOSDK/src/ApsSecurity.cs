using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Packet security: the CRC of the data part, its alignment to cipher blocks and the AES cipher of
    /// user-encrypted packets and identity signatures.
    /// </summary>
    public static class ApsSecurity
    {
        /// <summary>
        /// AES block length; an aligned data part (CRC included) is a multiple of it.
        /// </summary>
        public const int BLOCK_LENGTH = 16;

        public static Random Random { get; } = new Random();

        /// <summary>
        /// Key and initialization vector derived from a password.
        /// </summary>
        public class KeyAndIV
        {
            public byte[] Key { get; }
            public byte[] IV { get; }

            public KeyAndIV(string password)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(password ?? string.Empty);
                using (SHA256 sha = SHA256.Create())
                    Key = sha.ComputeHash(bytes);
                using (MD5 md5 = MD5.Create())
                    IV = md5.ComputeHash(bytes);
            }
        }

        public static uint Crc(List<byte> bytes)
        {
            return Crc(bytes, 0, bytes.Count);
        }

        /// <summary>
        /// CRC-32 of count bytes from index.
        /// </summary>
        public static uint Crc(List<byte> bytes, int index, int count)
        {
            return new Crc32().ComputeChecksum(bytes.GetRange(index, count).ToArray());
        }

        /// <summary>
        /// Pads the data part with zeros and closes it with the low 16 bits of its CRC (low byte first),
        /// so that its length is a multiple of the cipher block. A part already closed so is left as it is.
        /// </summary>
        public static void AlignDataPart(List<byte> bytes)
        {
            if (bytes.Count >= 2 && bytes.Count % BLOCK_LENGTH == 0
                && (ushort)Crc(bytes, 0, bytes.Count - 2) == (ushort)(bytes[bytes.Count - 2] + (bytes[bytes.Count - 1] << 8)))
            {
                return;
            }
            while ((bytes.Count + 2) % BLOCK_LENGTH != 0)
            {
                bytes.Add(0);
            }
            uint crc = Crc(bytes);
            bytes.Add((byte)crc);
            bytes.Add((byte)(crc >> 8));
        }

        public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aes = CreateAes(key, iv))
            using (ICryptoTransform transform = aes.CreateEncryptor())
                return transform.TransformFinalBlock(data, 0, data.Length);
        }

        public static byte[] Encrypt(byte[] data, KeyAndIV keyAndIV)
        {
            return Encrypt(data, keyAndIV.Key, keyAndIV.IV);
        }

        public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aes = CreateAes(key, iv))
            using (ICryptoTransform transform = aes.CreateDecryptor())
                return transform.TransformFinalBlock(data, 0, data.Length);
        }

        public static byte[] Decrypt(byte[] data, string password)
        {
            KeyAndIV keyAndIV = new KeyAndIV(password);
            return Decrypt(data, keyAndIV.Key, keyAndIV.IV);
        }

        /// <summary>
        /// AES-CBC; a length that is not a block multiple is zero-padded, so one block stays one block.
        /// </summary>
        private static Aes CreateAes(byte[] key, byte[] iv)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.Zeros;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }
    }
}
