/*
 * Forward-only cursor over a string: each read returns the text from the cursor and moves
 * startIndex past the consumed delimiter, so successive calls split a line piece by piece.
 * SoapSerializator uses it to cut the response's first line and then its space-separated status
 * fields.
 */
using System;

namespace Onvif
{
	internal class StringTokenizer
	{
		private readonly string s;
		private int startIndex;

		public bool IsDone => startIndex >= s.Length;


		public StringTokenizer(string s)
		{
			this.s = s ?? string.Empty;
			startIndex = 0;
		}

		/// <summary>
		/// Uses the last delimiter in the whole string, returning empty without moving when it lies
		/// before the cursor.
		/// </summary>
		public string TryGetTokenGreedily(params char[] delimiters)
		{
			var lastIndex = s.LastIndexOfAny(delimiters);
			if (lastIndex < startIndex)
				return string.Empty;

			var token = s.Substring(startIndex, lastIndex - startIndex);
			startIndex = lastIndex + 1;
			return token;
		}

		/// <summary>
		/// Leaves the cursor in place when no delimiter remains, unlike GetToken, which consumes
		/// the rest.
		/// </summary>
		public string TryGetToken(params char[] delimiters)
		{
			int nextDelimiter = s.IndexOfAny(delimiters, startIndex);
			if (nextDelimiter < 0)
				return string.Empty;

			var token = s.Substring(startIndex, nextDelimiter - startIndex);
			startIndex = nextDelimiter + 1;
			return token;
		}

		public string GetToken(params char[] delimiters)
		{
			int nextDelimiter = s.IndexOfAny(delimiters, startIndex);
			if (nextDelimiter < 0)
			{
				var reminder = s.Substring(startIndex);
				startIndex = s.Length;
				return reminder;
			}

			var token = s.Substring(startIndex, nextDelimiter - startIndex);
			startIndex = nextDelimiter + 1;
			return token;
		}

		/// <summary>
		/// Reads an optional leading '+' then digits, e.g. "+42x" yields 42 with the cursor on 'x';
		/// the cursor still advances when parsing fails and null is returned.
		/// </summary>
		public int? TryGetNumber()
		{
			var digits = string.Empty;
			bool firstDigit = true;

			while(startIndex < s.Length)
			{
				var ch = s[startIndex];
				if (!char.IsNumber(ch) && (!firstDigit || ch != '+'))
					break;

				digits += ch;
				startIndex++;
				firstDigit = false;
			}

			int result = 0;
			if (!string.IsNullOrEmpty(digits) && int.TryParse(digits, out result))
				return result;

			return null;
		}

		public string GetReminder()
		{
			var reminder = s.Substring(Math.Min(startIndex, s.Length));
			startIndex = s.Length;
			return reminder;
		}


		/// <summary>
		/// An empty token from adjacent delimiters consumes that delimiter and then returns the
		/// rest, so "a  b" split on ' ' gives "a" then "b".
		/// </summary>
		public string GetTokenOrReminder(params char[] delimiters)
		{
			var s = TryGetToken(delimiters);
			if (!string.IsNullOrEmpty(s))
				return s;
			return GetReminder();
		}
	}
}
