/*
 * Treats two exceptions as the same when their type, message and stack trace all match exactly.
 */
using System;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class ExceptionExtension
{
    internal static bool IsSameException(this Exception ex, Exception exception)
    {
        return ex.GetType() == exception.GetType() && ex.Message == exception.Message && ex.StackTrace == exception.StackTrace;
    }
}
