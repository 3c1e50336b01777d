using System;
using System.Text.RegularExpressions;

namespace DRAREREX.Misc;

/// <summary>
/// Provides helper methods for SQL manipulations
/// </summary>
public static class QueryHelper
{
    /// <summary>
    /// Regular expression for escape characters
    /// </summary>
    private const string REGEX_ESCAPE_PATTERN = @"\]|\[|\*|%|'";

    /// <summary>
    /// Returns a string of quotes.
    /// </summary>
    private const string SINGLE_QUOTES = @"'";

    /// <summary>
    /// Returns a string of double quotes
    /// </summary>
    private const string DOUBLE_QUOTES = @"''";

    /// <summary>
    /// Field value with brackets.
    /// </summary>
    private const string BRACKETS_FORMAT = "[{0}]";

    /// <summary>
    /// Matches the characters ], [, *, % and ' one at a time.
    /// </summary>
    private static readonly Regex RegexEscapes = new(REGEX_ESCAPE_PATTERN);

    /// <param name="match">Assigns <see cref="Match"/>></param>
    /// <returns><see cref="string"/></returns>
    private static string matchEvaluator(Match match)
    {
        // A single quote is doubled, so O'Brien becomes O''Brien.
        if (match.Value == SINGLE_QUOTES)
            return DOUBLE_QUOTES;

        // Other matches are wrapped in brackets, so "50%" becomes "50[%]" and "[" becomes "[[]".
        return String.Format(BRACKETS_FORMAT, match.Value);
    }

    /// <summary>
    /// Returns <see cref="string"/> value <paramref name="query"/> with special characters escaped
    /// </summary>
    /// <param name="query">Assigns <see cref="string"/></param>
    /// <returns></returns>
    public static string EscapeQuery(string query)
    {
        // Throws ArgumentNullException if query is null.
        return RegexEscapes.Replace(query, matchEvaluator);
    }
}
