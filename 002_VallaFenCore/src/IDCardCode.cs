using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace VallaFen.Core
{
    /// <summary>
    /// Eight-byte card code stored least significant byte first. The text form shows the bytes in
    /// reverse, most significant first.
    /// </summary>
    public class IDCardCode : IComparer, IComparable
    {
        private byte[] _code = new byte[8];

        public IDCardCode()
        {
        }

        /// <summary>
        /// Vytvori kod karty ze zadaneho kodu (uvedeno jako retezec hexa cisel)
        /// </summary>
        /// <param name="cardCodeString">retezec, ktery reprezentuje kod karty</param>
        public IDCardCode(string cardCodeString)
        {
            _code = ByteArrayFromString(cardCodeString);
        }

        /// <summary>
        /// Vytvori kod karty ze zadaneho UIDu
        /// </summary>
        /// <param name="uid">UID karty</param>
        public IDCardCode(UInt64 uid)
        {
            // X16 always yields 16 digits, so all eight bytes are filled, lowest byte first.
            _code = ByteArrayFromString(uid.ToString("X16"));
        }

        /// <summary>
        /// Vytvori kod karty ze zadaneho pole
        /// </summary>
        /// <param name="code">kod v poli</param>
        public IDCardCode(byte[] code)
        {
            // A shorter array leaves the remaining bytes zero. A longer one throws once the ninth
            // byte is reached.
            for (int i = 0; i < code.Length; i++)
            {
                if (i > 7)
                    throw new Exception(String.Format(rsErrorLenghtCode, code.Length));

                _code[i] = code[i];
            }
        }

        /// <summary>
        /// Vytvori kod karty ze zadaneho pole
        /// </summary>
        /// <param name="code">kod v poli</param>
        /// <param name="startIndex">index v poli, od ktereho se ma cist</param>
        public IDCardCode(byte[] code, int startIndex)
        {
            // Copies exactly eight bytes from startIndex. If fewer remain, the array indexer
            // throws IndexOutOfRangeException.
            for (int i = startIndex; i < startIndex + 8; i++)
            {
                if (i - startIndex > 7)
                    throw new Exception(String.Format(rsErrorLenghtCode, code.Length));

                _code[i - startIndex] = code[i];
            }
        }

        /// <summary>
        /// Vraci UID karty, ktere je ulozeno v tride CardCode - jde jen o de-ser. stringu
        /// </summary>
        public UInt64 Uid
        {
            get
            {
                UInt64 uid = 0;
                for (int i = 0; i < _code.Length; ++i)
                {
                    // Byte 0 is the least significant, so a code whose byte 0 is 1 and whose other
                    // bytes are 0 gives Uid 1.
                    uid += ((UInt64)_code[i]) << (i * 8);
                }
                return uid;
            }
        }

        /// <summary>
        /// Textova reprezentace aktualne zvoleneho kodu
        /// </summary>
        public override string ToString()
        {
            string cardCodeString = "";
            foreach (byte codePart in _code)
                cardCodeString = codePart.ToString("X2") + cardCodeString;
            return cardCodeString;
        }

        /// <summary>
        /// Bajt kodu karty na zadanem indexu
        /// </summary>
        public byte this[int Index]
        {
            get
            {
                return _code[Index];
            }
            set
            {
                _code[Index] = value;
            }
        }

        /// <summary>
        /// Prevede string hexa kodu karty na reprezentaci v kodu v poli
        /// </summary>
        private static byte[] ByteArrayFromString(string cardCodeString)
        {
            // Walks from the last character, pairing digits. A single leftover character at the
            // front forms its own byte. "ABC" gives code[0]=0xBC and code[1]=0x0A. An empty string
            // gives all zeros. More than 16 digits overruns the array, and a non-hex character
            // makes Byte.Parse throw.
            byte[] code = new byte[8];
            int j = 0;
            int i = 7;
            string b = "";
            for (int l = cardCodeString.Length - 1; l >= 0; l--)
            {
                j++;
                b = cardCodeString[l].ToString() + b;
                j %= 2;
                if ((j == 0) || (l == 0))
                {
                    code[7 - i] = Byte.Parse(b, NumberStyles.HexNumber);
                    b = "";
                    i--;
                }
            }
            return code;
        }

        /// <summary>
        /// Vrati instanci tridy CardCode z retezce
        /// </summary>
        /// <param name="cardCodeString">retezec (hex) kodu karty</param>
        /// <returns>reprezentaci kodu v tride CardCode</returns>
        public static IDCardCode FromString(string cardCodeString)
        {
            return new IDCardCode(cardCodeString);
        }

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // x must be an IDCardCode, otherwise a NullReferenceException follows.
            return (x as IDCardCode).CompareTo(y);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares to objects of IDCard class.
        /// Returns "0" if both cards are the same in terms of their codes. If not, either -1 or 1 is returned.
        /// </summary>
        /// <param name="obj">IDCard code with which the parameter will be compared to.</param>
        /// <returns>"0" if both cards are the same in terms of their codes. If not, either -1 or 1 is returned.</returns>
        public int CompareTo(object obj)
        {
            // Compares from byte 0, the least significant byte, so the ordering differs from the
            // numeric order of Uid. obj must be an IDCardCode.
            for (int i = 0; i < 8; i++)
            {
                if (this[i] > (obj as IDCardCode)[i])
                {
                    return 1;
                }
                if (this[i] < (obj as IDCardCode)[i])
                {
                    return -1;
                }
            }
            return 0;
        }

        #endregion

        public byte[] ToByteArray()
        {
            byte[] code = new byte[8];
            for (int i = 0; i < code.Length; i++)
                code[i] = this[i];
            return code;
        }

        /// <summary>
        /// Accepts 1 to 16 characters, each a digit or a hex letter of either case.
        /// </summary>
        public static bool IsCardCode(string text)
        {
            if ((text.Length > 16) || (text.Length < 1))
                return false;
            for (int i = 0; i < text.Length; i++)
                if (!Char.IsNumber(text, i))
                    if ((text[i] != 'A') &&
                        (text[i] != 'B') && (text[i] != 'C') && (text[i] != 'D') &&
                        (text[i] != 'E') && (text[i] != 'F') &&
                        (text[i] != 'a') &&
                        (text[i] != 'b') && (text[i] != 'c') && (text[i] != 'd') &&
                        (text[i] != 'e') && (text[i] != 'f'))
                        return false;
            return true;
        }

        /// <summary>
        /// True for the all-zero code a default constructor produces.
        /// </summary>
        public bool IsNull()
        {
            for (int i = 0; i < _code.Length; i++)
                if (_code[i] != 0)
                    return false;

            return true;
        }

        public static IDCardCode Parse(string value)
        {
            return new IDCardCode(value);
        }

        public static string rsErrorLenghtCode = "Neplatná délka kódu karty ({0}B).";
    }
}
