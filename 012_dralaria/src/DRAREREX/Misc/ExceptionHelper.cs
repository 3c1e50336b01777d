using System;
using System.Diagnostics;

namespace DRAREREX.Misc;

/// <summary>
/// Exception helper static class
/// </summary>
public static class ExceptionHelper
{
    /// <summary>
    /// Initializes<see cref="String"/>representation for the<see cref="Exception"/>(collates<see cref="Exception.Message"/>for internals)
    /// </summary>
    /// <param name="ex">Assigns<see cref="Exception"/>of type<see cref="Exception"/></param>
    /// <returns><see cref="String"/></returns>
    public static string ToString(Exception ex)
    {
        // Messages from the outermost to the innermost exception, each followed by a newline; a
        // null exception gives an empty string.
        string result = string.Empty;
        while (null != ex)
        {
            result += ex.Message + Environment.NewLine;
            ex = ex.InnerException;
        }

        return result;
    }

    /// <summary>
    /// Trace<see cref="Exception"/>
    /// </summary>
    /// <param name="ex">Assigns<see cref="Exception"/>of type<see cref="Exception"/>></param>
    public static void Trace(Exception ex)
    {
        System.Diagnostics.Trace.TraceError(ToString(ex));
    }

    /// <summary>
    /// returns the deepst internal<see cref="Exception"/>from<see cref="Exception"/>
    /// </summary>
    /// <param name="ex">Assigns<see cref="Exception"/>of type<see cref="Exception"/>></param>
    /// <returns></returns>
    public static Exception InnerException(Exception ex)
    {
        // Throws NullReferenceException if ex is null; an exception with no inner exception is
        // returned as it is.
        while (ex.InnerException != null)
        {
            ex = ex.InnerException;
        }
        return ex;
    }
}
