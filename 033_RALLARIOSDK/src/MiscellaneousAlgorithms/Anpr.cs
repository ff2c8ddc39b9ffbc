/*
 * Derives a three-byte code from a plate string: the text is upper-cased and passed through
 * RemoveNonLettersOrDigits, its ASCII bytes are hashed with SHA-1, and the last three of the
 * twenty hash bytes are returned either raw or as text.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Security.Cryptography;
using System.Text;

namespace RALLARIO.SDK.MiscellaneousAlgorithms
{
    public static class Anpr
    {
        public static byte[] ComputeSha1Hash(string value)
        {
#pragma warning disable SYSLIB0021
            var sha = new SHA1CryptoServiceProvider();
#pragma warning restore SYSLIB0021
            return sha.ComputeHash(Encoding.ASCII.GetBytes(value));
        }
        public static byte[] ToWiegand24Bytes(string value)
        {
            var cleanedAnpr = value.ToUpper().RemoveNonLettersOrDigits();
            var sha1Bytes = ComputeSha1Hash(cleanedAnpr);
            return new byte[] { sha1Bytes[sha1Bytes.Length - 3], sha1Bytes[sha1Bytes.Length - 2], sha1Bytes[sha1Bytes.Length - 1] };
        }
        public static string ToWiegand24String(string value)
        {
            var bytes = ToWiegand24Bytes(value);
            // Each byte gives two uppercase hex digits, first byte first, so the string is always
            // six characters long.
            return bytes[0].ToString("X2") + bytes[1].ToString("X2") + bytes[2].ToString("X2");
        }

    }
}
