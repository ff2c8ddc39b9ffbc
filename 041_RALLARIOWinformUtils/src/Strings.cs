using System;
using System.Collections.Generic;
using System.Drawing;

namespace RALLARIO.Winform.Utils
{
	public static class Strings
	{
		/// <summary>
		/// Trying format string
		/// </summary>
		/// <param name="formatString">Format string to try to format.</param>
		/// <param name="args">Arguments for formatting.</param>
		/// <returns>Returns either message exception (in case an exception was thrown) or formatted string.</returns>
		public static string TryFormat(string formatString, params object[] args)
		{
			try
			{
				return string.Format(formatString, args);
			}
			catch (Exception e)
			{
				// Returning the message instead of throwing means a bad format string shows its
				// error text to the user.
				return e.Message;
			}
		}

		/// <summary>
		/// Returns format1 string if count is equal 1, format2to4 if count is between 2 and 4 and formatX otherwise.
		/// </summary>
		/// <param name="count"></param>
		/// <param name="format1"></param>
		/// <param name="format2to4"></param>
		/// <param name="formatX"></param>
		/// <returns></returns>
		public static string Pluralize(int count, string format1, string format2to4, string formatX)
		{
			// 1 uses format1, 2 to 4 use format2to4, and every other count uses formatX, including
			// 0, negatives and 22. The count is passed as a string, so numeric format specifiers
			// like {0:N0} have no effect.
			switch (count)
			{
				case 1: // x1
					return TryFormat(format1, count.ToString());
				case 2: // x2
				case 3: // x3
				case 4: // x4
					return TryFormat(format2to4, count.ToString());
				default:
					return TryFormat(formatX, count.ToString());
			}
		}

		/// <summary>
		/// Method formats list of strings to unordered list. 
		/// </summary>
		/// <param name="items">List of strings to format.</param>
		/// <param name="prefix">Prefix for items.</param>
		/// <returns>Formatted unordered list.</returns>
		public static string FormatUnorderedList(List<string> items, string prefix)
		{
			// For ["a","b"] and prefix "- " this gives "- a,\r\n- b.". An empty list gives ".".
			string str = string.Empty;

			for (int i = 0; i < items.Count; i++)
				str += (i == 0) ? prefix + items[i] : ",\r\n" + prefix + items[i];
			str += ".";

			return str;
		}

		public static string AdjustCSV(string value, string separator, bool alwaysEncloseWithQuotes = false)
		{
			// Quotes when the separator, a quote or a line break occurs anywhere or quoting is
			// forced. Inner quotes are doubled, so a"b becomes "a""b".
			if (value.Contains(separator) | value.Contains("\"") | value.Contains("\r") | value.Contains("\n") | alwaysEncloseWithQuotes)
				return '\"' + value.Replace("\"", "\"\"") + '\"';
			else
				return value;
		}

		/// <summary>
		/// Method span size of one line of text created with specified font.
		/// </summary>
		/// <param name="text">Text to measure.</param>
		/// <param name="font">Font to write text with.</param>
		/// <returns>Size of one single line of text with specified font.</returns>
		public static SizeF MeasureString(this string text, Font font)
		{
			// The 1x1 bitmap only supplies a Graphics to measure with.
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
				return g.MeasureString(text, font);
		}

		/// <summary>
		/// Method encodes HTML entities.
		/// </summary>
		/// <param name="value">String to encode.</param>
		/// <returns>Encoded string</returns>
		public static string EncodeHTMLEntities(this string value)
		{
			/*
			&lt; 	&#60; 	less-than sign
			&gt; 	&#62; 	greater-than sign
			&amp; 	&#38; 	ampersand
			&cent; 	&#162; 	cent sign
			&pound; 	&#163; 	pound sign
			&yen; 	&#165; 	yen sign
			&euro; 	&#8364; 	euro sign
			&sect; 	&#167; 	section sign
			&copy; 	&#169; 	copyright sign
			&reg; 	&#174; 	registered sign
			&trade; 	&#8482; 	trademark sign	
			 */

			string div = string.Empty;
			// Each character is encoded exactly once, so an '&' produced here is never encoded
			// again. Quotes and all other characters pass unchanged.
			foreach (char c in value)
			{
				switch (c)
				{
					case '<':
						div += "&lt;";
						break;

					case '>':
						div += "&gt;";
						break;

					case '&':
						div += "&amp;";
						break;

					case '¢':
						div += "&cent;";
						break;

					case '£':
						div += "&pound;";
						break;

					case '¥':
						div += "&yen;";
						break;

					case '€':
						div += "&euro;";
						break;

					case '§':
						div += "&sect;";
						break;

					case '©':
						div += "&copy;";
						break;

					case '®':
						div += "&reg;";
						break;

					case '™':
						div += "&trade;";
						break;

					default:
						div += c.ToString();
						break;
				}
			}

			return div;
		}
	}
}
