using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DRAREREX.Misc;

/// <summary>
/// Provides helper methods for processing the file's content.
/// </summary>
public static class FileProcessor
{
    /// <summary>
    /// Counts evaluator calls so the caller can tell whether any match occurred.
    /// </summary>
    private class MatchProcessor
    {
        private string _replacement;

        public MatchProcessor(string replacement)
        {
            _replacement = replacement;
        }

        public string OnMatch(Match match)
        {
            MatchCount++;
            return _replacement;
        }

        public int MatchCount { get; private set; }
    }

    /// <summary>
    /// Replaces text matching <paramref name="pattern"/> with <paramref name="replacement"/> in a file.
    /// Returns true if successful.
    /// </summary>
    /// <param name="fileName">The filename to modify.</param>
    /// <param name="pattern">The regex pattern of text to replace.</param>
    /// <param name="replacement">The replacement string.</param>
    public static bool Replace(string fileName, string pattern, string replacement)
    {
        // Code page 1251 is used for reading and writing, and on .NET 8 it requires a registered
        // code-pages encoding provider.
        return Replace(fileName, pattern, replacement, Encoding.GetEncoding(1251));
    }

    /// <summary>
    /// Replaces text matching <paramref name="pattern"/> with <paramref name="replacement"/> in a file.
    /// Returns true if successful.
    /// </summary>
    public static bool Replace(string fileName, string pattern, string replacement, Encoding encoding)
    {
        //try to read file text
        try
        {
            // Reading uses the same encoding as writing, unless a byte order mark indicates otherwise.
            string text = File.ReadAllText(fileName, encoding);
            Regex regex = new(pattern);
            MatchProcessor processor = new(replacement);
            // The replacement is returned literally, so "$1" and similar substitution tokens are
            // not expanded.
            text = regex.Replace(text, processor.OnMatch);

            //if matches found, save file
            if (processor.MatchCount > 0)
                File.WriteAllText(fileName, text, encoding);

            return true;
        }
        catch (Exception exc)
        {
            ExceptionHelper.Trace(exc);
        }

        return false;
    }
}
