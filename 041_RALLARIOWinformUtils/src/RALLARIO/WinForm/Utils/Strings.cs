/*
 * Provides small text helpers for WinForms code: quoting a value as a CSV field, measuring how
 * large a string renders in a given font, and replacing a fixed set of characters with HTML named
 * entities. The two public methods are static and independent, sharing no state. The entity
 * encoder is a private instance method, so it can only be reached from inside the class through an
 * instance.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Linq;
using System.Resources;
using System.Drawing;
using Microsoft.Win32;
using System.Management;
using System.Net.Mail;
using System.Security.Cryptography;
using RALLARIO.Winform.Translations;
 
namespace RALLARIO.WinForm.Utils
{
    public class Strings
    {
        /// <summary>
        /// The separator is matched as a whole string, so a multi-character separator such as "; "
        /// triggers quoting only when that exact sequence appears in the value.
        /// </summary>
        public static string AdjustCSV(string value, string separator, bool alwaysEncloseWithQuotes)
        {
            // Quotes are added only when the value contains the separator, a quote or a line break,
            // or the caller forces them; embedded quotes are doubled inside, so a"b becomes "a""b".
            // A null value or separator throws here.
            if (value.Contains(separator) || value.Contains("\"") || value.Contains("\r") || value.Contains("\n") || alwaysEncloseWithQuotes)
                return '\"' + value.Replace("\"", "\"\"") + '\"';
            else
                return value;
        }
        /// <summary>
        /// Both the bitmap and its Graphics are disposed when the using blocks end, after the size
        /// has been computed and returned.
        /// </summary>
        public static SizeF MeasureString(string text, Font font)
        {
            // Measures against a 1x1 bitmap so no visible control is needed.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                return g.MeasureString(text, font);
        }

        /// <summary>
        /// Builds the result one character at a time: each input character either becomes an entity
        /// or is copied as is. A null value throws when the loop starts, and an empty value returns
        /// an empty string.
        /// </summary>
        private string EncodeHTMLEntities(string value)
        {
            string encodeHTMLEntities = string.Empty;
            char c;
            // For example, "a<b & ©" yields "a&lt;b &amp; &copy;".
            foreach (char currentChar in value)
            {
                c = currentChar;
                // The outer switch covers the ampersand and five symbols, and everything else
                // reaches the inner switch, which covers the angle brackets and three more
                // symbols, so eleven characters are encoded in all.
                switch (c)
                {
                    case '&':
                        {
                            // Ampersand is encoded per character, so existing entities such as
                            // &lt; are encoded again, giving &amp;lt;.
                            encodeHTMLEntities += "&amp;";
                            break;
                        }
                    case '¢':
                        {
                            encodeHTMLEntities += "&cent;";
                            break;
                        }
                    case '£':
                        {
                            encodeHTMLEntities += "&pound;";
                            break;
                        }
                    case '¥':
                        {
                            encodeHTMLEntities += "&yen;";
                            break;
                        }
                    case '§':
                        {
                            encodeHTMLEntities += "&sect;";
                            break;
                        }
                    case '©':
                        {
                            encodeHTMLEntities += "&copy;";
                            break;
                        }
                    default:
                        {
                            switch (c)
                            {
                                case '<':
                                    {
                                        encodeHTMLEntities += "&lt;";
                                        break;
                                    }
                                case '>':
                                    {
                                        encodeHTMLEntities += "&gt;";
                                        break;
                                    }
                                case '®':
                                    {
                                        encodeHTMLEntities += "&reg;";
                                        break;
                                    }
                                case '€':
                                    {
                                        encodeHTMLEntities += "&euro;";
                                        break;
                                    }
                                case '™':
                                    {
                                        encodeHTMLEntities += "&trade;";
                                        break;
                                    }
                                default:
                                    {
                                        // Quotes, apostrophes and every other character not listed
                                        // above are copied unchanged.
                                        encodeHTMLEntities += currentChar;
                                        break;
                                    }
                            }
                            // Leaves the outer switch once the inner one has appended its text.
                            break;
                        }
                }
            }
            return encodeHTMLEntities;
        }
    }
}
