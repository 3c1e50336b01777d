/*
 * Helpers that flatten an exception's inner chain and compare two exceptions by type, message and
 * stack trace.
 */
using dralaria.driver.snmp.module.consts;
using Microsoft.Extensions.Localization;


namespace dralaria.driver.snmp.module.utils;

internal static class ExceptionExtension
{
  internal static IEnumerable<Exception> All(this Exception ex)
  {
    // Recursion puts the innermost exception first: A wrapping B wrapping C yields C, B, A.
    return (ex.InnerException?.All() ?? []).Concat([ex]);
  }

  internal static bool IsSameException(this Exception ex, Exception exception)
  {
    return ex.GetType() == exception.GetType()
           && ex.Message == exception.Message
           && ex.StackTrace == exception.StackTrace;
  }
}
