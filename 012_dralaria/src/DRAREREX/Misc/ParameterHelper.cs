using System;

namespace DRAREREX.Misc;

/// <summary>
/// Provides functions for checking arguments.
/// </summary>
public static class ParameterHelper
{
    /// <summary>
    /// Если значение параметра равно null, вызывает исключение ArgumentNullException.
    /// </summary>
    /// <typeparam name="T">param type</typeparam>
    /// <param name="entity">param value</param>
    /// <returns></returns>
    public static T CheckNull<T>(T entity)
    {
        // The type's full name is used as the exception's parameter name.
        return CheckNull(entity, typeof(T).FullName);
    }

    /// <summary>
    /// Если значение параметра равно null, вызывает исключение ArgumentNullException.
    /// </summary>
    /// <param name="entity">param value</param>
    /// <param name="name">param name</param>
    /// <returns></returns>
    public static T CheckNull<T>(T entity, string name)
    {
        // For non-nullable value types this comparison is always false, so they never throw.
        if (entity == null)
        {
            throw new ArgumentNullException(name);
        }
        return entity;
    }

    /// <summary>
    /// Если строка в параметре пустая или равна null, вызывает ArgumentNullException
    /// </summary>
    /// <param name="value">param value</param>
    public static string CheckString(string value)
    {
        // A blank but non-empty string such as " " passes this check.
        if (String.IsNullOrEmpty(value))
        {
            throw new ArgumentNullException();
        }

        return value;
    }

    /// <summary>
    /// Если строчение параметра меньше минимально значения или больше максимального, вызывает ArgumentOutOfRangeException.
    /// </summary>
    /// <param name="value">param value</param>
    /// <param name="min">min</param>
    /// <param name="max">max</param>
    /// <returns></returns>
    public static int CheckInt(int value, int min, int max)
    {
        // The upper bound is exclusive: with min 0 and max 10, 10 throws and 9 passes.
        if (value < min || value >= max)
        {
            throw new ArgumentOutOfRangeException();
        }
        return value;
    }

    /// <summary>
    /// Если строчение параметра больше максимального, вызывает ArgumentOutOfRangeException.
    /// </summary>
    /// <param name="value">param value</param>
    /// <param name="max">max</param>
    /// <returns></returns>
    public static int CheckInt(int value, int max)
    {
        // The lower bound is 0, so negative values always throw.
        return CheckInt(value, 0, max);
    }

    /// <summary>
    /// Ограничивает значение минимальным и максимальным пределами.
    /// </summary>
    /// <typeparam name="T">param type</typeparam>
    /// <param name="value">param value</param>
    /// <param name="min">min</param>
    /// <param name="max">max</param>
    /// <returns></returns>
    public static T Limit<T>(T value, T min, T max) where T : IComparable<T>
    {
        // With min 0 and max 10, -5 becomes 0, 15 becomes 10, and 7 stays 7.
        return value.CompareTo(min) < 0 ? min : (value.CompareTo(max) > 0 ? max : value);
    }
}
