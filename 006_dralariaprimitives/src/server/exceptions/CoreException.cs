/*
 * Carries a CoreError in an exception whose base message joins the error name, its numeric code
 * and the text with the separator; TryParse reads that layout back from a raw string and also
 * accepts text placed before the name.
 */
using System;

namespace dralaria.primitives.server.exceptions
{
    public class CoreException : Exception
    {
        public const string Separator = "||";
        public CoreError ExceptionName { get; }
        public int CoreExceptionCode { get; }
        public string CoreMessage { get; }

        /// <summary>
        /// For a message "disk full" and an error named E with code 5, the base message becomes
        /// "E||5||disk full".
        /// </summary>
        public CoreException(string message, CoreError exceptionName, Exception? ex = null) : base($"{exceptionName}{Separator}{(int)exceptionName}{Separator}{message}", ex)
        {
            this.ExceptionName = exceptionName;
            this.CoreExceptionCode = (int)exceptionName;
            this.CoreMessage = message;
        }

        /// <summary>
        /// A message with no error name of its own takes the first one, as TryParse does.
        /// </summary>
        public CoreException(string message, Exception? ex = null) : this(message, CoreError.Lynx, ex)
        {
        }

        public static bool TryParse(string raw, out CoreError error, out string prefix, out string coreMessage)
        {
            // These defaults are what a failed parse returns: Lynx, an empty prefix and the
            // unchanged raw text.
            error = CoreError.Lynx;
            prefix = string.Empty;
            coreMessage = raw;

            if (string.IsNullOrEmpty(raw)) return false;

            // StringSplitOptions.None keeps empty segments, so separators inside the message
            // survive and are joined back on the line that builds coreMessage.
            var parts = raw.Split(new[] { Separator }, StringSplitOptions.None);
            if (parts.Length >= 3
                && int.TryParse(parts[1], out var codeInt)
                && Enum.IsDefined(typeof(CoreError), codeInt))
            {
                var expectedName = ((CoreError)codeInt).ToString();
                // Only the end of the first segment must match the name, so in "Outer: E||5||text"
                // the prefix is "Outer: ".
                if (parts[0].EndsWith(expectedName, StringComparison.Ordinal))
                {
                    error = (CoreError)codeInt;
                    prefix = parts[0][..^expectedName.Length];
                    coreMessage = string.Join(Separator, parts, 2, parts.Length - 2);
                    return true;
                }
            }
            return false;
        }
    }
}
