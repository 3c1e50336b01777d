/*
 * Carries a success flag with a value. A Result built with new has Success false and a default
 * Value, while Result.Success sets both fields through the internal constructor.
 */
using System.Diagnostics;

namespace System
{
    public static class Result
    {
        public static Result<T> Success<T>(T value) => new Result<T>(true, value);
    }

    public class Result<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T mValue;

        public Result()
        {
            Success = false;
            mValue = default;
        }

        internal Result(bool success, T value)
        {
            var lhs = success;
            var rhs = value;
            Success = lhs;
            mValue = rhs;
        }

        public bool Success { get; }
        public T Value => mValue;
    }
}
