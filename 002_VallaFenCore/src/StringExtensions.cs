/*
 * String helpers that compare text without regard to accents or case, measure text with a font,
 * shorten text with ellipses, build file names, build CSV lines, and replace text regardless of
 * case. The measuring helpers share one static Graphics made from a 1x1 bitmap, so they need no
 * window or device context. ToCsvLine quotes each value through Quote before joining them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace VallaFen.Core
{
	public static class StringExtensions
	{
		/// <summary>
		/// Created once on first use of the class; Measure and both Height overloads go through it.
		/// </summary>
		private static Graphics _graphics = Graphics.FromImage (new Bitmap (1, 1));

		public static string RemoveDiacritics (this string text)
        {
            StringBuilder sb = new StringBuilder();
            // FormD splits accented letters into a base letter plus combining marks, which the
            // loop then drops; for example, "č" becomes "c" followed by a caron mark, leaving "c".
            // The result stays decomposed.
            string normalized = text.Normalize(NormalizationForm.FormD);
            for (int i = 0; i < normalized.Length; i++)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(normalized[i]) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    sb.Append(normalized[i]);
            }
            return (sb.ToString());
        }

		public static bool Contains (this string text, string subString, bool caseSensitive, bool accentSensitive)
		{
			// When accent-insensitive, diacritics are stripped first; when case-insensitive, both
			// sides are then upper-cased. For example, "Příliš".Contains("PRI", false, false)
			// compares "PRILIS" with "PRI" and returns true.
			var str1 = (accentSensitive) ? ((caseSensitive) ? (text) : (text.ToUpper())) :
						((caseSensitive) ? (text.RemoveDiacritics()) : (text.RemoveDiacritics().ToUpper()));

			var str2 = (accentSensitive) ? ((caseSensitive) ? (subString) : (subString.ToUpper())) :
						((caseSensitive) ? (subString.RemoveDiacritics()) : (subString.RemoveDiacritics().ToUpper()));

			return str1.Contains (str2);
		}

		public static SizeF Measure (this string text, Font font)
		{
			return _graphics.MeasureString (text, font);
		}

		public static float Width (this string text, Font font)
		{
			return text.Measure (font).Width;
		}

		public static float Height (this string text, Font font)
		{
			return text.Measure (font).Height;
		}

		public static float Height (this string text, Font font, int width)
		{
			// Measures with the text wrapped to the given width, so the height counts every
			// wrapped line.
			return _graphics.MeasureString (text, font, width).Height;
		}

		public static string WordEllipse (this string text, Font font, Size size)
		{
			// The copy gives the renderer its own instance, so ModifyString, which lets the
			// renderer rewrite the string with the ellipsis, acts on rv rather than on the
			// caller's text.
			var rv = string.Copy (text);
			TextFormatFlags flags = TextFormatFlags.ModifyString | TextFormatFlags.WordEllipsis;
			var modf = TextRenderer.MeasureText (rv, font, size, flags);

			return rv;
		}

		public static string PathEllipse (this string text, Font font, Size size)
		{
			var rv = string.Copy (text);
			TextFormatFlags flags = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;
			var modf = TextRenderer.MeasureText (rv, font, size, flags);

			return rv;
		}

		public static string ToValidFileName (this string value)
		{
			var rv = string.Copy (value);
			var chars = Path.GetInvalidFileNameChars ();

			foreach (var chr in chars)
				rv = rv.Replace (chr, '_');

			return rv;
		}

		public static string Quote (this string value, char delimiter, char quote)
		{
			var rv = string.Copy (value);
			bool nevertless = false;

			// Example with ',' as delimiter and '"' as quote: a"b becomes "a""b", x,y becomes
			// "x,y", and plain text comes back unchanged.
			if (value.IndexOf (quote) >= 0)
			{
				nevertless = true;
				value = value.Replace (quote.ToString (), new string (new[] { quote, quote }));
			}

			if (value.IndexOf (delimiter) >= 0)
				nevertless = true;

			if (nevertless)
				value = string.Format ("{0}{1}{2}", quote, value, quote);

			return value;
		}

		public static string ToCsvLine (this List<string> values, char delimiter, char quote)
		{
			var rv = string.Empty;
			// The delimiter goes before every value but the first; for example, ["a", "b,c"] gives
			// a,"b,c", and an empty list gives an empty string.
			for (int i = 0; i < values.Count; i++)
			{
				if (i > 0)
					rv += delimiter.ToString ();

				rv += values[i].Quote (delimiter, quote);
			}

			return rv;
		}

		public static string ToCsvLine (this List<string> value)
		{
			return value.ToCsvLine (',', '"');
		}

		public static string ReplaceEx (this string original, string pattern, string replacement)
		{
			var count = 0;
			var index0 = 0;
			var index1 = 0;
			var indexDst = count;
			var upperOriginal = original.ToUpper ();
			var upperPattern = pattern.ToUpper ();

			// Upper bound on growth: there are at most Length / pattern.Length matches, each
			// adding replacement.Length - pattern.Length chars, which is negative when the
			// replacement is shorter, hence Math.Max. Example: "abcABC", "abc", "xxxxx" gives
			// 6/3*2 = 4 extra chars, a 10-char buffer, filled as "xxxxxxxxxx". An empty pattern
			// divides by zero and throws DivideByZeroException.
			var maxCapacity = original.Length / pattern.Length * (replacement.Length - pattern.Length);
			var destPath = new char[original.Length + Math.Max (0, maxCapacity)];

			while ((index0 = upperOriginal.IndexOf (upperPattern, index1)) != -1)
			{
				for (var j = index1; j < index0; ++j)
					destPath[indexDst++] = original[j];

				for (var j = 0; j < replacement.Length; ++j)
					destPath[indexDst++] = replacement[j];

				index1 = index0 + pattern.Length;
			}

			// index1 is still 0 only when nothing matched, since each match advances it by the
			// pattern length; in that case the original string is returned unchanged.
			if (index1 == 0)
				return original;

			for (var j = index1; j < original.Length; j++)
				destPath[indexDst++] = original[j];

			return new string (destPath, 0, indexDst);
		}
	}
}
