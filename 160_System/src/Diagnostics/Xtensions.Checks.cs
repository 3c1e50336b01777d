namespace System.Diagnostics
{
  using global::System.Collections;
  using System.Collections.Generic;
  using global::System.Runtime.CompilerServices;
  using global::FluentValidation;
  using static global::System.Runtime.CompilerServices.MethodImplOptions;
  using static global::System.Xtensions;

  /// <summary>
  /// Xtensions helper class.
  /// </summary>
  public static partial class Xtensions
  {

    #region IsTrue
    /// <summary>
    /// Check the argument to be a true value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Non true input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static bool CheckIsTrue(this bool @this, Func<bool, string> message = null) => @this.IsFalse() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument to be a false value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Non false input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static bool CheckIsFalse(this bool @this, Func<bool, string> message = null) => @this.IsTrue() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument to be a true value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Non true input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static bool? CheckIsTrue(this bool? @this, Func<bool?, string> message = null) => @this.IsFalse() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument to be a false value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Non false input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static bool? CheckIsFalse(this bool? @this, Func<bool?, string> message = null) => @this.IsTrue() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    #endregion


    #region IsNull
    /// <summary>
    /// Check the argument to be a null value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Non null input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsNull<T>(this T @this, Func<T, string> message = null) => @this.IsNotNull() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument not be a null value.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Null input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsNotNull<T>(this T @this, Func<T, string> message = null) => @this.IsNull() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    #endregion
    #region IsOfType

    /// <summary>
    /// Check the argument to be of type.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <exception cref="ValidationException">Type not assignable to the required type.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static void CheckIsOfType<T, TRequired>(this T @this, Func<T, string> message = null)
    {
      // The check uses the static type T, never the runtime type of the value. A derived object
      // passed through a base-typed variable is judged by that base type.
      if (false == typeof(TRequired).IsAssignableFrom(typeof(T))) throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    }
    #endregion
    #region Check
    /// <summary>
    /// Check the argument.
    /// </summary>
    /// <typeparam name="T">Any.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="validator">Validator function.</param>
    /// <returns>Subject.</returns>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T Check<T>(this T @this, Func<T, bool> validator, Func<T, string> message = null) => validator(@this).IsFalse() ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    #endregion

    #region String
    /// <summary>
    /// Check the argument to have content.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">NullOrWhiteSpace input.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static string CheckIsNotNullOrWhitespace(this string @this, Func<string, string> message = null) => (@this.IsNullOrWhitespace()) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument size.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <param name="sizeMax">Max length argument.</param>
    /// <param name="sizeMin">Mim length argument.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Length not between sizeMin and sizeMax.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static string CheckSize(this string @this, int sizeMax, int sizeMin = default, Func<string, string> message = null) => ((@this.Length < sizeMin) || (@this.Length >= sizeMax)) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check that the string size is the one given.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <param name="size">Size to check for.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Size dos not equal arguments size.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static string CheckSizeExact(this string @this, int size, Func<string, string> message = null) => (@this.Length == size) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    #endregion

    #region Collection
    /// <summary>
    /// Check the argument to have specified length.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <param name="sizeMax">Max length to evaluate.</param>
    /// <param name="sizeMin">Min length to evaluate.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Length not between min and max</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static ICollection CheckSize(this ICollection @this, int sizeMax, int sizeMin = default, Func<ICollection, string> message = null) => ((@this.Count < sizeMin) || (@this.Count >= sizeMax)) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the argument to have specified length.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <param name="sizeMax">Max length to evaluate.</param>
    /// <param name="sizeMin">Min length to evaluate.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Length not between min and max</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static ICollection<T> CheckSize<T>(this ICollection<T> @this, int sizeMax, int sizeMin = default, Func<ICollection<T>, string> message = null) => ((@this.Count < sizeMin) || (@this.Count >= sizeMax)) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;

    /// <summary>
    /// Check that the argument <see cref="IEnumerable"/> is empty.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Input is not empty.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static IEnumerable CheckIsEmpty(this IEnumerable @this, Func<IEnumerable, string> message = null) => (@this.IsNotEmpty()) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check that the argument <see cref="IEnumerable{T}"/> is empty.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Input is not empty.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static IEnumerable<T> CheckIsEmpty<T>(this IEnumerable<T> @this, Func<IEnumerable<T>, string> message = null) => (@this.IsNotEmpty()) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check that the argument <see cref="IEnumerable"/> is not empty.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Input is empty.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static IEnumerable CheckIsNotEmpty(this IEnumerable @this, Func<IEnumerable, string> message = null) => (@this.IsEmpty()) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check that the argument <see cref="IEnumerable{T}"/> is not empty.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Input is empty.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static IEnumerable<T> CheckIsNotEmpty<T>(this IEnumerable<T> @this, Func<IEnumerable<T>, string> message = null) => (@this.IsEmpty()) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;

    /// <summary>
    /// Check that the argument collection size is the one given.
    /// </summary>
    /// <param name="this">Subject.</param>
    /// <param name="size">Size to check for.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Size dos not equal arguments size.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static ICollection CheckSizeExact(this ICollection @this, int size, Func<ICollection, string> message = null) => (@this.Count == size) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    /// <summary>
    /// Check that the argument collection size is the one given.
    /// </summary>
    /// <typeparam name="T">Any.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="size">Size to check for.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Size dos not equal arguments size.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static ICollection<T> CheckSizeExact<T>(this ICollection<T> @this, int size, Func<ICollection<T>, string> message = null) => (@this.Count == size) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    #endregion
    #region IsEqualTo
    /// <summary>
    /// Check the value to be equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not equal.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsEqualTo<T>(this T @this, T other, Func<T, string> message = null) => (Comparer<T>.Default.Compare(@this, other) == 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    /// <summary>
    /// Check the value to be equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not equal.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsEqualTo<T>(this T? @this, T? other, Func<T?, string> message = null) where T : struct => (Nullable.Compare(@this, other) == 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    #endregion
    #region IsLessThen
    /// <summary>
    /// Check the value to be less then the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not less then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsLessThen<T>(this T @this, T other, Func<T, string> message = null) => (Comparer<T>.Default.Compare(@this, other) < 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    /// <summary>
    /// Check the value to be less then the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not less then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsLessThen<T>(this T? @this, T? other, Func<T?, string> message = null) where T : struct => (Nullable.Compare(@this, other) < 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    #endregion
    #region IsGreaterThen
    /// <summary>
    /// Check the value to be greater then the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not greater then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsGreaterThen<T>(this T @this, T other, Func<T, string> message = null) => (Comparer<T>.Default.Compare(@this, other) > 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    /// <summary>
    /// Check the value to be greater then the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are not greater then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsGreaterThen<T>(this T? @this, T? other, Func<T?, string> message = null) where T : struct => (Nullable.Compare(@this, other) > 0) ? @this : throw new ValidationException(message?.Invoke(@this) ?? string.Empty);
    #endregion
    #region IsLessThenOrEqualTo
    /// <summary>
    /// Check the value to be less then or equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are greater then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsLessThenOrEqualTo<T>(this T @this, T other, Func<T, string> message = null) => (Comparer<T>.Default.Compare(@this, other) > 0) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the value to be less then or equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are greater then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsLessThenOrEqualTo<T>(this T? @this, T? other, Func<T?, string> message = null) where T : struct => (Nullable.Compare(@this, other) > 0) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    #endregion
    #region IsGreaterThenOrEqualTo
    /// <summary>
    /// Check the value to be greater then or equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are less then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsGreaterThenOrEqualTo<T>(this T @this, T other, Func<T, string> message = null) => (Comparer<T>.Default.Compare(@this, other) < 0) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    /// <summary>
    /// Check the value to be greater then or equal to the one informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="other">Value to check.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values are less then.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsGreaterThenOrEqualTo<T>(this T? @this, T? other, Func<T?, string> message = null) where T : struct => (Nullable.Compare(@this, other) < 0) ? throw new ValidationException(message?.Invoke(@this) ?? string.Empty) : @this;
    #endregion
    #region IsBetween
    /// <summary>
    /// Check the value to be between the two values informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="lowerBound">Minimum value.</param>
    /// <param name="upperBound">Maximum value.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values is not within the bounds.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T CheckIsBetween<T>(this T @this, T lowerBound, T upperBound, Func<T, string> message = null) => CheckIsLessThenOrEqualTo(CheckIsGreaterThenOrEqualTo(@this, lowerBound.CheckIsLessThenOrEqualTo(upperBound), message), upperBound, message);
    /// <summary>
    /// Check the value to be between the two values informed.
    /// </summary>
    /// <typeparam name="T">Comparable type.</typeparam>
    /// <param name="this">Subject.</param>
    /// <param name="lowerBound">Minimum value.</param>
    /// <param name="upperBound">Maximum value.</param>
    /// <returns>Subject.</returns>
    /// <exception cref="ValidationException">Values is not within the bounds.</exception>
    [MethodImpl(AggressiveInlining)]
    [DebuggerStepThrough]
    public static T? CheckIsBetween<T>(this T? @this, T lowerBound, T upperBound, Func<T?, string> message = null) where T : struct => CheckIsLessThenOrEqualTo(CheckIsGreaterThenOrEqualTo(@this, lowerBound.CheckIsLessThenOrEqualTo(upperBound), message), upperBound, message);
    #endregion
  }
}
